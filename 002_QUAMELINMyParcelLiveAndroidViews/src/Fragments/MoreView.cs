using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using QUAMELIN.MyParcelLive.Core.ViewModels.MoreTabViewModels;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments
{
    /// <summary>
    /// More tab root page: FAQs, terms, offers, cookie preferences and the app version, all bound
    /// in the layout. Back on it goes to the Track tab (MainView.OnBackPressed).
    /// </summary>
    public class MoreView : MvxFragment<MoreViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fr_more, null);

            // No bindings are added, so this set applies nothing beyond what the layout declares.
            var set = this.CreateBindingSet<MoreView, MoreViewModel>();
            set.Apply();

            // A tab root, so the tab bar is shown like on the other tab roots.
            MainView.SetTabHostToVisible();

            return view;
        }
    }
}
