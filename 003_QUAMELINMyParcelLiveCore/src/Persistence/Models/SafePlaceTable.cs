using SQLite;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Models
{
    /// <summary>
    /// SQLite row for a safe place: where to leave the parcel, driver notes and whether delivery
    /// there is allowed; no primary key.
    /// </summary>
    [Table("SafePlaceTable")]
    public class SafePlaceTable
    {
        public SafePlaceTable()
        {
        }

        /// <summary>
        /// The permission flag comes first, then location before notes.
        /// </summary>
        public SafePlaceTable(bool permissionToDeliver, string safePlaceLocation, string driverNotes)
        {
            PermissionToDeliver = permissionToDeliver;
            SafePlaceLocation = safePlaceLocation;
            DriverNotes = driverNotes;
        }

        public bool PermissionToDeliver { get; set; }
        public string SafePlaceLocation { get; set; }
        public string DriverNotes { get; set; }
    }
}
