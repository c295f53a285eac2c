using System;
using System.Collections.Generic;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;

namespace QUAMELIN.MyParcelLive.Android.CustomControls.Builders
{
    /// <summary>
    /// Builds the post office map: options, marker taps, camera and markers.
    /// </summary>
    public static class MapBuilder
    {
        /// <summary>
        /// Used until the markers are known; the centre of Great Britain.
        /// </summary>
        private static readonly LatLng DefaultPosition = new LatLng(54.0, -2.0);
        private const float DefaultZoom = 5;
        private const int BoundsPadding = 100;

        public static GoogleMapOptions BuildMap()
        {
            return new GoogleMapOptions().InvokeZoomControlsEnabled(false);
        }

        public static void WithMarkerClick(GoogleMap map, EventHandler<GoogleMap.MarkerClickEventArgs> handler)
        {
            map.MarkerClick += handler;
        }

        public static void WithCameraUpdate(GoogleMap map)
        {
            map.MoveCamera(CameraUpdateFactory.NewLatLngZoom(DefaultPosition, DefaultZoom));
        }

        public static Marker WithMarker(GoogleMap map, double latitude, double longitude, string title, BitmapDescriptor icon, float alpha)
        {
            var options = new MarkerOptions()
                .SetPosition(new LatLng(latitude, longitude))
                .SetTitle(title)
                .SetIcon(icon)
                .SetAlpha(alpha);
            return map.AddMarker(options);
        }

        /// <summary>
        /// Fits the camera to all the points; with none it stays where it is.
        /// </summary>
        public static void WithFitZoomLevel(GoogleMap map, List<LatLng> points)
        {
            if (points.Count == 0)
                return;

            var builder = new LatLngBounds.Builder();
            foreach (var point in points)
            {
                builder.Include(point);
            }
            map.MoveCamera(CameraUpdateFactory.NewLatLngBounds(builder.Build(), BoundsPadding));
        }
    }
}
