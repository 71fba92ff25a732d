// Stand-in for Android's BitmapFactory: decodes an image's size from its PNG or JPEG header (files, streams, bytes, drawables).
using System.IO;
using System.Threading.Tasks;
using Android.Content.Res;

namespace Android.Graphics
{
    public partial class BitmapFactory : Java.Lang.Object
    {
        public static Bitmap DecodeFile(string pathName) => DecodeFile(pathName, null);

        /// <summary>Null when the file is missing or not an image, as on Android.</summary>
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            var bytes = File.Exists(pathName) ? File.ReadAllBytes(pathName) : null;
            return Decode(bytes, 0, bytes?.Length ?? 0, opts);
        }

        public static Task<Bitmap> DecodeFileAsync(string pathName, Options opts) => Task.Run(() => DecodeFile(pathName, opts));

        public static Bitmap DecodeResource(Resources res, int id) => DecodeResource(res, id, null);

        /// <summary>Decodes a bitmap drawable; null for XML drawables and unknown ids.</summary>
        public static Bitmap DecodeResource(Resources res, int id, Options opts)
        {
            var name = ResourceNames.Name("Drawable", id);
            // The res argument is not used: the drawable is looked up in Resources.Current, and
            // its size is not scaled for screen density, unlike Android, which reads and scales it
            // through the given Resources.
            return DecodeFile(name == null ? null : Resources.Current.FindFile("drawable", name, ".png", ".jpg", ".jpeg"), opts);
        }

        public static Task<Bitmap> DecodeResourceAsync(Resources res, int id, Options opts) => Task.Run(() => DecodeResource(res, id, opts));

        public static Bitmap DecodeStream(Stream stream)
        {
            var bytes = new MemoryStream();
            stream.CopyTo(bytes);
            return Decode(bytes.GetBuffer(), 0, (int)bytes.Length, null);
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => Decode(data, offset, length, null);

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts) => Decode(data, offset, length, opts);

        /// <summary>Reads the size, divided by the sample size (a power of two, as Android rounds it down); with InJustDecodeBounds only the Out sizes are set.</summary>
        static Bitmap Decode(byte[] data, int offset, int length, Options opts)
        {
            if (!ReadSize(data, offset, length, out int width, out int height))
            {
                if (opts != null) opts.OutWidth = opts.OutHeight = -1;
                return null;
            }
            int sample = 1;
            while (opts != null && sample * 2 <= opts.InSampleSize) sample *= 2;
            width = System.Math.Max(1, width / sample);
            height = System.Math.Max(1, height / sample);
            if (opts != null)
            {
                opts.OutWidth = width;
                opts.OutHeight = height;
                if (opts.InJustDecodeBounds) return null;
            }
            return new Bitmap(width, height);
        }

        static bool ReadSize(byte[] d, int offset, int length, out int width, out int height)
        {
            width = height = 0;
            int end = offset + length;
            if (d == null || length < 4) return false;
            if (length >= 24 && d[offset] == 0x89 && d[offset + 1] == 'P' && d[offset + 2] == 'N' && d[offset + 3] == 'G')
            {
                width = d[offset + 16] << 24 | d[offset + 17] << 16 | d[offset + 18] << 8 | d[offset + 19];
                height = d[offset + 20] << 24 | d[offset + 21] << 16 | d[offset + 22] << 8 | d[offset + 23];
                return width > 0 && height > 0;
            }
            // Only PNG and JPEG headers are recognised; GIF, WebP and BMP data give null here,
            // unlike Android, which decodes them.
            if (d[offset] != 0xFF || d[offset + 1] != 0xD8) return false;
            for (int i = offset + 2; i + 8 < end;)
            {
                if (d[i] != 0xFF)
                    return false;
                int marker = d[i + 1];
                if (marker == 0xFF || marker == 0x01 || marker >= 0xD0 && marker <= 0xD8)
                {
                    i += marker == 0xFF ? 1 : 2;
                    continue;
                }
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                {
                    height = d[i + 5] << 8 | d[i + 6];
                    width = d[i + 7] << 8 | d[i + 8];
                    return width > 0 && height > 0;
                }
                i += 2 + (d[i + 2] << 8 | d[i + 3]);
            }
            return false;
        }

        public partial class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }

            public int InSampleSize { get; set; }

            /// <summary>
            /// Ignored here: Decode never reads it, while Android returns a mutable bitmap when it
            /// is set.
            /// </summary>
            public bool InMutable { get; set; }

            public int OutWidth { get; set; }

            public int OutHeight { get; set; }
        }
    }
}
