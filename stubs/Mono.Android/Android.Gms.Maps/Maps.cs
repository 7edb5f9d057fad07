// Stand-in of com.google.android.gms.maps GoogleMap, SupportMapFragment, CameraUpdateFactory (host stand-in, plain).
// No tiles; the map keeps its camera and shapes.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Gms.Maps
{
    [Register("com/google/android/gms/maps/OnMapReadyCallback", "", "Android.Gms.Maps.IOnMapReadyCallbackInvoker")]
    public interface IOnMapReadyCallback : IJavaObject
    {
        void OnMapReady(GoogleMap googleMap);
    }

    [Register("com/google/android/gms/maps/CameraUpdate", DoNotGenerateAcw = true)]
    public sealed class CameraUpdate : Java.Lang.Object
    {
        internal CameraUpdate(Func<CameraPosition, CameraPosition> apply)
        {
            Apply = apply;
        }

        internal Func<CameraPosition, CameraPosition> Apply { get; }
    }

    [Register("com/google/android/gms/maps/CameraUpdateFactory", DoNotGenerateAcw = true)]
    public sealed class CameraUpdateFactory : Java.Lang.Object
    {
        public static CameraUpdate NewLatLng(LatLng latLng) => new CameraUpdate(c => new CameraPosition(latLng, c.Zoom, c.Tilt, c.Bearing));

        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate(c => new CameraPosition(latLng, zoom, c.Tilt, c.Bearing));

        /// <summary>
        /// Only the centre moves here, and zoom, tilt and bearing stay as they were. Android picks
        /// the zoom that fits the bounds, and padding is ignored in this stub.
        /// </summary>
        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding) => new CameraUpdate(c => new CameraPosition(bounds.Center, c.Zoom, c.Tilt, c.Bearing));

        /// <summary>
        /// Width and height are ignored in this stub as well.
        /// </summary>
        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int width, int height, int padding) => NewLatLngBounds(bounds, padding);

        public static CameraUpdate ZoomTo(float zoom) => new CameraUpdate(c => new CameraPosition(c.Target, zoom, c.Tilt, c.Bearing));

        public static CameraUpdate NewCameraPosition(CameraPosition position) => new CameraUpdate(c => position);
    }

    [Register("com/google/android/gms/maps/GoogleMap", DoNotGenerateAcw = true)]
    public sealed class GoogleMap : Java.Lang.Object
    {
        public const int MapTypeNone = 0;
        public const int MapTypeNormal = 1;
        public const int MapTypeSatellite = 2;
        public const int MapTypeTerrain = 3;
        public const int MapTypeHybrid = 4;

        readonly List<Polyline> polylines = new List<Polyline>();

        internal GoogleMap()
        {
        }

        public int MapType { get; set; } = MapTypeNormal;

        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2f, 0f, 0f);

        public bool MyLocationEnabled { get; set; }

        public bool TrafficEnabled { get; set; }

        /// <summary>The polylines drawn (stand-in only).</summary>
        public IReadOnlyList<Polyline> Polylines => polylines.Where(p => p.Visible).ToList();

        public Polyline AddPolyline(PolylineOptions options)
        {
            var polyline = new Polyline(options);
            polylines.Add(polyline);
            return polyline;
        }

        public void MoveCamera(CameraUpdate update) => CameraPosition = update.Apply(CameraPosition);

        public void AnimateCamera(CameraUpdate update) => MoveCamera(update);

        /// <summary>
        /// The move is instant and OnFinish runs before this returns. durationMs is ignored and
        /// OnCancel is never called, unlike Android's animated move.
        /// </summary>
        public void AnimateCamera(CameraUpdate update, int durationMs, ICancelableCallback callback)
        {
            MoveCamera(update);
            callback?.OnFinish();
        }

        public void Clear() => polylines.Clear();

        [Register("com/google/android/gms/maps/GoogleMap$CancelableCallback", "", "Android.Gms.Maps.GoogleMap/ICancelableCallbackInvoker")]
        public interface ICancelableCallback : IJavaObject
        {
            void OnCancel();
            void OnFinish();
        }
    }

    /// <summary>The map fragment: an empty frame for its view; GetMapAsync hands its map to the
    /// callback on the main-thread queue.</summary>
    [Register("com/google/android/gms/maps/SupportMapFragment", DoNotGenerateAcw = true)]
    public class SupportMapFragment : AndroidX.Fragment.App.Fragment
    {
        GoogleMap map;

        public SupportMapFragment()
        {
        }

        public static SupportMapFragment NewInstance() => new SupportMapFragment();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) =>
            new MapFrame(inflater.Context, map = map ?? new GoogleMap());

        public void GetMapAsync(IOnMapReadyCallback callback)
        {
            map = map ?? new GoogleMap();
            new Handler(Looper.MainLooper).Post(() => callback.OnMapReady(map));
        }
    }

    /// <summary>The map fragment's view (stand-in only): Description is what the map shows.</summary>
    public sealed class MapFrame : FrameLayout
    {
        readonly GoogleMap map;

        internal MapFrame(Android.Content.Context context, GoogleMap map) : base(context)
        {
            this.map = map;
        }

        public string Description
        {
            get
            {
                string At(LatLng p) => $"{p.Latitude:0.####},{p.Longitude:0.####}";
                var lines = map.Polylines.Select(l => $"line of {l.Points.Count} points {string.Join(" ", l.Points.Select(At))}");
                return $"map centred on {At(map.CameraPosition.Target)}" + string.Concat(lines.Select(l => "; " + l));
            }
        }
    }
}
