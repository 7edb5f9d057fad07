// Stand-in of android.graphics Bitmap, BitmapFactory and BitmapDrawable (host stand-in, plain):
// a bitmap is its size and, when decoded, its bytes; no pixels are drawn.
using System;
using System.IO;
using Android.Graphics.Drawables;
using Android.Runtime;


namespace Android.Graphics
{
    [Register("android/graphics/Bitmap", DoNotGenerateAcw = true)]
    public sealed class Bitmap : Java.Lang.Object
    {
        internal Bitmap(int width, int height, byte[] data)
        {
            Width = width;
            Height = height;
            Data = data;
        }

        public int Width { get; }
        public int Height { get; }

        /// <summary>The encoded bytes it was decoded from, if any (stand-in only).</summary>
        public byte[] Data { get; }

        public int ByteCount => Width * Height * 4;

        public bool IsRecycled { get; private set; }

        public void Recycle() => IsRecycled = true;

        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height, null);

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap(dstWidth, dstHeight, src?.Data);

        /// <summary>
        /// Writes the decoded bytes unchanged whatever the format and quality, and writes nothing
        /// for a created bitmap yet still returns true. A scaled copy writes its unscaled source.
        /// </summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (Data != null)
                stream.Write(Data, 0, Data.Length);
            return true;
        }

        [Register("android/graphics/Bitmap$Config", DoNotGenerateAcw = true)]
        public sealed class Config : Java.Lang.Object
        {
            Config()
            {
            }

            public static Config Argb8888 { get; } = new Config();
            public static Config Rgb565 { get; } = new Config();
        }

        [Register("android/graphics/Bitmap$CompressFormat", DoNotGenerateAcw = true)]
        public sealed class CompressFormat : Java.Lang.Object
        {
            CompressFormat()
            {
            }

            public static CompressFormat Png { get; } = new CompressFormat();
            public static CompressFormat Jpeg { get; } = new CompressFormat();
        }
    }

    [Register("android/graphics/BitmapFactory", DoNotGenerateAcw = true)]
    public class BitmapFactory : Java.Lang.Object
    {
        /// <summary>A bitmap of the bytes (PNG sizes read from the header, else 1 x 1).</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            if (data == null || length <= 0)
                return null;
            var bytes = new byte[length];
            Array.Copy(data, offset, bytes, 0, length);
            int width = 1, height = 1;
            // Only a PNG header yields a size, as big-endian width and height; other data decodes
            // to 1 x 1 here, where Android reads the real size and returns null for undecodable
            // bytes.
            if (length >= 24 && bytes[1] == (byte)'P' && bytes[2] == (byte)'N' && bytes[3] == (byte)'G')
            {
                width = (bytes[16] << 24) | (bytes[17] << 16) | (bytes[18] << 8) | bytes[19];
                height = (bytes[20] << 24) | (bytes[21] << 16) | (bytes[22] << 8) | bytes[23];
            }
            return new Bitmap(width, height, bytes);
        }

        public static Bitmap DecodeStream(Stream stream)
        {
            if (stream == null)
                return null;
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                var bytes = memory.ToArray();
                return DecodeByteArray(bytes, 0, bytes.Length);
            }
        }
    }
}
