// Stand-in of com.google.android.gms.maps.model LatLng, LatLngBounds, PolylineOptions (host stand-in, plain).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Android.Gms.Maps.Model
{
    [Register("com/google/android/gms/maps/model/LatLng", DoNotGenerateAcw = true)]
    public sealed class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude)
        {
            Latitude = Math.Max(-90, Math.Min(90, latitude));
            // Longitude is kept as given here, whereas Android's LatLng wraps it into the range
            // from -180 up to but not including 180, so 190 would become -170.
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }

        public override string ToString() => $"lat/lng: ({Latitude},{Longitude})";
    }

    [Register("com/google/android/gms/maps/model/LatLngBounds", DoNotGenerateAcw = true)]
    public sealed class LatLngBounds : Java.Lang.Object
    {
        public LatLngBounds(LatLng southwest, LatLng northeast)
        {
            Southwest = southwest;
            Northeast = northeast;
        }

        public LatLng Southwest { get; }

        public LatLng Northeast { get; }

        public LatLng Center => new LatLng((Southwest.Latitude + Northeast.Latitude) / 2, (Southwest.Longitude + Northeast.Longitude) / 2);

        /// <summary>
        /// A plain range check: this stub does not handle bounds that cross the 180th meridian,
        /// where the southwest longitude is greater than the northeast one and no point passes,
        /// though Android handles that case.
        /// </summary>
        public bool Contains(LatLng point) =>
            point.Latitude >= Southwest.Latitude && point.Latitude <= Northeast.Latitude &&
            point.Longitude >= Southwest.Longitude && point.Longitude <= Northeast.Longitude;

        public static Builder InvokeBuilder() => new Builder();

        [Register("com/google/android/gms/maps/model/LatLngBounds$Builder", DoNotGenerateAcw = true)]
        public sealed class Builder : Java.Lang.Object
        {
            readonly List<LatLng> points = new List<LatLng>();

            public Builder()
            {
            }

            public Builder Include(LatLng point)
            {
                points.Add(point);
                return this;
            }

            public LatLngBounds Build()
            {
                if (points.Count == 0)
                    throw new InvalidOperationException("no included points");
                return new LatLngBounds(
                    new LatLng(points.Min(p => p.Latitude), points.Min(p => p.Longitude)),
                    new LatLng(points.Max(p => p.Latitude), points.Max(p => p.Longitude)));
            }
        }
    }

    [Register("com/google/android/gms/maps/model/PolylineOptions", DoNotGenerateAcw = true)]
    public sealed class PolylineOptions : Java.Lang.Object
    {
        readonly List<LatLng> points = new List<LatLng>();

        public PolylineOptions()
        {
        }

        public IList<LatLng> Points => points;

        public float Width { get; private set; } = 10f;

        public int Color { get; private set; } = unchecked((int)0xff000000);

        public PolylineOptions Add(LatLng point)
        {
            points.Add(point);
            return this;
        }

        public PolylineOptions Add(params LatLng[] newPoints)
        {
            points.AddRange(newPoints);
            return this;
        }

        public PolylineOptions AddAll(IEnumerable<LatLng> newPoints)
        {
            points.AddRange(newPoints);
            return this;
        }

        public PolylineOptions InvokeWidth(float width)
        {
            Width = width;
            return this;
        }

        public PolylineOptions InvokeColor(int color)
        {
            Color = color;
            return this;
        }
    }

    [Register("com/google/android/gms/maps/model/Polyline", DoNotGenerateAcw = true)]
    public sealed class Polyline : Java.Lang.Object
    {
        internal Polyline(PolylineOptions options)
        {
            Points = options.Points.ToList();
            Width = options.Width;
            Color = options.Color;
        }

        public IList<LatLng> Points { get; set; }
        public float Width { get; set; }
        public int Color { get; set; }
        public bool Visible { get; set; } = true;

        public void Remove() => Visible = false;
    }

    [Register("com/google/android/gms/maps/model/CameraPosition", DoNotGenerateAcw = true)]
    public sealed class CameraPosition : Java.Lang.Object
    {
        public CameraPosition(LatLng target, float zoom, float tilt, float bearing)
        {
            Target = target;
            Zoom = zoom;
            Tilt = tilt;
            Bearing = bearing;
        }

        public LatLng Target { get; }
        public float Zoom { get; }
        public float Tilt { get; }
        public float Bearing { get; }
    }
}
