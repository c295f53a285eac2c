/*
 * Extension methods that convert a post office choice between the PostOfficeUi model and its
 * PostOfficeTable row.
 */
using QUAMELIN.MyParcelLive.Core.Application.Models;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Models.Mappers
{
    public static class PostOfficeMapper
    {
        public static PostOfficeUi ToModel(this PostOfficeTable table)
        {
            return new PostOfficeUi(table.StreetName, table.LocationName, table.Postcode, table.PermissionToDeliver);
        }

        public static PostOfficeTable ToTable(this PostOfficeUi model)
        {
            // PostOfficeTable takes the permission flag first and the three strings in street,
            // location, postcode order; a swap among the strings would still compile.
            return new PostOfficeTable(model.PermissionToDeliver, model.StreetName, model.LocationName, model.Postcode);
        }
    }
}
