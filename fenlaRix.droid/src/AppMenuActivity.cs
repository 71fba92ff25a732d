/*
 * Shows a menu screen whose tappable entries open the login or user profile screen, two bundled
 * web pages, a feedback form and a website. OnCreate reads the app user from the intent extras,
 * falling back to the offline app user when that extra is missing or unreadable. It then themes
 * every entry with the conference colours and attaches the click handlers. Each handler dims its
 * entry, schedules FinishClickAnimation to restore it, and starts another activity with a slide
 * transition. All the web pages go through SharedWebViewActivity with nearly the same set of theme
 * extras, and the event list JSON is only carried through to the profile screen.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.Entities;
using Newtonsoft.Json;

namespace fenlaRix.droid
{
    [Activity(
        ScreenOrientation = ScreenOrientation.Portrait,
        Theme = "@style/Fenlarix.ThemeDefault")]
    public class AppMenuActivity : Activity
    {
        /// <summary>
        /// Raw JSON from the "List&lt;EventView&gt;JSON" extra, kept as a string and forwarded
        /// unchanged to UserProfileActivity; it is null when the caller supplied no such extra.
        /// </summary>
        private string _downloadedEventListJson;
        /// <summary>
        /// Null only when both the intent extra and the offline load produce nothing; in that case
        /// the profile entry does nothing when tapped.
        /// </summary>
        private AppUserView _appUserView;

        private TextView _textViewProfile;
        private TextView _textViewImpressum;
        private TextView _textViewFeedback;
        private TextView _textViewDataSecurity;
        private TextView _textViewPoweredBy;
        private TextView _textViewWebsite;

        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Read parameters
            string appUserViewJson = Intent.GetStringExtra("AppUserViewJSON");
            // A missing or empty extra yields null without calling the deserializer, which sends
            // control into the offline fallback below.
            this._appUserView = !string.IsNullOrEmpty(appUserViewJson) ? JsonConvert.DeserializeObject<AppUserView>(appUserViewJson) : null;
            if (this._appUserView == null)
            {
                LogUtil.Error(this, "JSON data for app user view not readable in intent!");
                // Because OnCreate is async void, if this load does not complete synchronously,
                // Android regains control here and the layout below is set up only after the
                // offline user arrives.
                this._appUserView = await LoadDataUtil.LoadOfflineAppUser(this, "AppMenuActivity");
            }
            this._downloadedEventListJson = Intent.GetStringExtra("List<EventView>JSON");

            // Init view
            SetContentView(Resource.Layout.AppMenuLayout);
            this.SetBackgroundImage();
            
            // Colour T2 of the current conference is the single text colour for every entry on
            // this screen.
            Android.Graphics.Color titleColor = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T2);

            this._textViewProfile = this.FindViewById<TextView>(Resource.Id.TextView1);
            this._textViewImpressum = this.FindViewById<TextView>(Resource.Id.TextView2);
            this._textViewFeedback = this.FindViewById<TextView>(Resource.Id.TextView3);
            this._textViewDataSecurity = this.FindViewById<TextView>(Resource.Id.TextView4);
            this._textViewPoweredBy = this.FindViewById<TextView>(Resource.Id.TextViewPoweredBy);
            this._textViewWebsite = this.FindViewById<TextView>(Resource.Id.TextViewWebsite);

            this._textViewProfile.SetTypeface(FontUtil.TypefaceSubTitle(this), TypefaceStyle.Bold);
            this._textViewImpressum.SetTypeface(FontUtil.TypefaceSubTitle(this), TypefaceStyle.Bold);
            this._textViewFeedback.SetTypeface(FontUtil.TypefaceSubTitle(this), TypefaceStyle.Bold);
            this._textViewDataSecurity.SetTypeface(FontUtil.TypefaceSubTitle(this), TypefaceStyle.Bold);
            this._textViewPoweredBy.SetTypeface(FontUtil.TypefaceSubTitle(this), TypefaceStyle.Bold);
            this._textViewWebsite.SetTypeface(FontUtil.TypefaceSubTitle(this), TypefaceStyle.Normal);

            this._textViewProfile.SetTextColor(titleColor);
            this._textViewImpressum.SetTextColor(titleColor);
            this._textViewFeedback.SetTextColor(titleColor);
            this._textViewDataSecurity.SetTextColor(titleColor);
            this._textViewPoweredBy.SetTextColor(titleColor);
            this._textViewWebsite.SetTextColor(titleColor);

            this._textViewProfile.Text = StringConfig.eventlist_menu_button_profile;
            this._textViewImpressum.Text = StringConfig.eventlist_menu_button_impressum;
            this._textViewFeedback.Text = StringConfig.eventlist_menu_button_feedback;
            this._textViewDataSecurity.Text = StringConfig.eventlist_menu_button_data_security;
            this._textViewPoweredBy.Text = "powered by";
            this._textViewWebsite.Text = "vendor-site.example";

            // Gone removes the feedback entry from the layout so the remaining entries close up;
            // its handler is still attached below but cannot be tapped.
            if (!AppThemeProperties.CurrentConference.ShowEventlistFeedbackButton)
            {
                this._textViewFeedback.Visibility = ViewStates.Gone;
            }

            // Add button click handling
            this._textViewProfile.Click += this.ProfileClickHandler;
            this._textViewImpressum.Click += this.ImpressumClickHandler;
            this._textViewFeedback.Click += this.FeedbackClickHandler;
            this._textViewDataSecurity.Click += this.DataSecurityClickHandler;
            // The "powered by" label gets no handler and stays inert; only the website line under
            // it navigates.
            this._textViewWebsite.Click += this.WebsiteClickHandler;
        }

        private void ProfileClickHandler(object sender, EventArgs args)
        {
            // Dimming to 0.4 gives pressed feedback; FinishClickAnimation is not awaited, so the
            // navigation below starts at once and the alpha returns to 1.0 about 200 ms later.
            this._textViewProfile.Alpha = 0.4f;
            this.FinishClickAnimation(this._textViewProfile);

            // A user whose email equals the conference's default app user counts as not logged in
            // and is sent to LoginActivity; any other non-null user opens the profile. With a null
            // user neither branch runs.
            if (this._appUserView != null && this._appUserView.Email == AppThemeProperties.CurrentConference.DefaultAppUser.Email)
            {
                Intent myIntent = new Intent(this, typeof(LoginActivity));
                this.StartActivity(myIntent);
                this.OverridePendingTransition(Resource.Animation.anim_slide_in, Resource.Animation.anim_slide_out);
            }
            else if (this._appUserView != null)
            {
                Intent myIntent = new Intent(this, typeof(UserProfileActivity));
                // Uses the same extra key that UserProfileActivity reads in its OnCreate, so the
                // downloaded event list reaches it unchanged.
                myIntent.PutExtra("List<EventView>JSON", this._downloadedEventListJson);
                this.StartActivity(myIntent);
                this.OverridePendingTransition(Resource.Animation.anim_slide_in, Resource.Animation.anim_slide_out);
            }
        }

        private void ImpressumClickHandler(object sender, EventArgs args)
        {
            this._textViewImpressum.Alpha = 0.4f;
            this.FinishClickAnimation(this._textViewImpressum);

            Intent myIntent = new Intent(this, typeof(SharedWebViewActivity));
            // Concatenating the asset base URL, the default asset folder and the conference file
            // name points the web view at a page bundled in the app's assets, not a remote page.
            string impressumUrlSrc = WebViewUtil.LoadAssetBaseUrl + AssetUtil.DefaultAssetFolder + AppThemeProperties.CurrentConference.ImpressumFileName;
            myIntent.PutExtra("Title", StringConfig.eventlist_menu_button_impressum);
            myIntent.PutExtra("ForegroundColorString", AppThemeProperties.CurrentConference.Color.T2);
            myIntent.PutExtra("URL", impressumUrlSrc);
            myIntent.PutExtra("BackgroundImageAssetPath", AppThemeProperties.CurrentConference.Color.BackgroundImageFilename);
            myIntent.PutExtra("BackgroundColorFallbackString", AppThemeProperties.CurrentConference.Color.C2);
            // These extra keys must match what SharedWebViewActivity reads; FinishOnNoInternet is
            // true for every page opened from this menu.
            myIntent.PutExtra("FinishOnNoInternet", true);
            this.StartActivity(myIntent);
            this.OverridePendingTransition(Resource.Animation.anim_slide_in, Resource.Animation.anim_slide_out);
        }

        private void DataSecurityClickHandler(object sender, EventArgs args)
        {
            this._textViewDataSecurity.Alpha = 0.4f;
            this.FinishClickAnimation(this._textViewDataSecurity);

            Intent myIntent = new Intent(this, typeof(SharedWebViewActivity));
            string dataSecurityUrlSrc = WebViewUtil.LoadAssetBaseUrl + AssetUtil.DefaultAssetFolder + AppThemeProperties.CurrentConference.DataSecurityFileName;
            myIntent.PutExtra("Title", StringConfig.eventlist_menu_button_data_security);
            myIntent.PutExtra("ForegroundColorString", AppThemeProperties.CurrentConference.Color.T2);
            myIntent.PutExtra("URL", dataSecurityUrlSrc);
            myIntent.PutExtra("BackgroundImageAssetPath", AppThemeProperties.CurrentConference.Color.BackgroundImageFilename);
            myIntent.PutExtra("BackgroundColorFallbackString", AppThemeProperties.CurrentConference.Color.C2);
            myIntent.PutExtra("FinishOnNoInternet", true);
            this.StartActivity(myIntent);
            this.OverridePendingTransition(Resource.Animation.anim_slide_in, Resource.Animation.anim_slide_out);
        }

        private void FeedbackClickHandler(object sender, EventArgs args)
        {
            this._textViewFeedback.Alpha = 0.4f;
            this.FinishClickAnimation(this._textViewFeedback);

            Intent myIntent = new Intent(this, typeof(SharedWebViewActivity));
            // Unlike the legal pages, the feedback form is a fixed remote address rather than an
            // asset.
            string feedbackUrl = "https://feedback-form.example/to/survey";
            myIntent.PutExtra("Title", StringConfig.eventlist_menu_button_feedback);
            myIntent.PutExtra("ForegroundColorString", AppThemeProperties.CurrentConference.Color.T2);
            myIntent.PutExtra("URL", feedbackUrl);
            myIntent.PutExtra("BackgroundImageAssetPath", AppThemeProperties.CurrentConference.Color.BackgroundImageFilename);
            myIntent.PutExtra("BackgroundColorFallbackString", AppThemeProperties.CurrentConference.Color.C2);
            myIntent.PutExtra("FinishOnNoInternet", true);
            this.StartActivity(myIntent);
            this.OverridePendingTransition(Resource.Animation.anim_slide_in, Resource.Animation.anim_slide_out);
        }

        private void WebsiteClickHandler(object sender, EventArgs args)
        {
            this._textViewWebsite.Alpha = 0.4f;
            this.FinishClickAnimation(this._textViewWebsite);

            Intent myIntent = new Intent(this, typeof(SharedWebViewActivity));
            string websiteAppUserSrc = "http://www.vendor-site.example/";
            myIntent.PutExtra("ForegroundColorString", AppThemeProperties.CurrentConference.Color.T2);
            myIntent.PutExtra("URL", websiteAppUserSrc);
            // This page carries no Title extra but adds ExportURL with the same value as URL.
            myIntent.PutExtra("ExportURL", websiteAppUserSrc);
            myIntent.PutExtra("BackgroundImageAssetPath", AppThemeProperties.CurrentConference.Color.BackgroundImageFilename);
            myIntent.PutExtra("BackgroundColorFallbackString", AppThemeProperties.CurrentConference.Color.C2);
            myIntent.PutExtra("FinishOnNoInternet", true);
            this.StartActivity(myIntent);
            this.OverridePendingTransition(Resource.Animation.anim_slide_in, Resource.Animation.anim_slide_out);
        }

        /// <summary>
        /// Async void and fire-and-forget, so callers cannot await it. A null view returns
        /// immediately; otherwise, after the delay (200 ms by default) the alpha reset is posted
        /// through RunOnUiThread, because the continuation is not assumed to run on the UI thread
        /// and view properties must change there.
        /// </summary>
        private async void FinishClickAnimation(View view, int milliseconds = 200)
        {
            if (view == null)
            {
                return;
            }
            await Task.Delay(milliseconds);
            this.RunOnUiThread(() =>
            {
                // click effect:
                view.Alpha = 1.0f;
            });
        }

        private void SetBackgroundImage()
        {
            // Set background image tinted with the theme color, or a plain color if not available...
            LinearLayout main_view = this.FindViewById<LinearLayout>(Resource.Id.mainView);
            // The loader may return null: with a bitmap, the view gets it tinted with conference
            // colour C2 via SrcAtop; otherwise it falls back to the plain colour C3.
            using (Android.Graphics.Drawables.BitmapDrawable localBitmap = ImageUtil.LoadBackgroundBitmapDrawable(this, this.Resources, Resource.Drawable.misavo2_schimmer))
            {
                if (localBitmap != null)
                {
                    main_view.Background = localBitmap;
                    main_view.Background.SetColorFilter(EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.C2), PorterDuff.Mode.SrcAtop);
                }
                else
                {
                    main_view.SetBackgroundColor(EventColors.C3AsColor);
                }
            }
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();

            // Called after base.OnBackPressed so the override applies to the finishing transition:
            // the reverse slide plays while the revealed screen holds still.
            this.OverridePendingTransition(Resource.Animation.anim_slide_in_reverse, Resource.Animation.anim_hold);
        }
    }
}
