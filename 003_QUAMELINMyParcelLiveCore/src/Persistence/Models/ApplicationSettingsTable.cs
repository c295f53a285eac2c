using SQLite;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Models
{
    /// <summary>
    /// App settings by key, one row per key; the table name matches the older database so the
    /// rows can be migrated.
    /// </summary>
    [Table("ApplicationSettingsTable")]
    public class ApplicationSettingsTable
    {
        public ApplicationSettingsTable()
        {
        }

        public ApplicationSettingsTable(string key, string value)
        {
            KeyName = key;
            Value = value;
        }

        [PrimaryKey]
        public string KeyName { get; set; }
        public string Value { get; set; }
    }
}
