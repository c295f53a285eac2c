using MvvmCross.Binding.BindingContext;
using Android.Gms.Maps;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using QUAMELIN.MyParcelLive.Android.CustomControls.Builders;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.PreferredPostOfficeViewModels;
using System.Collections.Generic;
using System.Linq;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Views.Fragments;
using QUAMELIN.MyParcelLive.Core.Application.Models;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.ProfileTabViews.PreferredPostOffice
{
    /// <summary>
    /// Shows post offices as map markers and highlights the selected one. Marker order must match
    /// Items order, because selection is matched by index.
    /// </summary>
    public class PreferredPostOfficeView : MvxFragment, IOnMapReadyCallback
    {
        protected int LayoutId { get; set; }

        public BasePreferredPostOfficeViewModel PreferredPostOfficeViewModel => (BasePreferredPostOfficeViewModel)ViewModel;

        private SupportMapFragment _mapFragment;
        private GoogleMap _mapView;
        private readonly List<Marker> _markerList = new List<Marker>();

        public PreferredPostOfficeView()
        {
            LayoutId = Resource.Layout.view_preferredpostoffice;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            View view = this.BindingInflate(LayoutId, null);
            
            SetupMap();
            // Watches HasSelectionChanged so the highlight can be redrawn after a marker tap, and
            // MapItemsReady so the markers are added once the post offices have loaded.
            PreferredPostOfficeViewModel.PropertyChanged += OnProprietyChanged;

            RelativeLayout regularHeaderBackButton = SetActionBar(view).FindViewById<RelativeLayout>(Resource.Id.regularHeaderBackButton);
            
            var set = CreateSet();
            set.Bind(regularHeaderBackButton).For("Click").To(vm => vm.NavigateBackCommand);
            set.Apply();

            MainView.SetTabHostToInvisible();

            return view;
        }

        public override void OnDestroyView()
        {
            PreferredPostOfficeViewModel.PropertyChanged -= OnProprietyChanged;
            base.OnDestroyView();
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            _mapView = googleMap;

            // Without a map there is nothing to draw, so no markers or click handler are set up.
            if (_mapView == null)
            {
                return;
            }

            MapBuilder.WithMarkerClick(_mapView, OnMarkerClick);

            MapBuilder.WithCameraUpdate(_mapView);

            // If the post offices are still loading, the markers are added when MapItemsReady is set.
            if (PreferredPostOfficeViewModel.MapItemsReady)
            {
                AddMapItems();
            }
        }

        /// <summary>
        /// Runs once the map and the post offices are both ready. If the list failed to load, the
        /// null checks skip the markers that are missing.
        /// </summary>
        private void AddMapItems()
        {
            if (PreferredPostOfficeViewModel?.Items != null)
            {
                AddPostOfficeMarkers();
            }

            if (PreferredPostOfficeViewModel?.DeliveryAddressPostOffice != null)
            {
                AddSelectedAddressMarker();
            }
        }

        /// <summary>
        /// The delivery address marker has an empty title, so tapping it never changes the
        /// selection.
        /// </summary>
        private void OnMarkerClick(object sender, GoogleMap.MarkerClickEventArgs e)
        {
            string markerName = e.Marker.Title;

            if (!string.IsNullOrEmpty(markerName))
            {
                PreferredPostOfficeViewModel.SelectionChanged(new PostOfficeItem(markerName));
            }
        }

        protected MvxFluentBindingDescriptionSet<PreferredPostOfficeView, PreferredPostOfficeViewModel> CreateSet()
        {
            return this.CreateBindingSet<PreferredPostOfficeView, PreferredPostOfficeViewModel>();
        }

        protected virtual LinearLayout SetActionBar(View view)
        {
            LinearLayout actionBar = view.FindViewById<LinearLayout>(Resource.Id.HeaderView);

            actionBar.FindViewById<TextView>(Resource.Id.Header_Text).Text = Resources.GetString(Resource.String.preferredPostOfficeHeader);

            return actionBar;
        }

        /// <summary>
        /// The markers are added in Items order, so _markerList[i] belongs to Items[i]. The camera
        /// is then fitted to include every post office.
        /// </summary>
        private void AddPostOfficeMarkers()
        {
            List<LatLng> boundsList = new List<LatLng>();
            // A map made again for a new view starts a new list, so the indices stay those of Items.
            _markerList.Clear();

            foreach (PostOfficeItem location in PreferredPostOfficeViewModel.Items)
            {
                boundsList.Add(new LatLng(location.Latitude, location.Longitude));

                Marker marker = MapBuilder.WithMarker(_mapView, location.Latitude, location.Longitude, location.LocationName, BitmapDescriptorFactory.FromResource(Resource.Drawable.postbox_icon), 0.5f);
                _markerList.Add(marker);
            }

            MapBuilder.WithFitZoomLevel(_mapView, boundsList);

            ChangeSelectedMarker();
        }

        private void AddSelectedAddressMarker()
        {
            // Full alpha and an empty title keep this marker fixed and ignored by OnMarkerClick.
            MapBuilder.WithMarker(_mapView, PreferredPostOfficeViewModel.DeliveryAddressPostOffice.Latitude, PreferredPostOfficeViewModel.DeliveryAddressPostOffice.Longitude, string.Empty, BitmapDescriptorFactory.FromResource(Resource.Drawable.postbox_small_icon), 1);
        }

        private void ChangeSelectedMarker()
        {
            PostOfficeItem selectedItem = PreferredPostOfficeViewModel.Items.FirstOrDefault(x => x.IsSelected);
            // With no selected item this is IndexOf(null), which gives -1, so every marker is
            // dimmed to 0.5.
            int selectedItemIndex = PreferredPostOfficeViewModel.Items.IndexOf(selectedItem);

            for (int markerIndex = 0; markerIndex < _markerList.Count; markerIndex++)
            {
                _markerList[markerIndex].Alpha = selectedItemIndex == markerIndex ? 1 : 0.5f;
            }

            // Reset here so the next change to true raises PropertyChanged again and triggers a
            // redraw.
            PreferredPostOfficeViewModel.HasSelectionChanged = false;
        }

        private void OnProprietyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // HasSelectionChanged has to be set to true in the overrided SelectionChange command in the edit view model.
            if (e.PropertyName.Equals("HasSelectionChanged") && PreferredPostOfficeViewModel.HasSelectionChanged)
            {
                ChangeSelectedMarker();
            }

            // The post offices have loaded after the map was ready.
            if (e.PropertyName.Equals("MapItemsReady") && _mapView != null)
            {
                AddMapItems();
            }
        }

        private void SetupMap()
        {
            GoogleMapOptions googleMapOptions = MapBuilder.BuildMap();

            // map instantiation
            _mapFragment = SupportMapFragment.NewInstance(googleMapOptions);

            // The map is nested in this fragment and replaces any map already in its canvas.
            // GetMapAsync is called after the fragment is added, and OnMapReady then receives the
            // map.
            ChildFragmentManager.BeginTransaction().Replace(Resource.Id.PostOfficeMapCanvas, _mapFragment, "map").Commit();
            _mapFragment.GetMapAsync(this);
        }
    }
}
