namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    /// <summary>
    /// Post office choice with the branch name shown on screen.
    /// </summary>
    public class PostOfficeUi : PostOffice
    {
        public PostOfficeUi(string streetName, string locationName, string postcode, bool permissionToDeliver)
            : base(streetName, postcode, permissionToDeliver)
        {
            LocationName = locationName;
        }

        public string LocationName { get; set; }
    }
}
