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
    /// Tracking-number search with the recent searches below it. The field, the search button, the
    /// error and the list are bound in the layout; a recent search is opened by picking its row.
    /// </summary>
    public class LastSearchesView : MvxFragment<LastSearchesViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fr_last_searches, null);

            var toolbar = view.FindViewById<LinearLayout>(Resource.Id.Toolbar);
            toolbar.FindViewById<TextView>(Resource.Id.PageTitle).Text = Resources.GetString(Resource.String.track_parcel);
            var backButton = toolbar.FindViewById<RelativeLayout>(Resource.Id.BackButton);

            var set = this.CreateBindingSet<LastSearchesView, LastSearchesViewModel>();
            set.Bind(backButton).For("Click").To(vm => vm.NavigateBackToTrackHomeCommand);
            set.Apply();

            // Hide tab bar; TrackHomeView shows it again when its view is created.
            MainView.SetTabHostToInvisible();

            return view;
        }
    }
}
