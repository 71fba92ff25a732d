/*
 * Shows a full-screen message for a section with nothing to display, set up entirely through
 * intent extras. OnCreate copies the extras into fields, optionally unlocks rotation, inflates the
 * SharedEmptyState layout, paints the root background through SetBackgroundImage, and then styles
 * the title and message with one foreground color. The fields and the root layout must be filled
 * before SetBackgroundImage runs, because it reads both. Leaving with back plays a slide-out
 * transition.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Orientation = Android.Content.Res.Orientation;
using Android.Graphics.Drawables;

namespace fenlaRix.droid {
    [Activity(ScreenOrientation = ScreenOrientation.SensorPortrait, Theme = "@style/Fenlarix.ThemeDefault")]
    public class SharedEmptyStateActivity : Activity {
        /// <summary>
        /// These key strings match the ones SharedWebViewActivity reads for its title, color,
        /// background and rotation extras, so one set of extras can drive either screen.
        /// </summary>
        public const string IntentExtraTitle = "Title";
        public const string IntentExtraForegroundColor = "ForegroundColorString";
        public const string IntentExtraBackgroundImagePath = "BackgroundImagePath";
        public const string IntentExtraBackgroundImageAssetPath = "BackgroundImageAssetPath";
        public const string IntentExtraBackgroundImageResourceId = "BackgroundImageResource";
        public const string IntentExtraBackgroundColorFallback = "BackgroundColorFallbackString";
        /// <summary>
        /// The key is "URL", the same string SharedWebViewActivity uses for its page address, so a
        /// value stored under that key is shown here as the message text.
        /// </summary>
        public const string IntentExtraEmptyMessage = "URL";
        public const string IntentExtraAllowOrientationFullsensor = "AllowFullSensor";

        private bool _allowOrientationFullSensor;
        private string _titleToDisplay;
        private string _emptyMessage;
        private string _foregroundColor;
        private string _backgroundImagePath;
        private string _backgroundImageAssetPath;
        private int _backgroundImageResourceId;
        private string _backgroundColorFallback;
        private RelativeLayout _relativeLayoutRoot;
        private TextView _textViewEmptyMessage;
        private TextView _textViewTitle;
        private ImageButton _imageButtonExport;

        /// <summary>
        /// Called when [create].
        /// </summary>
        /// <param name="bundle">The bundle.</param>
        protected override void OnCreate(Bundle bundle) {
            base.OnCreate(bundle);
            /***
             * Read data in
             */

            _titleToDisplay = Intent.GetStringExtra(IntentExtraTitle);
            _emptyMessage = Intent.GetStringExtra(IntentExtraEmptyMessage);
            _foregroundColor = Intent.GetStringExtra(IntentExtraForegroundColor);
            _backgroundImagePath = Intent.GetStringExtra(IntentExtraBackgroundImagePath);
            _backgroundImageAssetPath = Intent.GetStringExtra(IntentExtraBackgroundImageAssetPath);
            // int.MinValue marks a missing resource id, and SetBackgroundImage tests against it
            // rather than against zero.
            _backgroundImageResourceId = Intent.GetIntExtra(IntentExtraBackgroundImageResourceId, int.MinValue);
            _backgroundColorFallback = Intent.GetStringExtra(IntentExtraBackgroundColorFallback);
            _allowOrientationFullSensor = Intent.GetBooleanExtra(IntentExtraAllowOrientationFullsensor, false);

            /***
             * Set the orientation
             */
            var orientation = Resources.Configuration.Orientation;

            // The orientation was read before any rotation change, so the landscape test below
            // uses the configuration the activity was created in.
            if (_allowOrientationFullSensor)
                RequestedOrientation = Android.Content.PM.ScreenOrientation.FullSensor;

            /***
             * Set the content view
             */
            SetContentView(Resource.Layout.SharedEmptyState);

            /***
             * Get all the required views
             */
            _relativeLayoutRoot = FindViewById<RelativeLayout>(Resource.Id.RelativeLayoutRoot);
            _textViewEmptyMessage = FindViewById<TextView>(Resource.Id.TextViewEmptyMessage);

            /**
             * Set the background
             */
            SetBackgroundImage();

            // A missing or empty color extra falls back to the current conference theme's T2
            // color, which styles both the title and the message.
            var foregroundColor = string.IsNullOrEmpty(_foregroundColor) ? EventColors.CreateColor(fenlarix.shared.AppThemeProperties.CurrentConference.Color.T2) : EventColors.CreateColor(_foregroundColor);
            // The title and export button are looked up only outside landscape; in landscape
            // _textViewTitle stays null and nothing below touches it.
            if (orientation != Orientation.Landscape) {
                _textViewTitle = FindViewById<TextView>(Resource.Id.TextViewTitle);
                _imageButtonExport = FindViewById<ImageButton>(Resource.Id.ImageButtonExport);

                // A non-null title, even an empty one, is styled and stays visible; only a null
                // title is blanked and then set to Gone so it takes no space.
                if (_titleToDisplay != null) {
                    FontUtil.StyleAsActivityTitle(foregroundColor, _textViewTitle);
                    _textViewTitle.Text = _titleToDisplay;
                } else
                    _textViewTitle.Text = "";

                //Hide title bar if necessary
                if (_titleToDisplay == null)
                    _textViewTitle.Visibility = ViewStates.Gone;

            }

            FontUtil.StyleAsInlineSubTitleMedium(foregroundColor, _textViewEmptyMessage);
            _textViewEmptyMessage.Text = _emptyMessage;
        }

        /// <summary>
        /// Tries one background source in a fixed priority: file path, then asset path, then
        /// resource id. Only the first source that is present is attempted, and if it fails to
        /// load, the later sources are skipped. For example, a file path to a missing file plus an
        /// asset path gives the fallback color, not the asset.
        /// </summary>
        private void SetBackgroundImage() {
            bool backgroundSet = false;

            if (!string.IsNullOrEmpty(_backgroundImagePath)) {
                using (var image = ImageUtil.LoadBackgroundBitmapDrawable(this, _backgroundImagePath)) {
                    if (image != null) {
                        _relativeLayoutRoot.Background = image;
                        backgroundSet = true;
                    }
                }
            } else if (!string.IsNullOrEmpty(_backgroundImageAssetPath)) {
                using (var image = ImageUtil.LoadAssetBackgroundBitmapDrawable(this, Assets, _backgroundImageAssetPath)) {
                    if (image != null) {
                        _relativeLayoutRoot.Background = image;
                        backgroundSet = true;
                    }
                }
            } else if (_backgroundImageResourceId != int.MinValue) {
                using (var image = ImageUtil.LoadBackgroundBitmapDrawable(this, Resources, _backgroundImageResourceId)) {
                    if (image != null) {
                        _relativeLayoutRoot.Background = image;
                        backgroundSet = true;
                    }
                }
            }

            // Reached when no source was given or the chosen one returned null; an empty fallback
            // extra uses the theme's C2 color.
            if (!backgroundSet) {
                var defaultBackgroundColor = string.IsNullOrEmpty(_backgroundColorFallback) ? EventColors.CreateColor(fenlarix.shared.AppThemeProperties.CurrentConference.Color.C2) : EventColors.CreateColor(_backgroundColorFallback);
                _relativeLayoutRoot.SetBackgroundColor(defaultBackgroundColor);
            }
        }

        public override void OnBackPressed() {
            base.OnBackPressed();
            // Called after base.OnBackPressed has finished the activity, so this slide pair
            // replaces the default exit animation.
            OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_out_right);
        }
    }
}
