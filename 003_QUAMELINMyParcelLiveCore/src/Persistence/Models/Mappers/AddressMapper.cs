/*
 * Extension methods that copy address fields between the AddressTable row, AddressDto and
 * SplitAddress; each builds a new object and keeps the source unchanged.
 */
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.WebServices.Models;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Models.Mappers
{
    public static class AddressMapper
    {
        public static AddressDto ToModel(this AddressTable address)
        {
            return new AddressDto(address.StreetAddress, address.City, address.Postcode, address.DriverNotes);
        }

        public static AddressTable ToTable(this SplitAddress model)
        {
            // The street part is built as house number, comma, street name, e.g. "H" and "S" give
            // "H, S"; the split fields themselves are not kept in the row.
            return new AddressTable($"{model.FullAddress.HouseNumber}, {model.FullAddress.StreetName}", model.FullAddress.TownCity, model.FullAddress.Postcode, model.DriverNotes);
        }

        public static AddressTable ToTable(this AddressDto dto)
        {
            return new AddressTable(dto.StreetAddress, dto.City, dto.Postcode, dto.DriverNotes);
        }
    }
}
