/*
 * Base for both profile payloads: profile details, the three delivery options, a confirmation
 * token and the request type.
 */
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Enum;

namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class CommonUserProfileData
    {
        public ProfileData ProfileData { get; set; }
        
        public SafePlace SafePlaceData { get; set; }
        
        public Neighbour NeighbourData { get; set; }
        
        public PostOffice PostOfficeData { get; set; }
        
        /// <summary>
        /// UserProfileData's three-argument constructor fills this from its captchaToken argument.
        /// </summary>
        public string ConfirmationToken { get; set; }
        
        public ProfileRequestType RequestType { get; set; }
    }
}
