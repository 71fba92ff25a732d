using System;
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace fenlaRix.droid
{
	/// <summary>
	/// Static helpers that decode images at a reduced sample size, crop them to a width/height
	/// ratio, scale them and recompress them; methods return null on null or invalid input rather
	/// than throwing.
	/// </summary>
	public static class ImageUtil
	{
		#region Scaling helper methods

		/// <summary>
		/// Returns the largest power of two such that dividing both source dimensions by it still
		/// leaves each one at or above the target. Example: a 4000x3000 source with a 500x400
		/// target gives halves of 2000 and 1500; the loop goes 1 to 2 to 4 and stops at 4 because
		/// 2000/4 = 500 is not greater than 500. The decode is then 1000x750, which still covers
		/// the target. If either dimension already fits, the result is 1, so the image is never
		/// upscaled.
		/// </summary>
		private static int CalculateInSampleSize (int widthPx, int heightPx, int targetWidthPx, int targetHeightPx)
		{
			// source: https://developer.android.com/training/displaying-bitmaps/load-bitmap.html#read-bitmap

			float inSampleSize = 1;

			// Entering requires only one dimension to be too large, but the loop below needs both
			// halves to exceed their targets, so a wide but short image can still end at 1.
			if (heightPx > targetHeightPx || widthPx > targetWidthPx)
			{

				// Float division keeps odd sizes exact, so 1001 px halves to 500.5 rather than
				// 500.
				float halfHeight = (float)heightPx / 2;
				float halfWidth = (float)widthPx / 2;

				// Calculate the largest inSampleSize value that is a power of 2 and keeps both
				// height and width larger than the requested height and width.
				while ((halfHeight / inSampleSize) > targetHeightPx
					&& (halfWidth / inSampleSize) > targetWidthPx)
				{
					inSampleSize *= 2;
				}
			}

			// The loop only ever multiplies by 2 starting from 1, so the float holds an exact
			// power of two and this cast never rounds.
			return (int)inSampleSize;
		}

		private static int CalculateInSampleSize (BitmapFactory.Options options, int targetWidthPx, int targetHeightPx)
		{
			return ImageUtil.CalculateInSampleSize(options.OutWidth, options.OutHeight, targetWidthPx, targetHeightPx);
		}

		private async static Task<BitmapFactory.Options> GetBitmapOptionsAsync (string imageLocalPath)
		{
			BitmapFactory.Options result = new BitmapFactory.Options();

			// With InJustDecodeBounds set, the decode allocates no pixels and returns no bitmap.
			// It only fills OutWidth and OutHeight, which the sample-size step reads.
			result.InJustDecodeBounds = true;

			// The returned bitmap is deliberately discarded; only the side effect on the options
			// matters.
			await BitmapFactory.DecodeFileAsync(imageLocalPath, result);

			return result;
		}

		private async static Task<BitmapFactory.Options> GetBitmapOptionsAsync (Android.Content.Res.Resources androidResources, int imageResourceId)
		{
			// A resource id of 0 is never a valid Android resource, so it is treated like a
			// missing argument.
			if (androidResources == null || imageResourceId == 0)
			{
				return null;
			}

			// get the dimensions of the bitmap
			BitmapFactory.Options result = new BitmapFactory.Options();

			// This is a bounds-only decode, as in the file overload, so only the dimensions are
			// read.
			result.InJustDecodeBounds = true;

			await BitmapFactory.DecodeResourceAsync(androidResources, imageResourceId, result);

			return result;
		}

		/// <summary>
		/// Scales an image which is stored in internal or external storage asynchronously.
		/// </summary>
		/// <param name="context">Android context parameter.</param>
		/// <param name="imageLocalPath">The path to the image.</param>
		/// <param name="reqWidthDp">Request width in DP.</param>
		/// <param name="reqHeightDp">Request height in DP.</param>
		/// <returns>A scaled bitmap, the caller shuold call Bitmap.Dispose() to extract all bitmap resource on low memory devices (unless full recycling is supported).</returns>
		private async static Task<Bitmap> LoadBitmapScaledDownDpAsync (Context context, string imageLocalPath, int reqWidthDp, int reqHeightDp)
		{

			if (context == null)
			{
				return null;
			}

			// The targets are converted to pixels here because the bitmap's OutWidth and OutHeight
			// are in pixels; comparing dp values against them would pick the wrong sample size on
			// dense screens.
			int reqHeightPx = context.ConvertDpToPx(reqHeightDp);
			int reqWidthPx = context.ConvertDpToPx(reqWidthDp);

			// The same options object is reused for the real decode. InSampleSize is set on it and
			// InJustDecodeBounds is cleared before the second decode; if the flag were left set,
			// that decode would return no bitmap.
			BitmapFactory.Options bitmapFactoryOptions = await ImageUtil.GetBitmapOptionsAsync(imageLocalPath);

			// calculate a sample size-like scalar to use relative to the Bitmap dimensions in pixels
			bitmapFactoryOptions.InSampleSize = ImageUtil.CalculateInSampleSize(bitmapFactoryOptions, reqWidthPx, reqHeightPx);

			// decode bitmap with inSampleSize set
			bitmapFactoryOptions.InJustDecodeBounds = false;

			// The result is only scaled down by a power of two, so it is at least the requested
			// size, not exactly that size.
			return await BitmapFactory.DecodeFileAsync(imageLocalPath, bitmapFactoryOptions);
		}

		private async static Task<Bitmap> LoadBitmapScaledDownDpAsync (Context context, Resources androidResources, int imageResourceId, int reqWidthDp, int reqHeightDp)
		{
			if (context == null || androidResources == null || imageResourceId == 0)
			{
				return null;
			}

			int reqHeightPx = context.ConvertDpToPx(reqHeightDp);
			int reqWidthPx = context.ConvertDpToPx(reqWidthDp);

			BitmapFactory.Options bitmapFactoryOptions = await ImageUtil.GetBitmapOptionsAsync(androidResources, imageResourceId);

			// calculate a sample size-like scalar to use relative to the Bitmap dimensions in pixels
			bitmapFactoryOptions.InSampleSize = ImageUtil.CalculateInSampleSize(bitmapFactoryOptions, reqWidthPx, reqHeightPx);

			// decode bitmap with inSampleSize set
			bitmapFactoryOptions.InJustDecodeBounds = false;

			return await BitmapFactory.DecodeResourceAsync(androidResources, imageResourceId, bitmapFactoryOptions);
		}

		/// <summary>
		/// Scales an image which is stored in internal or external storage.
		/// </summary>
		/// <returns>A scaled bitmap, the caller shuold call Bitmap.Dispose() to extract all bitmap resource on low memory devices (unless full recycling is supported).</returns>
		/// <param name="context">Android context parameter.</param>
		/// <param name="imageLocalPath">The path to the image.</param>
		/// <param name="widthDp">Request width in DP.</param>
		/// <param name="heightDp">Request height in DP.</param>
		public async static Task<Bitmap> LoadBitmapScaledDpAsync (Context context, string imageLocalPath, int widthDp, int heightDp)
		{
			if (context == null)
			{
				return null;
			}

			if (string.IsNullOrEmpty(imageLocalPath))
			{
				return null;
			}

			// Checking that the file exists up front makes a missing file return null before any
			// decoding is attempted.
			if (!File.Exists(imageLocalPath))
			{
				// file not found
				return null;
			}

			return await LoadBitmapScaledDownDpAsync(context, imageLocalPath, widthDp, heightDp);
		}

		/// <summary>
		/// Scales an image which is stored in drawable folder.
		/// </summary>
		/// <returns>A scaled bitmap, the caller shuold call Bitmap.Dispose() to extract all bitmap resource on low memory devices (unless full recycling is supported).</returns>
		/// <param name="context">Android context parameter.</param>
		/// <param name="androidResources">activityOrFragment.Resources member variable.</param>
		/// <param name="imageResourceId">The id of the image within the drawable folder (i.e. Resource.Drawable.xxx).</param>
		/// <param name="widthDp">Request width in DP.</param>
		/// <param name="heightDp">Request height in DP.</param>
		public async static Task<Bitmap> LoadBitmapScaledDpAsync (Context context, Resources androidResources, int imageResourceId, int widthDp, int heightDp)
		{
			if (context == null || androidResources == null || imageResourceId == 0)
			{
				return null;
			}

			return await LoadBitmapScaledDownDpAsync(context, androidResources, imageResourceId, widthDp, heightDp);
		}

		/// <summary>
		/// Scales an image which is stored in internal or external storage asynchronously.
		/// The image is scaled for displaying in the whole screen as a background image.
		/// </summary>
		/// <returns>A scaled bitmap drawable, the caller shuold call BitmapDrawable.Bitmap.Dispose() 
		/// to extract all bitmap resource on low memory devices (unless full recycling is supported).</returns>
		/// <param name="context">Android context parameter.</param>
		/// <param name="imageLocalPath">The path to the image.</param>
		public async static Task<BitmapDrawable> LoadBackgroundBitmapDrawableScaledAsync (Context context, string imageLocalPath)
		{
			if (context == null)
			{
				return null;
			}

			// Index 0 is the display width and index 1 the display height, both in dp.
			int[] displayDimensionsInDp = context.DisplayDimensionsInDp();

			return new BitmapDrawable(await LoadBitmapScaledDpAsync(context, imageLocalPath, displayDimensionsInDp[0], displayDimensionsInDp[1]));
		}

		public async static Task<BitmapDrawable> LoadBackgroundBitmapDrawableScaledAsync (Context context, Resources androidResources, int imageResourceId)
		{
			if (context == null || androidResources == null || imageResourceId == 0)
			{
				return null;
			}

			int[] displayDimensionsInDp = context.DisplayDimensionsInDp();

			return new BitmapDrawable(await LoadBitmapScaledDpAsync(context, androidResources, imageResourceId, displayDimensionsInDp[0], displayDimensionsInDp[1]));
		}

		/// <summary>
		/// This is the synchronous counterpart of GetBitmapOptionsAsync and follows the same
		/// bounds-only decode rule.
		/// </summary>
		private static BitmapFactory.Options GetBitmapOptions (string imageLocalPath)
		{
			BitmapFactory.Options result = new BitmapFactory.Options();

			result.InJustDecodeBounds = true;

			BitmapFactory.DecodeFile(imageLocalPath, result);

			return result;
		}

		private static BitmapFactory.Options GetBitmapOptions (Android.Content.Res.Resources androidResources, int imageResourceId)
		{
			if (androidResources == null || imageResourceId == 0)
			{
				return null;
			}

			// get the dimensions of the bitmap
			BitmapFactory.Options result = new BitmapFactory.Options();

			result.InJustDecodeBounds = true;

			BitmapFactory.DecodeResource(androidResources, imageResourceId, result);

			return result;
		}

		private static Bitmap LoadBitmapScaledDownDp (Context context, string imageLocalPath, int reqWidthDp, int reqHeightDp)
		{
			if (context == null)
			{
				return null;
			}

			int reqHeightPx = context.ConvertDpToPx(reqHeightDp);
			int reqWidthPx = context.ConvertDpToPx(reqWidthDp);

			// As in the async version, the options are measured first, then InSampleSize is set
			// and the bounds flag is cleared before the real decode reuses them.
			BitmapFactory.Options bitmapFactoryOptions = GetBitmapOptions(imageLocalPath);

			// calculate a sample size-like scalar to use relative to the Bitmap dimensions in pixels
			bitmapFactoryOptions.InSampleSize = CalculateInSampleSize(bitmapFactoryOptions, reqWidthPx, reqHeightPx);

			// decode bitmap with inSampleSize set
			bitmapFactoryOptions.InJustDecodeBounds = false;

			return BitmapFactory.DecodeFile(imageLocalPath, bitmapFactoryOptions);
		}

		private static Bitmap LoadBitmapScaledDownDp (Context context, Resources androidResources, int imageResourceId, int reqWidthDp, int reqHeightDp)
		{
			if (context == null || androidResources == null || imageResourceId == 0)
			{
				return null;
			}

			int reqHeightPx = context.ConvertDpToPx(reqHeightDp);
			int reqWidthPx = context.ConvertDpToPx(reqWidthDp);

			BitmapFactory.Options bitmapFactoryOptions = GetBitmapOptions(androidResources, imageResourceId);

			// calculate a sample size-like scalar to use relative to the Bitmap dimensions in pixels
			bitmapFactoryOptions.InSampleSize = CalculateInSampleSize(bitmapFactoryOptions, reqWidthPx, reqHeightPx);

			// decode bitmap with inSampleSize set
			bitmapFactoryOptions.InJustDecodeBounds = false;

			return BitmapFactory.DecodeResource(androidResources, imageResourceId, bitmapFactoryOptions);
		}

		public static BitmapDrawable LoadAssetBackgroundBitmapDrawable (Context context, AssetManager assetManager, string filePath)
		{
			if (context == null || assetManager == null)
			{
				return null;
			}

			int[] displayDimensionsInDp = context.DisplayDimensionsInDp();

			// No null check is done before cropping, because CropRatioHeightMax logs a null bitmap
			// and returns null, and the check below catches it.
			Bitmap bitmap = AssetUtil.LoadBitmap(assetManager, filePath);

			// Only the ratio of the display dimensions is used, so passing dp values against a
			// pixel bitmap is fine here. Left and Bottom alignment keep the bottom-left part of
			// the image.
			bitmap = CropRatioHeightMax(bitmap,
				displayDimensionsInDp[0],
				displayDimensionsInDp[1],
				HorizontalAlignment.Left,
				VerticalAlignment.Bottom);

			// This is null when loading failed or when the crop threw and was reported.
			if (bitmap == null)
			{
				return null;
			}

			return new BitmapDrawable(bitmap);
		}

		/// <summary>
		/// Scales an image which is stored in internal or external storage.
		/// </summary>
		/// <returns>A scaled bitmap, the caller shuold call Bitmap.Dispose() to extract all bitmap resource on low memory devices (unless full recycling is supported).</returns>
		/// <param name="context">Android context parameter.</param>
		/// <param name="imageLocalPath">The path to the image.</param>
		/// <param name="widthDp">Request width in DP.</param>
		/// <param name="heightDp">Request height in DP.</param>
		public static Bitmap LoadBitmapScaledDp (Context context, string imageLocalPath, int widthDp, int heightDp)
		{
			if (context == null)
			{
				return null;
			}

			if (string.IsNullOrEmpty(imageLocalPath))
			{
				return null;
			}

			if (!File.Exists(imageLocalPath))
			{
				// file not found
				return null;
			}

			return LoadBitmapScaledDownDp(context, imageLocalPath, widthDp, heightDp);
		}

		/// <summary>
		/// Scales an image which is stored in drawable folder.
		/// </summary>
		/// <returns>A scaled bitmap, the caller shuold call Bitmap.Dispose() to extract all bitmap resource on low memory devices (unless full recycling is supported).</returns>
		/// <param name="context">Android context parameter.</param>
		/// <param name="androidResources">activityOrFragment.Resources member variable.</param>
		/// <param name="imageResourceId">The id of the image within the drawable folder (i.e. Resource.Drawable.xxx).</param>
		/// <param name="widthDp">Request width in DP.</param>
		/// <param name="heightDp">Request height in DP.</param>
		public static Bitmap LoadBitmapScaledDp (Context context, Resources androidResources, int imageResourceId, int widthDp, int heightDp)
		{
			if (context == null || androidResources == null || imageResourceId == 0)
			{
				return null;
			}

			return LoadBitmapScaledDownDp(context, androidResources, imageResourceId, widthDp, heightDp);
		}

		/// <summary>
		/// Scales an image which is stored in internal or external storage.
		/// The image is scaled for displaying in the whole screen as a background image.
		/// </summary>
		/// <returns>A scaled bitmap drawable, the caller shuold call BitmapDrawable.Bitmap.Dispose() to extract all bitmap resource on low memory devices (unless full recycling is supported).</returns>
		/// <param name="context">Android context parameter.</param>
		/// <param name="imageLocalPath">The path to the image.</param>
		public static BitmapDrawable LoadBackgroundBitmapDrawable (Context context, string imageLocalPath)
		{
			if (context == null)
			{
				return null;
			}

			int[] displayDimensionsInDp = context.DisplayDimensionsInDp();

			// The bitmap is first sampled down to roughly screen size and then cropped to the
			// screen ratio, so the crop works on the smaller decoded image.
			Bitmap bitmap = LoadBitmapScaledDp(context, imageLocalPath, displayDimensionsInDp[0], displayDimensionsInDp[1]);

			bitmap = CropRatioHeightMax(bitmap,
				displayDimensionsInDp[0],
				displayDimensionsInDp[1],
				HorizontalAlignment.Left,
				VerticalAlignment.Bottom);

			if (bitmap == null)
			{
				return null;
			}

			return new BitmapDrawable(bitmap);
		}

		public static BitmapDrawable LoadBackgroundBitmapDrawable (Context context, Resources androidResources, int imageResourceId)
		{
			if (context == null || androidResources == null || imageResourceId == 0)
			{
				return null;
			}

			int[] displayDimensionsInDp = context.DisplayDimensionsInDp();

			// The flow matches the file overload: load scaled, crop to the display ratio, then
			// null-check.
			Bitmap bitmap = LoadBitmapScaledDp(context, androidResources, imageResourceId, displayDimensionsInDp[0], displayDimensionsInDp[1]);

			bitmap = CropRatioHeightMax(bitmap,
				displayDimensionsInDp[0],
				displayDimensionsInDp[1],
				HorizontalAlignment.Left,
				VerticalAlignment.Bottom);

			if (bitmap == null)
			{
				return null;
			}

			return new BitmapDrawable(bitmap);
		}

		#endregion

		#region Cropping helper methods

		public enum HorizontalAlignment
		{
			Left,
			Center,
			Right
		}

		public enum VerticalAlignment
		{
			Top,
			Middle,
			Bottom
		}

		/// <summary>
		/// Crops the bitmap to keep the specified width/height ratio.
		/// </summary>
		/// <returns>The cropped bitmap.</returns>
		/// <param name="bitmap">Bitmap.</param>
		/// <param name="aspectWidth">Aspect width.</param>
		/// <param name="aspectHeight">Aspect height.</param>
		/// <param name="hAlign">Horizontal alignment.</param>
		/// <param name="vAlign">Vertical alignment.</param>
		private static Bitmap CropRatioHeightMax (Bitmap bitmap,
			int aspectWidth, int aspectHeight,
			HorizontalAlignment hAlign = HorizontalAlignment.Center,
			VerticalAlignment vAlign = VerticalAlignment.Middle)
		{

			if (bitmap == null)
			{
				LogUtil.Error("ImageUtil", "ImageUtil.CropRatioHeightMax: bitmap is null!");
				return null;
			}

			// A zero or negative value would make the ratio zero, infinite or negative below.
			if (aspectWidth <= 0 || aspectHeight <= 0)
			{
				LogUtil.Error("ImageUtil", "ImageUtil.CropRatioHeightMax: aspectWidth or aspectHeight is negative or 0!");
				return null;
			}

			// Example: 360x640 gives 0.5625 width per height.
			float aspectRatioWidthPerHeight = ((float)aspectWidth) / ((float)aspectHeight);

			// Truncating toward zero keeps the computed region inside the bitmap. Example: a
			// 1000x750 bitmap at 0.5625 gives a targetWidth of 421, which is at most 1000, so the
			// width is cropped. Left alignment gives offset 0, Center gives 289, and Right gives
			// 579.
			int targetWidth = (int)(((float)bitmap.Height) * aspectRatioWidthPerHeight);
			int targetHeight = bitmap.Height;

			int offsetX = 0;
			int offsetY = 0;

			// When the full height would need more width than the bitmap has, this branch is
			// skipped and the width is kept instead.
			if (targetWidth <= bitmap.Width)
			{
				// doesn't fit on the width, so width must be cropped, height stays fixed

				// crop horizontally
				switch (hAlign)
				{
					case HorizontalAlignment.Center:
						offsetX = (bitmap.Width - targetWidth) / 2;
						break;
					case HorizontalAlignment.Right:
						offsetX = bitmap.Width - targetWidth;
						break;
				}

			}
			else
			{
				// width fits the target width, so height must be cropped
				targetWidth = bitmap.Width;
				// Example: a 400x1000 bitmap at 0.5625 needs a width of 562, which is more than
				// 400. So the width stays 400, the height becomes 711, and Bottom alignment gives
				// an offsetY of 289.
				targetHeight = (int)(((float)bitmap.Width) * (1f / aspectRatioWidthPerHeight));

				// crop vertically
				switch (vAlign)
				{
					case VerticalAlignment.Middle:
						offsetY = (bitmap.Height - targetHeight) / 2;
						break;
					case VerticalAlignment.Bottom:
						offsetY = (bitmap.Height - targetHeight);
						break;
				}

			}

			Bitmap cropped = null;

			try
			{
				// The offsets plus the target sizes never exceed the bitmap here, because each
				// target is at most the matching source dimension.
				cropped = Bitmap.CreateBitmap(bitmap, offsetX, offsetY, targetWidth, targetHeight);
			}
			catch (Exception exception)
			{
				// The same debug string is sent with the tracked error so that a failed crop can
				// be reproduced from its inputs.
				var debugData = $"CropRatioFixedHeight( bitmap={bitmap}" +
					$"aspectWidth={aspectWidth}, " +
					$"aspectHeight={aspectHeight}, " +
					$"hAlign={hAlign}, " +
					$"vAlign={vAlign}); " +
					$"bitmap.Width={bitmap.Width}, bitmap.Height={bitmap.Height}, targetWidth ={targetWidth}, targetHeight ={targetHeight}, " +
					$"offsetX={offsetX}, offsetY={offsetY}, cropped={cropped}[cropped==null=${cropped == null}].";

				var errorAttributes = new System.Collections.Generic.Dictionary<string, string> {
					{"CatchAllErrorsDebugInfo", debugData },
					{ "Severity Level", "Error" }
				};

				Microsoft.AppCenter.Crashes.Crashes.TrackError(exception, errorAttributes);
			}

			return cropped;
		}

		/// <summary>
		/// if the Bitmap is too large we need to Crop it to fit our need
		/// </summary>
		/// <param name="context">Context.</param>
		/// <param name="bitmap">Original Bitmap.</param>
		/// <param name="hAlign">horizontal alignment (left|center|right).</param>
		/// <param name="vAlign">vertical alignment (top|middle|bottom).</param>
		/// <param name="widthDp">Width dp.</param>
		/// <param name="heightDp">Height dp.</param>
		private static Bitmap CropBitmapDp (Context context, Bitmap bitmap, int widthDp, int heightDp, HorizontalAlignment hAlign = HorizontalAlignment.Center, VerticalAlignment vAlign = VerticalAlignment.Middle)
		{
			int widthPx = context.ConvertDpToPx(widthDp);
			int heightPx = context.ConvertDpToPx(heightDp);

			int y = 0;
			int x = 0;

			// Crop horizontally
			switch (hAlign)
			{
				case HorizontalAlignment.Center:
					// The extra -1 shifts the start one pixel toward the origin. Example: a width
					// of 1080 inside 1200 gives x = 59 rather than 60.
					x = ((bitmap.Width - widthPx - 1) / 2);
					break;
				case HorizontalAlignment.Right:
					x = bitmap.Width - widthPx - 1;
					break;
				case HorizontalAlignment.Left:
					break;
			}

			// When the bitmap is narrower than the target, the negative offset becomes 0 rather
			// than starting outside the image.
			x = (x > 0) ? x : 0; // crop!

			// Crop vertically
			switch (vAlign)
			{
				case VerticalAlignment.Middle:
					y = ((bitmap.Height - heightPx - 1) / 2);
					break;
				case VerticalAlignment.Bottom:
					y = (bitmap.Height - heightPx - 1);
					break;
				case VerticalAlignment.Top:
					break;
			}

			y = (y > 0) ? y : 0; // crop!

			return Bitmap.CreateBitmap(bitmap, x, y, widthPx, heightPx);
		}

		#endregion

		#region Scaling with no constraints helper methods

		/// <summary>
		/// This scales to exactly the given size without keeping the aspect ratio, using filtering.
		/// It returns null for a null bitmap or non-positive sizes.
		/// </summary>
		public static Bitmap ScaleBitmap (Bitmap bitmap, int targetWidth, int targetHeight)
		{
			if (bitmap == null)
			{
				LogUtil.Error("ImageUtil", "ImageUtil.ScaleBitmap: bitmap is null!");
				return null;
			}

			if (targetWidth <= 0 || targetHeight <= 0)
			{
				LogUtil.Error("ImageUtil", "ImageUtil.ScaleBitmap: aspectWidth or aspectHeight is negative or 0!");
				return null;
			}

			return Bitmap.CreateScaledBitmap(bitmap, targetWidth, targetHeight, true);
		}

		#endregion

		/// <summary>
		/// This encodes the bitmap in memory, optionally overwrites destFilePath with the encoded
		/// bytes, and returns a new mutable bitmap decoded from those bytes, so the result shows
		/// the compression loss. It returns null on a null input, on failed compression, or on any
		/// exception; exceptions are reported and logged.
		/// </summary>
		public async static Task<Bitmap> CompressBitmapAsync (Bitmap bitmap, Bitmap.CompressFormat format, int quality, string destFilePath = null)
		{
			if (bitmap == null)
			{
				LogUtil.Error("ImageUtil", "ImageUtil.CompressBitmap: bitmap is null!");
				return null;
			}

			try
			{
				using (var outStream = new MemoryStream())
				{
					// Quality is passed straight to the encoder.
					var compressed = await bitmap.CompressAsync(format, quality, outStream);

					if (!compressed)
					{
						LogUtil.Error("ImageUtil", "ImageUtil.CompressBitmap: bitmap compression not successfull.");
						return null;
					}

					byte[] data = outStream.ToArray();

					// The file is written only when it already exists. A path to a file that does
					// not exist yet is silently skipped. FileMode.Create truncates the existing
					// content before writing.
					if (!string.IsNullOrWhiteSpace(destFilePath) && new FileInfo(destFilePath).Exists)
					{
						// write to local repository
						using (var fileStream = new FileStream(destFilePath, FileMode.Create, FileAccess.Write))
						{
							await fileStream.WriteAsync(data, 0, data.Length);
						}
					}

					// InMutable makes the decoded bitmap editable by later drawing code.
					BitmapFactory.Options options = new BitmapFactory.Options();
					options.InMutable = true;

					// This is a fresh bitmap; the input bitmap is left unchanged and is still
					// owned by the caller.
					return BitmapFactory.DecodeByteArray(data, 0, data.Length, options);

				}
			}
			catch (Exception exception)
			{
				var debugData = $"CompressBitmapAsync( bitmap={bitmap}" +
					$"format={format}, " +
					$"quality={quality}); " +
					$"bitmap.Width={bitmap.Width}, " +
					$"bitmap.Height={bitmap.Height}.";

				var errorAttributes = new System.Collections.Generic.Dictionary<string, string> {
					{"CatchAllErrorsDebugInfo", debugData },
					{ "Severity Level", "Error" }
				};

				Microsoft.AppCenter.Crashes.Crashes.TrackError(exception, errorAttributes);

				LogUtil.Error("ImageUtil", "ImageUtil.CompressBitmap:", exception);

				return null;
			}
		}

		/// <summary>
		/// This is the synchronous twin of CompressBitmapAsync and follows the same rules for
		/// writing the file, the mutable result and null on failure.
		/// </summary>
		public static Bitmap CompressBitmap (Bitmap bitmap, Bitmap.CompressFormat format, int quality, string destFilePath = null)
		{
			if (bitmap == null)
			{
				LogUtil.Error("ImageUtil", "ImageUtil.CompressBitmap: bitmap is null!");
				return null;
			}

			Bitmap result = null;

			try
			{
				using (var outStream = new MemoryStream())
				{
					var compressed = bitmap.Compress(format, quality, outStream);

					if (!compressed)
					{
						LogUtil.Error("ImageUtil", "ImageUtil.CompressBitmap: bitmap compression not successfull.");
						return null;
					}

					byte[] data = outStream.ToArray();

					if (!string.IsNullOrWhiteSpace(destFilePath) && new FileInfo(destFilePath).Exists)
					{
						// write to local repository
						using (var fileStream = new FileStream(destFilePath, FileMode.Create, FileAccess.Write))
						{
							fileStream.Write(data, 0, data.Length);
						}
					}

					BitmapFactory.Options options = new BitmapFactory.Options();
					options.InMutable = true;

					result = BitmapFactory.DecodeByteArray(data, 0, data.Length, options);

				}
			}
			catch (Exception exception)
			{
				var debugData = $"CompressBitmap( bitmap={bitmap}" +
					$"format={format}, " +
					$"quality={quality});" +
					$"bitmap.Width={bitmap.Width}, " +
					$"bitmap.Height={bitmap.Height}.";

				var errorAttributes = new System.Collections.Generic.Dictionary<string, string> {
					{"CatchAllErrorsDebugInfo", debugData },
					{ "Severity Level", "Error" }
				};

				Microsoft.AppCenter.Crashes.Crashes.TrackError(exception, errorAttributes);

				LogUtil.Error("ImageUtil", "ImageUtil.CompressBitmap:", exception);

				return null;
			}

			return result;
		}

		/// <summary>
		/// The picture is forced to 256x256 regardless of its aspect ratio and then written as JPEG
		/// at quality 75. A null or failed step passes null through, because both helpers return
		/// null for a null input.
		/// </summary>
		public async static Task<Bitmap> ScaleAndCompressProfilePictureAsync (Bitmap bitmap, string destFilePath = null)
		{
			bitmap = ScaleBitmap(bitmap, 256, 256);

			bitmap = await CompressBitmapAsync(bitmap, Bitmap.CompressFormat.Jpeg, 75, destFilePath);

			return bitmap;
		}
	}
}
