/*
 * Holds only the user token, serialised as the ProfileData member of NeighbourDto.
 */
using System;

namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class NeighbourProfileData
    {
        public NeighbourProfileData()
        {
        }

        public NeighbourProfileData(Guid token)
        {
            Token = token;
        }

        public Guid Token { get; set; }
    }
}
