/*
 * Request body for saving a chosen post office: PostOfficeData plus the user token wrapped in
 * ProfileData, sent by SavePostOfficeAsync.
 */
using System;
using QUAMELIN.MyParcelLive.Core.Application.Models;

namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class PostOfficeDto
    {
        public PostOfficeDto()
        {
        }

        public PostOfficeDto(Guid token, PostOffice postOffice)
        {
            ProfileData = new PostOfficeProfileData(token);
            PostOfficeData = postOffice;
        }

        public PostOffice PostOfficeData { get; set; }

        public PostOfficeProfileData ProfileData { get; set; }
    }
}
