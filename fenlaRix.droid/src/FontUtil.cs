using System;
using fenlarix.shared;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace fenlaRix.droid
{
    /// <summary>
    /// Static helper that styles TextViews from the current conference's font settings; every size
    /// read here comes from AppThemeProperties.CurrentConference, which must be set before any
    /// method is called.
    /// </summary>
    public static class FontUtil
    {
        /// <summary>
        /// Cached once per process and never reset, so switching to a conference with a different
        /// font family keeps the first loaded typeface.
        /// </summary>
        private static Typeface _typefaceTitle;
        private static Typeface _typefaceSubTitle;

        /// <summary>
        /// Gets, if null creates, the TypeFace for the title from the conference settings.
        /// </summary>
        /// <param name="context">Current context, must be specified.</param>
        /// <returns>TypeFace for the title.</returns>
        public static Typeface TypefaceTitle(Context context)
        {
            // Only a null cache triggers a load; a load that failed stays null, so the asset is
            // tried again on each call.
            if (_typefaceTitle == null)
            {
                try
                {
                    // Builds a path like "fonts/" + family + ".ttf"; a missing asset throws a Java
                    // exception, which is swallowed and leaves the typeface null.
                    _typefaceTitle = Typeface.CreateFromAsset(context.Assets, "fonts/" + AppThemeProperties.CurrentConference.Font.TitleFontFamily + ".ttf");
                }
                catch (Java.Lang.Exception)
                {
                }
            }

            // May return null when the asset could not be loaded; SetTypeface with null falls back
            // to the platform default typeface.
            return _typefaceTitle;
        }

        /// <summary>
        /// Gets, if null creates, the TypeFace for the subtitle from the conference settings.
        /// </summary>
        /// <param name="context">Current context, must be specified.</param>
        /// <returns>TypeFace for the subtitle.</returns>
        public static Typeface TypefaceSubTitle(Context context)
        {
            // Same lazy, retry-on-null caching as the title typeface, held in a separate field.
            if (_typefaceSubTitle == null)
            {
                try
                {
                    // The subtitle family name maps to "fonts/<family>.ttf" in the app assets; any
                    // load failure is swallowed.
                    _typefaceSubTitle = Typeface.CreateFromAsset(context.Assets, "fonts/" + AppThemeProperties.CurrentConference.Font.SubTitleFontFamily + ".ttf");
                }
                catch (Java.Lang.Exception)
                {
                }
            }

            return _typefaceSubTitle;
        }

        /// <summary>
        /// Converts the font size in sp (scale-independent pixels) into the device specific font size in pixels.
        /// </summary>
        /// <param name="context">Current context, must be specified.</param>
        /// <param name="fontSizeSp">Font size in sp (scale-independent pixels), e.g. from conference settings.</param>
        /// <returns>Device specific font size in px (pixels).</returns>
        public static float ConvertSpToPx(Context context, float fontSizeSp)
        {
            // ScaledDensity includes the user's font scale, so 16 sp at density 2.0 with scale 1.0
            // gives 32 px, and 40 px at scale 1.25.
            return fontSizeSp * context.Resources.DisplayMetrics.ScaledDensity;
        }

        /// <summary>
        /// The appropriate font size for the activity title from the conference settings in sp format (scale-independent pixels).
        /// </summary>
        public static float FontSizeTitleSp
        {
            // Value in sp, read on every access, so it follows the current conference rather than
            // a cached value.
            get { return AppThemeProperties.CurrentConference.Font.TitleFontSize_android; }
        }

        /// <summary>
        /// The appropriate font size for the activity title in scaled pixels.
        /// </summary>
        /// <param name="context">Current context, must be specified.</param>
        public static float FontSizeTitlePx(Context context)
        {
            return ConvertSpToPx(context, FontSizeTitleSp);
        }

        /// <summary>
        /// The appropriate font size for the activity subtitle from the conference settings in sp format (scale-independent pixels).
        /// </summary>
        public static float FontSizeSubTitleSp
        {
            get { return AppThemeProperties.CurrentConference.Font.SubTitleFontSize_android; }
        }

        /// <summary>
        /// The appropriate font size for the activity subtitle in scaled pixels.
        /// </summary>
        /// <param name="context">Current context, must be specified.</param>
        public static float FontSizeSubTitlePx(Context context)
        {
            return ConvertSpToPx(context, FontSizeSubTitleSp);
        }

        /// <summary>
        /// Style a title label according to the conference settings with the specified color, typeface, alignment and font size.
        /// </summary>
        /// <param name="viewTextColor">Color of the whole text, Color.Transparent to use color from conference settings. </param>
        /// <param name="typefaceStyle">Typeface Style for searchText.</param>
        /// <param name="gravityFlags">Gravity for text alignment on the TextView.</param>
        /// <param name="fontSizeSp">Font size in sp, set to -1 in fontSize to use size from conference settings.</param>
        /// <param name="viewsToStyle">TextViews which will be formatted.</param>
        public static void StyleCustomTitleText(Color viewTextColor, TypefaceStyle typefaceStyle, GravityFlags gravityFlags, int fontSizeSp, params TextView[] viewsToStyle)
        {
            // An empty params array styles nothing; a null element throws on the first member
            // access.
            foreach (var view in viewsToStyle)
            {
                // The typeface comes from the shared title cache, so every styled view shares one
                // Typeface instance.
                view.SetTypeface(TypefaceTitle(view.Context), typefaceStyle);
                view.Gravity = gravityFlags;

                // Any negative size, not just -1, keeps the view's existing text size; zero is
                // applied as a size of 0 sp.
                if (fontSizeSp >= 0)
                {
                    view.SetTextSize(ComplexUnitType.Sp, fontSizeSp);
                }

                // Color.Transparent is the sentinel for "leave the current color", so fully
                // transparent text cannot be set through this method.
                if (viewTextColor != Color.Transparent)
                {
                    view.SetTextColor(viewTextColor);
                }
            }
        }

        /// <summary>
        /// Style a subtitle label according to the conference settings with the specified color, typeface, alignment and font size.
        /// </summary>
        /// <param name="viewTextColor">Color of the whole text, Color.Transparent to use color from conference settings.</param>
        /// <param name="typefaceStyle">Typeface Style for searchText.</param>
        /// <param name="gravityFlags">Gravity for text alignment on the TextView.</param>
        /// <param name="fontSizeSp">Font size in sp, set to -1 in fontSize to use size from conference settings.</param>
        /// <param name="viewsToStyle">TextViews which will be formatted.</param>
        public static void StyleCustomSubTitleText(Color viewTextColor, TypefaceStyle typefaceStyle, GravityFlags gravityFlags, int fontSizeSp, params TextView[] viewsToStyle)
        {
            foreach (var view in viewsToStyle)
            {
                // Same as the title variant but with the subtitle typeface.
                view.SetTypeface(TypefaceSubTitle(view.Context), typefaceStyle);
                view.Gravity = gravityFlags;

                // Negative sizes leave the text size unchanged.
                if (fontSizeSp >= 0)
                {
                    view.SetTextSize(ComplexUnitType.Sp, fontSizeSp);
                }

                // Transparent means keep the existing color.
                if (viewTextColor != Color.Transparent)
                {
                    view.SetTextColor(viewTextColor);
                }
            }
        }

        /// <summary>
        /// Style specified views according to the conference settings to be used as activity title,
        /// meaning common font style and size with appropriate gravity and an optional way to specify another text color.
        /// </summary>
        /// <param name="viewTextColor">Color of the whole text, Color.Transparent to use color from conference settings. </param>
        /// <param name="viewsToStyle">TextViews which will be formatted if the activity does not support a standard action bar.</param>
        public static void StyleAsActivityTitle(Color viewTextColor, params TextView[] viewsToStyle)
        {
            foreach (var view in viewsToStyle)
            {
                // The typeface style passed here is applied on top of the loaded font; with a null
                // typeface it applies to the default font.
                view.SetTypeface(TypefaceTitle(view.Context), TypefaceStyle.Italic);
                // Uses the title size in sp directly, unlike the inline styles below that derive
                // from the subtitle size.
                view.SetTextSize(ComplexUnitType.Sp, AppThemeProperties.CurrentConference.Font.TitleFontSize_android);
                // End rather than Right so the title aligns to the trailing side in right-to-left
                // layouts too.
                view.Gravity = GravityFlags.End | GravityFlags.CenterVertical;

                if (viewTextColor != Color.Transparent)
                {
                    view.SetTextColor(viewTextColor);
                }
            }
        }

        /// <summary>
        /// Style specified views according to the conference settings to be used as inline title large,
        /// meaning common font style and size with appropriate gravity and an optional way to specify another text color.
        /// </summary>
        /// <param name="viewTextColor">Color of the whole text, Color.Transparent to use color from conference settings. </param>
        /// <param name="viewsToStyle">TextViews which will be formatted if the activity does not support a standard action bar.</param>
        public static void StyleAsInlineTitleLarge(Color viewTextColor, params TextView[] viewsToStyle)
        {
            foreach (var view in viewsToStyle)
            {
                view.SetTypeface(TypefaceTitle(view.Context), TypefaceStyle.Italic);
                // Large inline title is the subtitle size plus 4 sp, e.g. 14 sp becomes 18 sp.
                view.SetTextSize(ComplexUnitType.Sp, AppThemeProperties.CurrentConference.Font.SubTitleFontSize_android + 4);
                // Start rather than Left so alignment follows the layout direction.
                view.Gravity = GravityFlags.Start | GravityFlags.CenterVertical;

                if (viewTextColor != Color.Transparent)
                {
                    view.SetTextColor(viewTextColor);
                }
            }
        }

        /// <summary>
        /// Style specified views according to the conference settings to be used as inline title medium,
        /// meaning common font style and size with appropriate gravity and an optional way to specify another text color.
        /// </summary>
        /// <param name="viewTextColor">Color of the whole text, Color.Transparent to use color from conference settings. </param>
        /// <param name="viewsToStyle">TextViews which will be formatted if the activity does not support a standard action bar.</param>
        public static void StyleAsInlineTitleMedium(Color viewTextColor, params TextView[] viewsToStyle)
        {
            foreach (var view in viewsToStyle)
            {
                view.SetTypeface(TypefaceTitle(view.Context), TypefaceStyle.Italic);
                // Medium inline title is subtitle size plus 2 sp, e.g. 14 sp becomes 16 sp.
                view.SetTextSize(ComplexUnitType.Sp, AppThemeProperties.CurrentConference.Font.SubTitleFontSize_android + 2);
                view.Gravity = GravityFlags.Start | GravityFlags.CenterVertical;

                if (viewTextColor != Color.Transparent)
                {
                    view.SetTextColor(viewTextColor);
                }
            }
        }

        /// <summary>
        /// Style specified views according to the conference settings to be used as inline subtitle medium,
        /// meaning common font style and size with appropriate gravity and an optional way to specify another text color.
        /// </summary>
        /// <param name="viewTextColor">Color of the whole text, Color.Transparent to use color from conference settings.</param>
        /// <param name="viewsToStyle">TextViews which will be formatted if the activity does not support a standard action bar.</param>
        public static void StyleAsInlineSubTitleMedium(Color viewTextColor, params TextView[] viewsToStyle)
        {
            foreach (var view in viewsToStyle)
            {
                // Gravity is not set here, so the view keeps its layout gravity.
                view.SetTypeface(TypefaceSubTitle(view.Context), TypefaceStyle.Normal);
                // Subtitle size plus 2 sp, matching the medium inline title.
                view.SetTextSize(ComplexUnitType.Sp, AppThemeProperties.CurrentConference.Font.SubTitleFontSize_android + 2);

                if (viewTextColor != Color.Transparent)
                {
                    view.SetTextColor(viewTextColor);
                }
            }
        }

        /// <summary>
        /// Style specified views according to the conference settings to be used as input text medium,
        /// meaning common font style and size with appropriate gravity and an optional way to specify another text color.
        /// </summary>
        /// <param name="viewTextColor">Color of the whole text, Color.Transparent to use color from conference settings.</param>
        /// <param name="viewsToStyle">TextViews which will be formatted if the activity does not support a standard action bar.</param>
        public static void StyleAsInputTextMedium(Color viewTextColor, params EditText[] viewsToStyle)
        {
            foreach (var view in viewsToStyle)
            {
                view.SetTypeface(TypefaceSubTitle(view.Context), TypefaceStyle.Normal);
                // Subtitle size plus 2 sp so the input matches medium inline text.
                view.SetTextSize(ComplexUnitType.Sp, AppThemeProperties.CurrentConference.Font.SubTitleFontSize_android + 2);

                if (viewTextColor != Color.Transparent)
                {
                    view.SetTextColor(viewTextColor);
                    // The hint takes the same color as the text, so hint and entered text look
                    // alike when a color is given.
                    view.SetHintTextColor(viewTextColor);
                }
            }
        }

        /// <summary>
        /// Style specified views according to the conference settings to be used as disabled input text medium,
        /// meaning common font style and size with appropriate gravity and an optional way to specify another text color.
        /// </summary>
        /// <param name="viewTextColor">Color of the whole text, Color.Transparent to use color from conference settings.</param>
        /// <param name="viewsToStyle">TextViews which will be formatted if the activity does not support a standard action bar.</param>
        public static void StyleAsInputTextMediumDisabled(Color viewTextColor, params EditText[] viewsToStyle)
        {
            foreach (var view in viewsToStyle)
            {
                // Italic marks the disabled state; the hint color is left unchanged here.
                view.SetTypeface(TypefaceSubTitle(view.Context), TypefaceStyle.Italic);
                // Same size as the enabled input so switching state does not change layout.
                view.SetTextSize(ComplexUnitType.Sp, AppThemeProperties.CurrentConference.Font.SubTitleFontSize_android + 2);

                if (viewTextColor != Color.Transparent)
                {
                    view.SetTextColor(viewTextColor);
                }
            }
        }
        
        /// <summary>
        /// Style specified views according to the conference settings to be used as inline subtitle small,
        /// meaning common font style and size with appropriate gravity and an optional way to specify another text color.
        /// </summary>
        /// <param name="viewTextColor">Color of the whole text, Color.Transparent to use color from conference settings.</param>
        /// <param name="viewsToStyle">TextViews which will be formatted if the activity does not support a standard action bar.</param>
        public static void StyleAsInlineSubTitleSmall(Color viewTextColor, params TextView[] viewsToStyle)
        {
            foreach (var view in viewsToStyle)
            {
                view.SetTypeface(TypefaceSubTitle(view.Context), TypefaceStyle.Normal);
                // Small subtitle is subtitle size plus 1 sp, e.g. 14 sp becomes 15 sp.
                view.SetTextSize(ComplexUnitType.Sp, AppThemeProperties.CurrentConference.Font.SubTitleFontSize_android + 1);

                if (viewTextColor != Color.Transparent)
                {
                    view.SetTextColor(viewTextColor);
                }
            }
        }

        /// <summary>
        /// Style specified views according to the conference settings to be used as standard text,
        /// meaning common font style and size with appropriate gravity and an optional way to specify another text color.
        /// </summary>
        /// <param name="viewTextColor">Color of the whole text, Color.Transparent to use color from conference settings. </param>
        /// <param name="viewsToStyle">TextViews which will be formatted if the activity does not support a standard action bar.</param>
        public static void StyleAsStandardText(Color viewTextColor, params TextView[] viewsToStyle)
        {
            foreach (var view in viewsToStyle)
            {
                view.SetTypeface(TypefaceSubTitle(view.Context), TypefaceStyle.Normal);
                // Standard text uses the plain subtitle size with no offset.
                view.SetTextSize(ComplexUnitType.Sp, AppThemeProperties.CurrentConference.Font.SubTitleFontSize_android);

                if (viewTextColor != Color.Transparent)
                {
                    view.SetTextColor(viewTextColor);
                }
            }
        }

        /// <summary>
        /// Style a button label according to the conference settings (custom typeface, large font and center gravity)
        /// and an optional way to specify another text color.
        /// </summary>
        /// <param name="viewTextColor">Color of the whole text, Color.Transparent to use color from conference settings. </param>
        /// <param name="buttonsToStyle">Button views which will be formatted.</param>
        public static void StyleAsButtonText(Color viewTextColor, params Button[] buttonsToStyle)
        {
            foreach (var view in buttonsToStyle)
            {
                // Turns off the platform's default upper-casing of button labels so the text shows
                // as written.
                view.SetAllCaps(false);
                view.SetTypeface(TypefaceSubTitle(view.Context), TypefaceStyle.Normal);
                // Button text is subtitle size plus 4 sp, same as the large inline title.
                view.SetTextSize(ComplexUnitType.Sp, AppThemeProperties.CurrentConference.Font.SubTitleFontSize_android + 4);
                // Center places the label in the middle of the button both ways.
                view.Gravity = GravityFlags.Center;

                if (viewTextColor != Color.Transparent)
                {
                    view.SetTextColor(viewTextColor);
                }
            }
        }

        /// <summary>
        /// Style layout elements of a search view such as background, color and text field (search text) to fit to conference settings.
        /// </summary>
        /// <param name="searchView">The SearchView to be processed.</param>
        /// <param name="searchHint">The search hint which is displayed when search text is empty.</param>
        /// <param name="backgroundLayout">A linear or relative layout which serves as a search view header.</param>
        /// <param name="backgroundColor">The background color for the search view header layout</param>
        public static void StyleAsSearchLayout(SearchView searchView, string searchHint, View backgroundLayout, Color backgroundColor)
        {
            // A null SearchView is ignored without error.
            if (searchView == null)
            {
                return;
            }

            // The header background is only set for a non-transparent color and an existing
            // layout.
            if (backgroundColor != Color.Transparent && backgroundLayout != null)
            {
                backgroundLayout.SetBackgroundColor(backgroundColor);
            }

            // The expanded (non-iconified) search field is only forced when a hint is given, so
            // the hint is visible.
            if (!string.IsNullOrEmpty(searchHint))
            {
                searchView.SetQueryHint(searchHint);
                searchView.SetIconifiedByDefault(false);
            }

            // Finds the framework's internal query EditText by resource name; GetIdentifier
            // returns 0 if the name is not found, which makes the lookup return null.
            var searchId = searchView.Context.Resources.GetIdentifier("android:id/search_src_text", null, null);
            var searchTextView = (TextView)searchView.FindViewById(searchId);
            // Throws if the internal text view was not found, since the result is used without a
            // null check.
            searchTextView.SetTypeface(FontUtil.TypefaceSubTitle(searchView.Context), TypefaceStyle.Normal);
            searchTextView.SetTextColor(Color.Gray);

            // The framework's magnifier button is looked up the same way as the text field.
            var id = searchView.Context.Resources.GetIdentifier("android:id/search_button", null, null);
            var image = (ImageView)searchView.FindViewById(id);
            // Tints the search icon gray to match the query text color.
            image.SetColorFilter(Color.Gray);
        }

        /// <summary>
        /// Style text fields with appropriate typeface and color for event list sub title fields, and an optional way to specify another text color.
        /// </summary>
        /// <param name="viewTextColor">Color of the whole text, Color.Transparent to use color from conference settings.</param>
        /// <param name="viewsToStyle">TextViews which will be formatted if the activity does not support a standard action bar.</param>
        public static void StyleAsEventListSubTitleLarge(Color viewTextColor, params TextView[] viewsToStyle)
        {
            // The title size is truncated to int before adding, so 17.5 sp plus 6 gives 23 sp.
            StyleCustomSubTitleText(viewTextColor,
                TypefaceStyle.Bold,
                GravityFlags.Start | GravityFlags.Top,
                (int)FontSizeTitleSp + 6,
                viewsToStyle);
        }

        /// <summary>
        /// Style text fields with appropriate typeface and color for event list sub title fields, and an optional way to specify another text color.
        /// </summary>
        /// <param name="viewTextColor">Color of the whole text, Color.Transparent to use color from conference settings.</param>
        /// <param name="viewsToStyle">TextViews which will be formatted if the activity does not support a standard action bar.</param>
        public static void StyleAsEventListSubTitleMedium(Color viewTextColor, params TextView[] viewsToStyle)
        {
            StyleCustomSubTitleText(viewTextColor,
                TypefaceStyle.Normal,
                GravityFlags.Start | GravityFlags.Top,
                (int) FontSizeSubTitleSp + 2,
                viewsToStyle);
        }

        /// <summary>
        /// Style text fields with appropriate typeface and color for event list sub title fields, and an optional way to specify another text color.
        /// </summary>
        /// <param name="viewTextColor">Color of the whole text, Color.Transparent to use color from conference settings.</param>
        /// <param name="viewsToStyle">TextViews which will be formatted if the activity does not support a standard action bar.</param>
        public static void StyleAsEventDownloadSubTitleSmall(Color viewTextColor, params TextView[] viewsToStyle)
        {
            StyleCustomSubTitleText(viewTextColor,
                TypefaceStyle.Normal,
                GravityFlags.Start | GravityFlags.Top,
                (int)FontSizeSubTitleSp + 1,
                viewsToStyle);
        }

        /// <summary>
        /// Style text fields with appropriate typeface and color for event list title fields.
        /// </summary>
        /// <param name="viewTextColor">Color of the whole text, Color.Transparent to use color from conference settings.</param>
        /// <param name="viewsToStyle">TextViews which will be formatted if the activity does not support a standard action bar.</param>
        public static void StyleAsEventListTitleLarge(Color viewTextColor, params TextView[] viewsToStyle)
        {
            StyleCustomTitleText(viewTextColor,
                TypefaceStyle.Normal,
                GravityFlags.Start | GravityFlags.Top,
                (int)FontSizeTitleSp,
                viewsToStyle);
        }

        /// <summary>
        /// Style text fields with appropriate typeface and color for event list title fields.
        /// </summary>
        /// <param name="viewTextColor">Color of the whole text, Color.Transparent to use color from conference settings.</param>
        /// <param name="viewsToStyle">TextViews which will be formatted if the activity does not support a standard action bar.</param>
        public static void StyleAsEventDownloadTitleMedium(Color viewTextColor, params TextView[] viewsToStyle)
        {
            StyleCustomTitleText(viewTextColor,
                TypefaceStyle.Italic,
                GravityFlags.Start | GravityFlags.Top,
                (int)FontSizeSubTitleSp + 2,
                viewsToStyle);
        }

        /// <summary>
        /// Style text fields with appropriate typeface and color for event list title fields.
        /// </summary>
        /// <param name="viewTextColor">Color of the whole text, Color.Transparent to use color from conference settings.</param>
        /// <param name="viewsToStyle">TextViews which will be formatted if the activity does not support a standard action bar.</param>
        public static void StyleAsChatOverviewTitleMedium(Color viewTextColor, params TextView[] viewsToStyle)
        {
            StyleCustomTitleText(viewTextColor,
                TypefaceStyle.Bold,
                GravityFlags.Start | GravityFlags.Top,
                (int)FontSizeSubTitleSp + 2,
                viewsToStyle);
        }
    }
}
