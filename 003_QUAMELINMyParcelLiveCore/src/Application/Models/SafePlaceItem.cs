namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    /// <summary>
    /// A row of the safe place list. It has the same shape as a neighbour row: a caption and a
    /// selected flag.
    /// </summary>
    public class SafePlaceItem : NeighbourItem
    {
        public SafePlaceItem(string itemName) : base(itemName)
        {
        }
    }
}
