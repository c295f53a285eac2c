namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    /// <summary>
    /// Post office choice as the service stores it: street, postcode and permission only.
    /// </summary>
    public class PostOffice
    {
        public PostOffice(string streetName, string postcode, bool permissionToDeliver)
        {
            StreetName = streetName;
            Postcode = postcode;
            PermissionToDeliver = permissionToDeliver;
        }

        public string StreetName { get; set; }
        public string Postcode { get; set; }
        public bool PermissionToDeliver { get; set; }
    }
}
