/*
 * Shows a loading screen while event data and images are updated, then opens the event menu.
 * OnCreate reads the event and the user as JSON from the EventAndUserInfo intent extra, styles the
 * screen with the event colours and background, and calls StartDataDownload. That method fetches
 * updates and applies image updates through UpdateManager on the shared database connection,
 * feeding progress and status text back to the views. StartEventMenu then reloads the event and
 * passes it, with the unchanged user, to EventMenuActivity in the same two-string form before
 * closing this screen.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using fenlaRix.droid.data;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.Entities;
using Newtonsoft.Json;

namespace fenlaRix.droid
{
    [Activity(ScreenOrientation = ScreenOrientation.SensorPortrait, Theme = "@style/Fenlarix.ThemeDefault")]
    public class UpdateActivity : Activity
    {
        private EventView _eventView;
        private AppUserView _appUserView;

        private LinearLayout _linearLayoutRoot;
        private ImageView _imageViewCustomerLogo;
        private LinearLayout _linerLayoutTextBackground;
        private TextView _textViewUpdateStatus;
        private ProgressBar _progressBar;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ActivityUpdate);

            var eventAndUserInfo = Intent.GetStringArrayExtra("EventAndUserInfo");
            // The extra holds the event JSON at index 0 and the user JSON at index 1. Without the
            // extra, both fields stay null.
            if (eventAndUserInfo != null && eventAndUserInfo.Any())
            {
                _eventView = JsonConvert.DeserializeObject<EventView>(eventAndUserInfo[0]);
                _appUserView = JsonConvert.DeserializeObject<AppUserView>(eventAndUserInfo[1]);
            }
            _linearLayoutRoot = FindViewById<LinearLayout>(Resource.Id.RootLayout);
            _imageViewCustomerLogo = FindViewById<ImageView>(Resource.Id.ImageViewCustomerLogo);
            _linerLayoutTextBackground = FindViewById<LinearLayout>(Resource.Id.LinerLayoutTextBackground);
            _textViewUpdateStatus = FindViewById<TextView>(Resource.Id.TextViewUpdateStatus);
            _progressBar = FindViewById<ProgressBar>(Resource.Id.ProgressBar);

            SetBackgroundImage();
            _imageViewCustomerLogo.Visibility = ViewStates.Invisible;

            _linerLayoutTextBackground.SetBackgroundColor(EventColors.C1AsColor);
            _textViewUpdateStatus.SetTypeface(FontUtil.TypefaceSubTitle(this), TypefaceStyle.Normal);
            _textViewUpdateStatus.SetTextColor(EventColors.T1AsColor);
            _textViewUpdateStatus.TextSize = 15.0f;
            _textViewUpdateStatus.Text = StringConfig.update_loading;

            _progressBar.Visibility = ViewStates.Visible;
            // Only a layered progress drawable can be recoloured. Each layer is looked up by its
            // standard id and may be missing, hence the null-conditional calls.
            if (_progressBar.ProgressDrawable is LayerDrawable)
            {
                LayerDrawable progressLayer = (LayerDrawable)_progressBar.ProgressDrawable;
                Drawable shape0 = progressLayer.FindDrawableByLayerId(Android.Resource.Id.Background);
                shape0?.SetColorFilter(EventColors.C1AsColor, PorterDuff.Mode.SrcIn);

                Drawable shape1 = progressLayer.FindDrawableByLayerId(Android.Resource.Id.Progress);
                shape1?.SetColorFilter(EventColors.T1AsColor, PorterDuff.Mode.SrcIn);
            }

            StartDataDownload();
        }

	    private void SetBackgroundImage()
	    {
	        // The image path depends on _eventView. When no background image loads, the root falls
	        // back to the C2 colour.
	        using (var backgroundImage = ImageUtil.LoadBackgroundBitmapDrawable(this, AndroidStorage.ImagePathBackground(this, _eventView)))
	        {
	            if (backgroundImage != null)
                {
                    _linearLayoutRoot.Background = backgroundImage;
	            }
                else
	            {
	                _linearLayoutRoot.SetBackgroundColor(EventColors.C2AsColor);
	            }
	        }
	    }

	    /// <summary>
	    /// This is async void, so no caller can catch its errors. Any failure is written to the
	    /// console and shown in the status text, and the screen stays here without opening the menu.
	    /// </summary>
	    public async void StartDataDownload()
        {
            try
            {

                SQLiteConnectionDB sqLiteConnection = SQLiteConnectionDB.CreateInstance();
                _progressBar.Progress = 0;

                // Progress<float> captures the UI thread's synchronization context when it is
                // constructed here, so ProgressChanged, and with it the progress bar update, runs
                // on the UI thread.
                var progressReporter = new System.Progress<float>();
                progressReporter.ProgressChanged += (object s, float args) => OnProgressUpdate(args);

                var updateManager = new UpdateManager(sqLiteConnection.conn);
                // Updates are fetched before image updates are applied. The menu starts only after
                // both awaits finish without throwing.
                await updateManager.GetUpdates(_eventView);
                await updateManager.ApplyImageUpdates(_eventView, progressReporter, OnStatusUpdate, new AndroidRessourceManager(this));         
                StartEventMenu();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                _progressBar.Visibility = ViewStates.Invisible;
                _textViewUpdateStatus.Text = e.Message;
            }
        }

        private void OnStatusUpdate(string newStatus)
        {
            _textViewUpdateStatus.Text = newStatus;
        }

        private void OnProgressUpdate(float arg)
        {
            // arg is a fraction: 0.375 sets the bar to 37, and 1 or more pins it at 100 and shows
            // the finish text.
            if (arg >= 1)
            {
                _progressBar.Progress = 100;
                _textViewUpdateStatus.Text = StringConfig.update_finish;
            }
            else
            {
                _progressBar.Progress = (int)(100 * arg);
            }
        }

        private async void StartEventMenu()
        {
            var eventManager = new EventManager(SQLiteConnectionDB.CreateInstance().conn);
            // The event is reloaded from the database so the menu gets the updated data. If no
            // event comes back, this screen stays open.
            EventView newView = await eventManager.GetEvent(_eventView.id.ToString(), new AndroidRessourceManager(this), false);
            if (newView != null)
            {
                Intent newIntent = new Intent(this, typeof(EventMenuActivity));               
                // ClearTop makes Android finish any activities above an existing EventMenuActivity
                // in the task before that activity is shown.
                newIntent.AddFlags(ActivityFlags.ClearTop);
                var json = JsonConvert.SerializeObject(newView);
                var jsonUser = JsonConvert.SerializeObject(_appUserView);
                string[] messageInfo = { json, jsonUser };
                newIntent.PutExtra("EventAndUserInfo", messageInfo);
                this.StartActivity(newIntent);
                OverridePendingTransition(Resource.Animation.CurrentActivityForwardIn, Resource.Animation.CurrentActivityForwardOut);
                // Finishing removes the loading screen, so pressing back in the menu does not
                // return to it.
                Finish();
            }
        }

        public override void OnBackPressed()
        {
            // Default handling finishes the activity, and the forward transition animation is then
            // applied to that exit.
            base.OnBackPressed();
            OverridePendingTransition(Resource.Animation.CurrentActivityForwardIn, Resource.Animation.CurrentActivityForwardOut);
        }
    }
}
