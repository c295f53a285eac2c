using System.Collections.Generic;
using System.ComponentModel;

namespace QUAMELIN.MyParcelLive.Core.Helpers
{
    /// <summary>
    /// Dictionary that tells bindings when an entry is set or removed, so a view bound to one key
    /// (for example a field's error message) updates. A missing key reads as the default value.
    /// </summary>
    public class ObservableDictionary<TKey, TValue> : INotifyPropertyChanged
    {
        private readonly Dictionary<TKey, TValue> _items = new Dictionary<TKey, TValue>();

        public event PropertyChangedEventHandler PropertyChanged;

        public TValue this[TKey key]
        {
            get => _items.TryGetValue(key, out var value) ? value : default;
            set
            {
                _items[key] = value;
                OnItemsChanged();
            }
        }

        public bool ContainsKey(TKey key) => _items.ContainsKey(key);

        public bool Remove(TKey key)
        {
            if (!_items.Remove(key))
            {
                return false;
            }

            OnItemsChanged();
            return true;
        }

        /// <summary>
        /// "Item[]" is the property name bindings listen to for indexer changes.
        /// </summary>
        private void OnItemsChanged() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item[]"));
    }
}
