/*
 * Loads images from file paths into Android bitmaps, then resizes or masks them for display. Each
 * method decodes the file first and derives a new bitmap from it. The resize methods fit the
 * longer side to a fixed size and recycle the decoded original when a distinct bitmap was
 * produced. The two crop helpers make regions transparent by drawing with Porter-Duff transfer
 * modes.
 */
using System;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Java.IO;
using Environment = Android.OS.Environment;

namespace fenlaRix.droid
{
    public static class ScaledBitmap
    {
        /// <summary> Get the bitmap from the file.
        public static Bitmap GetScaledBitmap(string imageSavedPath)
        {
            BitmapFactory.Options options = new BitmapFactory.Options();
            options.InSampleSize = 1; // if we set InSampleSize=1 then there will be no scaling done
            options.InJustDecodeBounds = false;
            var bitmap = BitmapFactory.DecodeFile(new Java.IO.File(imageSavedPath).AbsolutePath, options);//gets the bitmap
            int height = bitmap.Height;
            int width = bitmap.Width;
            // Example: 300x200 gives ratio 0.5, so the result is 150x100. Square images, and those
            // whose longer side is at most 128, keep their size, while a 140-pixel side is
            // enlarged to 150.
            if (width > height && width > 128)
            {
                double ratio = 150d / width;
                width = 150;
                height = (int)(ratio * height);
            }
            else if (height > width && height > 128)
            {
                double ratio = 150d / height;
                height = 150;
                width = (int)(ratio * width);
            }

            Bitmap scaledBitmap = Bitmap.CreateScaledBitmap(bitmap, width, height, true);
            // CreateScaledBitmap can return the source itself when the size is unchanged, so the
            // original is recycled only when a distinct bitmap came back.
            if (!scaledBitmap.Equals(bitmap))
            {
                if (!bitmap.IsRecycled)
                {
                    bitmap.Recycle();
                }
                bitmap = null;
            }
            return scaledBitmap;
        }

        /// <summary> This function is used to set scale and height for the another standard format bitmap.

        public static Bitmap GetScaledBitmapForLayout(string imageSavedPath)
        {
            BitmapFactory.Options options = new BitmapFactory.Options();
            // InSampleSize 2 makes the decoder halve each dimension. A 1600x1200 file decodes as
            // 800x600, and fitting to 800 then leaves it unchanged.
            options.InSampleSize = 2;
            options.InJustDecodeBounds = false;
            var bitmap = BitmapFactory.DecodeFile(new Java.IO.File(imageSavedPath).AbsolutePath, options);
            int height = bitmap.Height;
            int width = bitmap.Width;
            if (width > height && width > 128)
            {
                double ratio = 800d / width;
                width = 800;
                height = (int)(ratio * height);
            }
            else if (height > width && height > 128)
            {
                double ratio = 800d / height;
                height = 800;
                width = (int)(ratio * width);
            }
            Bitmap scaledBitmap = Bitmap.CreateScaledBitmap(bitmap, width, height, true);
            if (!scaledBitmap.Equals(bitmap))
            {
                bitmap.Recycle();
            }
            return scaledBitmap;
        }

        /// <summary>
        /// This function is used to set scale and maximize height for the logo bitmap.
        /// </summary>
        public static Bitmap GetScaledBitmapForLogo(string imageSavedPath)
        {
            BitmapFactory.Options options = new BitmapFactory.Options();
            options.InSampleSize = 1; // if we set InSampleSize=1 then there will be no scaling done
            options.InJustDecodeBounds = false;
            var bitmap = BitmapFactory.DecodeFile(new Java.IO.File(imageSavedPath).AbsolutePath, options);
            int height = bitmap.Height;
            int width = bitmap.Width;
            // Width and height are the decoded size, so the result matches the file's pixels and
            // no resizing takes place.
            Bitmap scaledBitmap = Bitmap.CreateScaledBitmap(bitmap, width, height, true);return scaledBitmap;
        }
        /// <summary>
        /// This function is used to crop the bitmap .
        /// </summary>
        /// <param name="imageSavedPath"></param>
        /// <returns></returns>
        public static Bitmap cropBitmap1(string imageSavedPath)
        {
            BitmapFactory.Options options = new BitmapFactory.Options();
            options.InSampleSize = 1;
            options.InJustDecodeBounds = false;
            var src = BitmapFactory.DecodeFile(new Java.IO.File(imageSavedPath).AbsolutePath,options);
            int height = src.Height;
            // The output is half the source width, so drawing the source at the origin keeps only
            // its left half.
            var output = Bitmap.CreateBitmap(src.Width / 2, height, Bitmap.Config.Argb8888);

            var paint = new Paint();
            paint.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.Clear));
            Canvas canvas = new Canvas(output);
            canvas.DrawBitmap(src, 0f, 0f, null);
            // Clear mode makes every pixel it covers transparent, from x 7 to 800 and from y 7 to
            // the bottom. This leaves a 7-pixel strip along the top and left edges, plus any area
            // right of x 800.
            canvas.DrawRect(7f, 7f, 800f, height, paint);

            return output;
        }
        
        /// <summary>
        /// This function is used to get the scaled bitmap. .
        /// </summary>
        public static Bitmap getScaleBitmap(string imageSavedPath)
        {
            BitmapFactory.Options options = new BitmapFactory.Options();
            options.InSampleSize = 1; // if we set InSampleSize=1 then there will be no scaling done
            options.InJustDecodeBounds = false;
            var src = BitmapFactory.DecodeFile(new Java.IO.File(imageSavedPath).AbsolutePath, options);
            var output = Bitmap.CreateBitmap(src.Width, src.Height, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(output);

            var paint = new Paint();
            // The rect covers the left half of the source, and with a zero corner radius the
            // rounded rectangle is a plain rectangle.
            var rect = new Rect(0, 0, src.Width / 2, src.Height);
            var rectf = new RectF(rect);
            float roundPx = 0;

            paint.AntiAlias = true;
            // Filling with zero alpha makes the whole output transparent before the mask is
            // painted.
            canvas.DrawARGB(0, 0, 0, 0);
            canvas.DrawRoundRect(rectf, roundPx, roundPx, paint);

            paint.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.SrcIn));
            // SrcIn keeps source pixels only where the mask was painted. The result is the image's
            // left half and a transparent right half, at the full source size.
            canvas.DrawBitmap(src, rect, rect, paint);
            return output;
        }
    }
}
