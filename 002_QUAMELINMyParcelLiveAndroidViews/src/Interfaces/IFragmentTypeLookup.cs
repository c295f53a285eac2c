using System;

namespace QUAMELIN.MyParcelLive.Android.Interfaces
{
    /// <summary>
    /// Finds the fragment or dialog fragment that shows a view model.
    /// </summary>
    public interface IFragmentTypeLookup
    {
        bool TryGetFragmentType(Type viewModelType, out Type fragmentType);
    }
}
