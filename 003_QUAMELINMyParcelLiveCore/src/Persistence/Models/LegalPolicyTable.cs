/*
 * SQLite row holding one policy's HTML and its last-modified date as text, keyed by Name.
 */
using SQLite;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Models
{
    /// <summary>
    /// With no Table attribute, sqlite-net names the table after the class.
    /// </summary>
    public class LegalPolicyTable
    {
        public LegalPolicyTable()
        {
        }

        public LegalPolicyTable(string name, string html, string date)
        {
            Name = name;
            Html = html;
            LastModifiedDate = date;
        }

        [PrimaryKey]
        public string Name { get; set; }
        public string Html { get; set; }
        public string LastModifiedDate { get; set; }
    }
}
