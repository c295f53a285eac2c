/*
 * Inflates the parcel layout with its bindings, binds the toolbar's back button to
 * NavigateBackToTrackHomeCommand, and hides the tab bar while the page is open.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using QUAMELIN.MyParcelLive.Core.ViewModels.TrackTab;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.TrackTabViews
{
    /// <summary>
    /// A parcel without a live map: its number, delivery address, summary and events, all bound in
    /// the layout.
    /// </summary>
    public class TrackParcelView : MvxFragment<TrackParcelViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fr_track_parcel, null);

            // The back button is found inside the Toolbar view, so the layout must contain a
            // Toolbar holding a BackButton.
            var backButton = view.FindViewById<LinearLayout>(Resource.Id.Toolbar).FindViewById<RelativeLayout>(Resource.Id.BackButton);

            var set = this.CreateBindingSet<TrackParcelView, TrackParcelViewModel>();
            set.Bind(backButton).For("Click").To(vm => vm.NavigateBackToTrackHomeCommand);
            // Until Apply is called the click binding is not active, so the back button would do
            // nothing.
            set.Apply();

            // Hide tab bar
            MainView.SetTabHostToInvisible();

            return view;
        }
    }
}
