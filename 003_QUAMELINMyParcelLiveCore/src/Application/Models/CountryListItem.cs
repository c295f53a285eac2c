/*
 * Holds a country's name, code and numeric id.
 */
namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    public class CountryListItem
    {
        public string Name { get; set; }

        public string Code { get; set; }

        public int Id { get; set; }
    }
}
