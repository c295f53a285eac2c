/*
 * SQLite row holding one named value; KeyName is the primary key, so each name is stored at most
 * once.
 */
using SQLite;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Models
{
    [Table("APIKeysTable")]
    public class APIKeysTable
    {
        /// <summary>
        /// sqlite-net uses this empty constructor when it builds rows read from the table.
        /// </summary>
        public APIKeysTable()
        { }

        public APIKeysTable(string key, string value)
        {
            KeyName = key;
            Value = value;
        }
        [PrimaryKey]
        public string KeyName { get; set; }
        public string Value { get; set; }
    }
}
