/*
 * Shows the track tab's home screen, whose search area is centred vertically until an automatch
 * list can be shown beneath it. OnCreateView subscribes to the view model's PropertyChanged and
 * caches four child views. It then sizes and positions them from the current view-model state,
 * binds the progress bar to IsLoading, shows the tab bar and registers the fragment with the
 * presenter's back stack. OnProprietyChanged resizes the list when MatchedItems changes and
 * toggles the centring when IsAutomatchListVisible changes; OnDestroyView removes the handler.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;
using AndroidX.Fragment.App;
using MvvmCross.Plugin.Messenger;
using QUAMELIN.MyParcelLive.Android.CustomControls.ListView;
using QUAMELIN.MyParcelLive.Android.Views.Camera;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.ViewModels.TrackTab;
using QUAMELIN.MyParcelLive.Android.Adapters.Pager;
using QUAMELIN.MyParcelLive.Android.Views.Messenger;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.DroidX;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.TrackTabViews
{
    public class TrackHomeView : MvxFragment<TrackHomeViewModel>
    {
        public TrackHomeViewModel TrackHomeViewModel => base.ViewModel;

        /// <summary>
        /// These fields are set in OnCreateView and read by OnProprietyChanged and the layout
        /// helpers below.
        /// </summary>
        private NestedScrollView _nestedScrollView;
        private IncrementalListView _automatchListView;
        private MvxSwipeRefreshLayout _refreshControl;
        private ProgressBar _progressBar;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            TrackHomeViewModel.PropertyChanged += OnProprietyChanged;

            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fr_tracktab, null);

            _automatchListView = view.FindViewById<IncrementalListView>(Resource.Id.fr_track_home_automatch_items);
            _nestedScrollView = view.FindViewById<NestedScrollView>(Resource.Id.fr_tracktab_nestedScroll);
            _refreshControl = view.FindViewById<MvxSwipeRefreshLayout>(Resource.Id.fr_track_home_swiperefresh);
            _progressBar = view.FindViewById<ProgressBar>(Resource.Id.fr_track_home_automatch_progress_bar);

            // Both helpers read the cached fields, so they must run after the lookups above.
            CenterSearchBarVertical();
            SetAutomatchingListHeight();

            // Enables animation when keyboard opens
            view.FindViewById<ViewGroup>(Resource.Id.fr_track_tophalf_layout).LayoutTransition.EnableTransitionType(global::Android.Animation.LayoutTransitionType.Changing);

            SetBindings(view);

            // Allow tab bar to be visible
            MainView.SetTabHostToVisible();
            AddViewToBackStack();

            return view;
        }

        public override void OnDestroyView()
        {
            TrackHomeViewModel.PropertyChanged -= OnProprietyChanged;
            base.OnDestroyView();
        }
       
        /// <summary>
        /// Adds the CenterVertical rule when the list either cannot be shown or is hidden. It never
        /// removes the rule; only OnProprietyChanged does that.
        /// </summary>
        private void CenterSearchBarVertical()
        {
            if (!TrackHomeViewModel.CanShowAutomatchingList
                || !TrackHomeViewModel.IsAutomatchListVisible)
            {
                var paramsLayout = (RelativeLayout.LayoutParams)_nestedScrollView.LayoutParameters;
                paramsLayout.AddRule(LayoutRules.CenterVertical);

                _nestedScrollView.LayoutParameters = paramsLayout;
            }
        }

        private void OnProprietyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(TrackHomeViewModel.MatchedItems)))
            {
                SetAutomatchingListHeight();
            }

            // The rule is removed only when the list is both visible and allowed; for example,
            // IsAutomatchListVisible true with CanShowAutomatchingList false still centres the
            // search area. Reassigning LayoutParameters makes the view apply the changed rules.
            if (e.PropertyName.Equals(nameof(TrackHomeViewModel.IsAutomatchListVisible)))
            {
                var paramsLayout = (RelativeLayout.LayoutParams)_nestedScrollView.LayoutParameters;
                if (TrackHomeViewModel.IsAutomatchListVisible
                    && TrackHomeViewModel.CanShowAutomatchingList)
                {
                    paramsLayout.RemoveRule(LayoutRules.CenterVertical);
                }
                else
                {
                    paramsLayout.AddRule(LayoutRules.CenterVertical);
                }

                _nestedScrollView.LayoutParameters = paramsLayout;
            }
        }

        /// <summary>
        /// The height is the smaller of the space needed for all matched items at 85 dp each and
        /// the screen height minus 180 dp. For example, at density 2 on a 1920-pixel screen the
        /// available height is 1920 - 360 = 1560 px. Five items need 850 px and get it, twenty
        /// items need 3400 px and are capped at 1560, and an empty list gives a height of 0. The
        /// list and its swipe-refresh container get the same height. While IsRefreshing is true
        /// nothing changes, so the last height stays until the next call.
        /// </summary>
        private void SetAutomatchingListHeight()
        {
            if (ViewModel.IsRefreshing)
                return;

            var paddingHeight = 180f * Context.Resources.DisplayMetrics.Density;

            // Get the available screen height
            var availableHeight = (int)(Resources.DisplayMetrics.HeightPixels - paddingHeight);

            // Get the needed height to display all items
            var automatchingListReqHeight = (int)(TrackHomeViewModel.MatchedItems.Count * 85 * Context.Resources.DisplayMetrics.Density);

            var viewHeight = automatchingListReqHeight < availableHeight
                ? automatchingListReqHeight
                : availableHeight;

            _automatchListView.LayoutParameters.Height = viewHeight;
            _automatchListView.RequestLayout();

            _refreshControl.LayoutParameters.Height = viewHeight;
            _refreshControl.RequestLayout();
        }

        /// <summary>
        /// This runs on every OnCreateView, so each recreation of the view registers this fragment
        /// with the presenter again.
        /// </summary>
        private void AddViewToBackStack()
        {
            MainView.Presenter.AddToBackStack(this);
        }

        private void SetBindings(View view)
        {
            var set = this.CreateBindingSet<TrackHomeView, TrackHomeViewModel>();

            // IsLoading passes through the converter registered as Visibility to become the
            // progress bar's visibility.
            set.Bind(_progressBar).For("Visibility").To(vm => vm.IsLoading).WithConversion("Visibility");
            set.Apply();
        }
    }
}
