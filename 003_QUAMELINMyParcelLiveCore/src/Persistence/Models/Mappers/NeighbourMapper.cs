/*
 * Extension methods that convert a neighbour choice between the Neighbour model and its
 * NeighbourTable row.
 */
using QUAMELIN.MyParcelLive.Core.Application.Models;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Models.Mappers
{
    public static class NeighbourMapper
    {
        public static Neighbour ToModel(this NeighbourTable table)
        {
            return new Neighbour(table.HouseNumber, table.StreetName, table.PermissionToDeliver);
        }

        public static NeighbourTable ToTable(this Neighbour model)
        {
            // NeighbourTable takes the permission flag first; HouseNumber must still come before
            // StreetName, as swapping two strings would compile.
            return new NeighbourTable(model.PermissionToDeliver, model.HouseNumber, model.StreetName);
        }
    }
}
