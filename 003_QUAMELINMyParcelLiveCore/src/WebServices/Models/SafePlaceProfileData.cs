/*
 * Holds only the user token, serialised as the ProfileData member of SafePlaceDto.
 */
using System;

namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class SafePlaceProfileData
    {
        public SafePlaceProfileData()
        {
        }

        public SafePlaceProfileData(Guid token)
        {
            Token = token;
        }

        public Guid Token { get; set; }
    }
}
