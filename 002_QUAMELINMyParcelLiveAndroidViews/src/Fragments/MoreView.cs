using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using QUAMELIN.MyParcelLive.Core.ViewModels.MoreTabViewModels;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments
{
    /// <summary>
    /// More tab root: FAQs, terms, offers, cookie preferences and the app version, all bound in the
    /// layout. The tab bar stays visible.
    /// </summary>
    public class MoreView : MvxFragment<MoreViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fr_more, null);

            var set = this.CreateBindingSet<MoreView, MoreViewModel>();
            set.Apply();

            MainView.SetTabHostToVisible();

            return view;
        }
    }
}
