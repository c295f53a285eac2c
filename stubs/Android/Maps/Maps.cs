// Stand-in for Google Play Services maps (Xamarin.GooglePlayServices.Maps): maps are not drawn. The map
// fragment's view records the camera and the markers it is given, lists the markers as its rows, and a
// tap on a row is a tap on that marker.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Views;
using Android.Gms.Maps.Model;

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public class GoogleMapOptions : Java.Lang.Object
    {
        public bool ZoomControlsEnabled { get; private set; }

        public GoogleMapOptions InvokeZoomControlsEnabled(bool enabled)
        {
            ZoomControlsEnabled = enabled;
            return this;
        }
    }

    public class CameraUpdate : Java.Lang.Object
    {
        internal CameraUpdate(string description)
        {
            Description = description;
        }

        public string Description { get; }
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate($"{latLng} zoom {zoom.ToString(CultureInfo.InvariantCulture)}");

        /// <summary>
        /// Ignores padding, which the library uses to inset the bounds; the update only records the
        /// two corners.
        /// </summary>
        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding) => new CameraUpdate($"{bounds.Southwest}-{bounds.Northeast}");
    }

    public class GoogleMap : Java.Lang.Object
    {
        public List<Marker> Markers { get; } = new List<Marker>();
        public CameraUpdate Camera { get; private set; }

        public event EventHandler<MarkerClickEventArgs> MarkerClick;

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(options);
            Markers.Add(marker);
            return marker;
        }

        public void MoveCamera(CameraUpdate update) => Camera = update;

        internal void TapMarker(Marker marker) => MarkerClick?.Invoke(this, new MarkerClickEventArgs(marker));

        public class MarkerClickEventArgs : EventArgs
        {
            public MarkerClickEventArgs(Marker marker)
            {
                Marker = marker;
            }

            public Marker Marker { get; }
        }
    }

    public class MapView : ViewGroup, IHasRows
    {
        public MapView(Context context, GoogleMap map) : base(context)
        {
            Map = map;
        }

        public GoogleMap Map { get; }

        public IReadOnlyList<string> Rows => Map.Markers
            .Select(m => $"marker \"{m.Title}\" {m.Position} alpha {m.Alpha.ToString(CultureInfo.InvariantCulture)}").ToList();

        public void TapRow(int index) => Map.TapMarker(Map.Markers[index]);
    }

    public class SupportMapFragment : AndroidX.Fragment.App.Fragment
    {
        private readonly GoogleMap _map = new GoogleMap();

        public GoogleMapOptions Options { get; private set; }

        public static SupportMapFragment NewInstance(GoogleMapOptions options) => new SupportMapFragment { Options = options };

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => new MapView(Activity, _map);

        /// <summary>
        /// The map is handed over from the UI thread's queue, once it is ready.
        /// </summary>
        public void GetMapAsync(IOnMapReadyCallback callback) => UiThread.Current.Post(_ => callback.OnMapReady(_map), null);
    }
}

namespace Android.Gms.Maps.Model
{
    public class LatLng : Java.Lang.Object
    {
        /// <summary>
        /// Stores the values as given, whereas the library clamps latitude to -90..90 and wraps
        /// longitude into -180..180.
        /// </summary>
        public LatLng(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }

        /// <summary>
        /// Rounds to at most five decimals, e.g. (52.5,13.40512); the library's string starts with
        /// lat/lng: instead.
        /// </summary>
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.#####},{1:0.#####})", Latitude, Longitude);
    }

    public class LatLngBounds : Java.Lang.Object
    {
        public LatLng Southwest { get; private set; }
        public LatLng Northeast { get; private set; }

        public class Builder : Java.Lang.Object
        {
            private readonly List<LatLng> _points = new List<LatLng>();

            public Builder Include(LatLng point)
            {
                _points.Add(point);
                return this;
            }

            public LatLngBounds Build()
            {
                // Throws InvalidOperationException where the library throws IllegalStateException
                // with the same message. It takes plain minimum and maximum longitudes, whereas
                // the library may extend across the 180th meridian when that gives the narrower
                // span.
                if (_points.Count == 0)
                    throw new InvalidOperationException("no included points");
                return new LatLngBounds
                {
                    Southwest = new LatLng(_points.Min(p => p.Latitude), _points.Min(p => p.Longitude)),
                    Northeast = new LatLng(_points.Max(p => p.Latitude), _points.Max(p => p.Longitude))
                };
            }
        }
    }

    public class BitmapDescriptor : Java.Lang.Object
    {
        internal BitmapDescriptor(int resourceId)
        {
            ResourceId = resourceId;
        }

        public int ResourceId { get; }
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor FromResource(int resourceId) => new BitmapDescriptor(resourceId);
    }

    public class MarkerOptions : Java.Lang.Object
    {
        internal LatLng Position { get; private set; }
        internal string Title { get; private set; }
        internal BitmapDescriptor Icon { get; private set; }
        internal float Alpha { get; private set; } = 1;

        public MarkerOptions SetPosition(LatLng position)
        {
            Position = position;
            return this;
        }

        public MarkerOptions SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public MarkerOptions SetIcon(BitmapDescriptor icon)
        {
            Icon = icon;
            return this;
        }

        public MarkerOptions SetAlpha(float alpha)
        {
            Alpha = alpha;
            return this;
        }
    }

    public class Marker : Java.Lang.Object
    {
        /// <summary>
        /// The icon is not copied, so only position, title and alpha reach the marker.
        /// </summary>
        internal Marker(MarkerOptions options)
        {
            Position = options.Position;
            Title = options.Title;
            Alpha = options.Alpha;
        }

        public LatLng Position { get; }
        public string Title { get; set; }
        public float Alpha { get; set; }
    }
}
