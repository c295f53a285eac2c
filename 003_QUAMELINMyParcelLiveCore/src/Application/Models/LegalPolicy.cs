/*
 * Holds one policy's HTML, name and last-modified text; the constructor stores its sync date
 * argument as the last-modified value.
 */
namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    public class LegalPolicy
    {
        public LegalPolicy(string html, string name, string syncDate)
        {
            Name = name;
            Html = html;
            LastModifiedDate = syncDate;
        }

        public string Html { get; set; }
        public string Name { get; set; }
        public string LastModifiedDate { get; set; }
    }
}
