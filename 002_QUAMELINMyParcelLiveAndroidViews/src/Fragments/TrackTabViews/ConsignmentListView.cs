/*
 * Inflates the consignment list layout with bindings, sets the shared toolbar's title and binds
 * its back button to the command that returns to the Track home. It also hides the tab bar, which
 * stays hidden until a tab root view shows it again.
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
    /// The parcels of a consignment; picking a row opens that parcel through the layout's item
    /// click binding.
    /// </summary>
    public class ConsignmentListView : MvxFragment<ConsignmentListViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fr_consignment_list, null);

            var toolbar = view.FindViewById<LinearLayout>(Resource.Id.Toolbar);
            // The toolbar is shared by several pages under the same id, so each one sets its title
            // from a string resource.
            toolbar.FindViewById<TextView>(Resource.Id.PageTitle).Text = Resources.GetString(Resource.String.select_parcel);
            var backButton = toolbar.FindViewById<RelativeLayout>(Resource.Id.BackButton);

            var set = this.CreateBindingSet<ConsignmentListView, ConsignmentListViewModel>();
            set.Bind(backButton).For("Click").To(vm => vm.NavigateBackToTrackHomeCommand);
            // Apply attaches the bindings declared above; a Bind added after this call would not
            // be attached.
            set.Apply();

            // Hide tab bar
            MainView.SetTabHostToInvisible();

            return view;
        }
    }
}
