/*
 * Request body for saving a neighbour: the user token wrapped in ProfileData, beside the neighbour
 * details. SaveNeighbourAsync sends it by PUT.
 */
using System;
using QUAMELIN.MyParcelLive.Core.Application.Models;

namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class NeighbourDto
    {
        public NeighbourDto()
        {
        }

        public NeighbourDto(Guid token, Neighbour neighbour)
        {
            ProfileData = new NeighbourProfileData(token);
            NeighbourData = neighbour;
        }

        public NeighbourProfileData ProfileData { get; set; }

        public Neighbour NeighbourData { get; set; }
    }
}
