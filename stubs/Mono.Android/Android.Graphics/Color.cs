// Stand-in of android.graphics.Color (host stand-in, plain): an ARGB colour value.
using System;
using System.Globalization;

namespace Android.Graphics
{
    public struct Color : IEquatable<Color>
    {
        readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        public Color(byte r, byte g, byte b) : this(r, g, b, (byte)255)
        {
        }

        public Color(byte r, byte g, byte b, byte a)
        {
            argb = (a << 24) | (r << 16) | (g << 8) | b;
        }

        public Color(int r, int g, int b) : this((byte)r, (byte)g, (byte)b)
        {
        }

        public Color(int r, int g, int b, int a) : this((byte)r, (byte)g, (byte)b, (byte)a)
        {
        }

        public byte A => (byte)(argb >> 24);
        public byte R => (byte)(argb >> 16);
        public byte G => (byte)(argb >> 8);
        public byte B => (byte)argb;

        public int ToArgb() => argb;

        public static Color Transparent => new Color(0);
        public static Color Black => new Color(unchecked((int)0xff000000));
        public static Color White => new Color(unchecked((int)0xffffffff));
        public static Color Red => new Color(unchecked((int)0xffff0000));
        public static Color Green => new Color(unchecked((int)0xff00ff00));
        public static Color Blue => new Color(unchecked((int)0xff0000ff));
        public static Color Gray => new Color(unchecked((int)0xff888888));
        public static Color DarkGray => new Color(unchecked((int)0xff444444));
        public static Color LightGray => new Color(unchecked((int)0xffcccccc));

        public static Color ParseColor(string colorString) => new Color(Android.Util.ResourceLookup.ParseColor(colorString));

        public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);

        public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);

        public static int GetAlphaComponent(int color) => (color >> 24) & 0xff;
        public static int GetRedComponent(int color) => (color >> 16) & 0xff;
        public static int GetGreenComponent(int color) => (color >> 8) & 0xff;
        public static int GetBlueComponent(int color) => color & 0xff;

        public static implicit operator int(Color color) => color.argb;

        public static bool operator ==(Color left, Color right) => left.argb == right.argb;
        public static bool operator !=(Color left, Color right) => left.argb != right.argb;

        public bool Equals(Color other) => argb == other.argb;
        public override bool Equals(object obj) => obj is Color other && Equals(other);
        public override int GetHashCode() => argb;
        public override string ToString() => "#" + unchecked((uint)argb).ToString("x8", CultureInfo.InvariantCulture);
    }
}
