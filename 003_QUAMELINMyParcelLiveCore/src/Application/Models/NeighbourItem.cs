/*
 * A selectable list entry whose caption, fixed at construction, defines its equality, hash and
 * text form; the parameterless constructor leaves the caption null.
 */
namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    public class NeighbourItem
    {
        public string Caption { get; }

        public NeighbourItem()
        {
        }

        public NeighbourItem(string itemName)
        {
            ItemName = itemName;
            Caption = itemName;
        }

        public bool IsNotSelected => !IsSelected;

        public bool IsSelected { get; set; }

        public string ItemName { get; set; }

        public override bool Equals(object obj)
        {
            NeighbourItem neighbourItem = obj as NeighbourItem;
            if (neighbourItem == null)
            {
                return false;
            }

            // Compares captions only, so two items with the same caption are equal whatever their
            // selection or ItemName.
            return neighbourItem.Caption == Caption;
        }

        public override int GetHashCode()
        {
            // A null caption hashes to 0, which matches Equals treating two null captions as
            // equal.
            return Caption?.GetHashCode() ?? 0;
        }

        public override string ToString()
        {
            return Caption;
        }
    }
}
