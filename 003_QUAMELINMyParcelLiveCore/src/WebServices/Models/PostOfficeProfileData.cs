/*
 * Holds only the user token, serialised as the ProfileData member of PostOfficeDto.
 */
using System;

namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class PostOfficeProfileData
    {
        public PostOfficeProfileData()
        {
        }

        public PostOfficeProfileData(Guid token)
        {
            Token = token;
        }

        public Guid Token { get; set; }
    }
}
