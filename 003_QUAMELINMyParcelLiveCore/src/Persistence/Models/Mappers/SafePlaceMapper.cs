/*
 * Extension methods that convert a safe-place choice between the SafePlace model and its
 * SafePlaceTable row.
 */
using QUAMELIN.MyParcelLive.Core.Application.Models;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Models.Mappers
{
    public static class SafePlaceMapper
    {
        public static SafePlace ToModel(this SafePlaceTable table)
        {
            return new SafePlace(table.SafePlaceLocation, table.DriverNotes, table.PermissionToDeliver);
        }

        public static SafePlaceTable ToTable(this SafePlace model)
        {
            // SafePlaceTable takes the permission flag first, then location before notes; swapping
            // the two strings would still compile.
            return new SafePlaceTable(model.PermissionToDeliver, model.SafePlaceLocation, model.DriverNotes);
        }
    }
}
