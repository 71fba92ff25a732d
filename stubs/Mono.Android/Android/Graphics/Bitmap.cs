// Stand-in for Android's Bitmap: an image of a given size (no pixels are kept; compressing writes a JPEG header with that size).
using System.IO;
using System.Threading.Tasks;
using Android.OS;

namespace Android.Graphics
{
    public sealed partial class Bitmap : Java.Lang.Object, IParcelable
    {
        internal Bitmap(int width, int height)
        {
            if (width <= 0 || height <= 0) throw new Java.Lang.IllegalArgumentException("width and height must be > 0");
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }

        public bool IsRecycled { get; private set; }

        public void Recycle() => IsRecycled = true;

        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);

        /// <summary>The part of the source at (x, y); the source itself when that is all of it, as on Android.</summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height)
        {
            if (x < 0 || y < 0) throw new Java.Lang.IllegalArgumentException("x and y must be >= 0");
            if (x + width > source.Width) throw new Java.Lang.IllegalArgumentException("x + width must be <= bitmap.width()");
            if (y + height > source.Height) throw new Java.Lang.IllegalArgumentException("y + height must be <= bitmap.height()");
            return x == 0 && y == 0 && width == source.Width && height == source.Height ? source : new Bitmap(width, height);
        }

        /// <summary>The source scaled to the size; the source itself when it has that size, as on Android.</summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => src.Width == dstWidth && src.Height == dstHeight ? src : new Bitmap(dstWidth, dstHeight);

        /// <summary>Writes the image to the stream: a baseline JPEG header (start, frame with the size, end).</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            stream.Write(new byte[]
            {
                0xFF, 0xD8,
                0xFF, 0xC0, 0, 17, 8, (byte)(Height >> 8), (byte)Height, (byte)(Width >> 8), (byte)Width, 3, 1, 0x22, 0, 2, 0x11, 1, 3, 0x11, 1,
                0xFF, 0xD9
            }, 0, 23);
            return true;
        }

        public Task<bool> CompressAsync(CompressFormat format, int quality, Stream stream) => Task.Run(() => Compress(format, quality, stream));

        public enum CompressFormat
        {
            Jpeg
        }

        public enum Config
        {
            Argb8888
        }
    }
}
