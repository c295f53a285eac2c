/*
 * Request body for saving a safe place: the user token wrapped in ProfileData, beside the safe
 * place details, sent by SaveSafePlaceAsync.
 */
using System;
using QUAMELIN.MyParcelLive.Core.Application.Models;

namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class SafePlaceDto
    {
        public SafePlaceDto()
        {
        }

        public SafePlaceDto(Guid token, SafePlace safePlace)
        {
            ProfileData = new SafePlaceProfileData(token);
            SafePlaceData = safePlace;
        }

        public SafePlaceProfileData ProfileData { get; set; }

        public SafePlace SafePlaceData { get; set; }
    }
}
