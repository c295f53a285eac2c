using System.Collections.Generic;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using QUAMELIN.MyParcelLive.Android.CustomControls.Builders;
using QUAMELIN.MyParcelLive.Core.ViewModels.TrackTab;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.TrackTabViews
{
    /// <summary>
    /// Live delivery: driver, time slot, address and events are bound in the layout; the map shows
    /// the driver's last stop and the delivery address, built the way the post office map is.
    /// </summary>
    public class ParcelLiveView : MvxFragment<ParcelLiveViewModel>, IOnMapReadyCallback
    {
        private SupportMapFragment _mapFragment;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fr_parcel_live, null);

            var backButton = view.FindViewById<LinearLayout>(Resource.Id.Toolbar).FindViewById<RelativeLayout>(Resource.Id.BackButton);

            var set = this.CreateBindingSet<ParcelLiveView, ParcelLiveViewModel>();
            set.Bind(backButton).For("Click").To(vm => vm.NavigateBackToTrackHomeCommand);
            set.Apply();

            SetupMap();

            // Hide tab bar
            MainView.SetTabHostToInvisible();

            return view;
        }

        /// <summary>
        /// The locations are set when the view model is built, so they are read once here. The
        /// camera is fitted to both points.
        /// </summary>
        public void OnMapReady(GoogleMap googleMap)
        {
            if (googleMap == null)
            {
                return;
            }

            MapBuilder.WithCameraUpdate(googleMap);

            var lastStop = ViewModel.LastStopLocation;
            var customer = ViewModel.CustomerLocation;
            MapBuilder.WithMarker(googleMap, lastStop.Latitude, lastStop.Longitude, ViewModel.DeliveryDriver, BitmapDescriptorFactory.FromResource(Resource.Drawable.van_icon), 1);
            MapBuilder.WithMarker(googleMap, customer.Latitude, customer.Longitude, ViewModel.DeliveryAddress, BitmapDescriptorFactory.FromResource(Resource.Drawable.postbox_small_icon), 1);

            MapBuilder.WithFitZoomLevel(googleMap, new List<LatLng>
            {
                new LatLng(lastStop.Latitude, lastStop.Longitude),
                new LatLng(customer.Latitude, customer.Longitude)
            });
        }

        private void SetupMap()
        {
            _mapFragment = SupportMapFragment.NewInstance(MapBuilder.BuildMap());

            ChildFragmentManager.BeginTransaction().Replace(Resource.Id.ParcelLiveMapCanvas, _mapFragment, "map").Commit();
            _mapFragment.GetMapAsync(this);
        }
    }
}
