using System;
using System.Collections.Generic;
using System.Linq;
using AndroidX.Fragment.App;
using QUAMELIN.MyParcelLive.Android.Interfaces;

namespace QUAMELIN.MyParcelLive.Android.Helper
{
    /// <summary>
    /// Maps a view model to the fragment of this app that shows it: XxxView for XxxViewModel, or
    /// the fragment whose base class is typed to the view model (CookiesConsentView for
    /// CookieConsentViewModel).
    /// </summary>
    public class FragmentTypeLookup : IFragmentTypeLookup
    {
        private readonly List<Type> _fragmentTypes;

        public FragmentTypeLookup()
        {
            _fragmentTypes = typeof(FragmentTypeLookup).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && typeof(Fragment).IsAssignableFrom(t))
                .ToList();
        }

        public bool TryGetFragmentType(Type viewModelType, out Type fragmentType)
        {
            var viewName = viewModelType.Name.EndsWith("Model") ? viewModelType.Name.Substring(0, viewModelType.Name.Length - "Model".Length) : null;

            fragmentType = _fragmentTypes.FirstOrDefault(t => t.Name == viewName)
                ?? _fragmentTypes.FirstOrDefault(t => t.BaseType != null && t.BaseType.IsGenericType && t.BaseType.GetGenericArguments()[0] == viewModelType);

            return fragmentType != null;
        }
    }
}
