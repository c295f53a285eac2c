using System;
using QUAMELIN.MyParcelLive.Core.Application.Models;

namespace QUAMELIN.MyParcelLive.Core.WebServices.Models.Mappers
{
    public static class ParsedAddressMapper
    {
        /// <summary>
        /// StreetAddress is "HouseNumber, StreetName", and FullAddress adds the town and postcode,
        /// e.g. "12, High Street, Leeds, LS1 1AA".
        /// </summary>
        public static DeliveryAddressItem ToModel(this ParsedAddress parsedAddress)
        {
            var streetAddress = $"{parsedAddress.HouseNumber}, {parsedAddress.StreetName}";
                
            return new DeliveryAddressItem
            {
                Postcode = parsedAddress.Postcode,
                City = parsedAddress.TownCity,
                StreetAddress = streetAddress,
                FullAddress = string.Join(", ", new[]
                    {streetAddress, parsedAddress.TownCity, parsedAddress.Postcode})
            };
        }

        /// <summary>
        /// Splits on commas: "12, High Street" gives house "12" and street " High Street", keeping
        /// the leading space. With no comma the whole text is the street and the house is empty. An
        /// empty or comma-only StreetAddress gives an empty street and house.
        /// </summary>
        public static ParsedAddress ToDto(this DeliveryAddressItem deliveryAddressItem)
        {
            var streetAddressParts = deliveryAddressItem.StreetAddress.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                
            return new ParsedAddress
            {
                Postcode = deliveryAddressItem.Postcode,
                TownCity = deliveryAddressItem.City,
                StreetName = streetAddressParts.Length > 1 ? streetAddressParts[1] : streetAddressParts.Length == 1 ? streetAddressParts[0] : string.Empty,
                HouseNumber = streetAddressParts.Length > 1 ? streetAddressParts[0] : string.Empty,
            };
        }
    }
}
