/*
 * Shows an event's details and its salutation HTML while driving the event's initial data
 * download. OnCreate reads the event and user JSON from the intent and styles the views with the
 * event colors. It then fetches the salutation asynchronously and picks one of three states:
 * another event is downloading, this event's download is resumed on the shared progress reporter,
 * or a Wi‑Fi recommendation dialog offers a new download. Progress updates move the bar, and at 1
 * or more the next button appears and leads to EventMenuActivity with the same JSON pair. A
 * declined dialog or a failed download shows a start button that retries.
 */
using System;
using System.Linq;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Support.V7.App;
using fenlarix.shared;
using fenlarix.shared.Entities;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.CustomExceptions;
using fenlaRix.droid.data;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using Environment = Android.OS.Environment;
using Exception = System.Exception;
using File = Java.IO.File;
using Log = Android.Util.Log;
using Math = System.Math;
using Uri = Android.Net.Uri;
using View = Android.Views.View;
using Newtonsoft.Json;
using fenlarix.shared.DataAccessLayer;

namespace fenlaRix.droid
{
    [Activity(Theme = "@style/Fenlarix.ThemeDefault", ScreenOrientation = ScreenOrientation.SensorPortrait)]
    public class EventDownloadSalutationActivity : Activity
    {
        private AppUserView _appUserView;
        private EventView _eventView;
        /// <summary>
        /// Either created in StartEventDownload or taken from InitialDownloadManager when resuming;
        /// ProgressChangedHandler is attached in both cases and detached in OnBackPressed.
        /// </summary>
        private Progress<float> _progressReporter;

        /// <summary>
        /// The "UserInfo" preferences, where "DataDownloadFiinshStatus" is stored as the string
        /// "true" or "false".
        /// </summary>
        private ISharedPreferences _prefs;

        // UI Elements
        // LinearLayout
        private LinearLayout _linearLayoutEventBox;

        // TextView
        private TextView _textViewDownloadStatus;
        private TextView _textViewEventTitle;
        private TextView _textViewEventLocation;
        private TextView _textViewEventStartDate;
        private TextView _textViewEventEndDate;

        // WebView
        private WebView _webViewEventSalutation;

        // ProgressBar
        private ProgressBar _progressBarEventDownload;

        // Button
        private Button _buttonDownloadFinished;
        private Button _buttonStartDownload;

        /// <summary>
        /// Kept in a field so the dialog's button handlers can dismiss it.
        /// </summary>
        private AlertDialog _alertDialog; 

        protected override void OnCreate(Bundle bundle)
        {

            base.OnCreate(bundle);
            
            // Extract event and user info (passed by the intent starting this activity) and change from JSON into EventView and AppUserView
            string[] eventAndUserInfo = Intent.GetStringArrayExtra("EventAndUserInfo");

            // Index 0 holds the event JSON and index 1 the user JSON, the same order the next
            // button's click handler writes when it starts EventMenuActivity.
            if (eventAndUserInfo != null && eventAndUserInfo.Any())
            {
                _eventView = JsonConvert.DeserializeObject<EventView>(eventAndUserInfo[0]);
                _appUserView = JsonConvert.DeserializeObject<AppUserView>(eventAndUserInfo[1]);
            }
            else
            {
                // With no extras the user view stays null and the event view is empty, so the
                // screen shows blank details.
                _eventView = new EventView();
            }

            // Must run before any styling below, because SetBackgroundImage and every later color
            // call read the parsed T2, T3 and C2 colors.
            EventColors.ParseFrom(_eventView);

            SetContentView(Resource.Layout.activity_event_download_salutation);

            _linearLayoutEventBox = FindViewById<LinearLayout>(Resource.Id.linearLayoutEventBox);
            _textViewEventTitle = FindViewById<TextView>(Resource.Id.textViewEventTitle);
            _textViewEventLocation = FindViewById<TextView>(Resource.Id.textViewEventTimeLocation);
            _textViewEventStartDate = FindViewById<TextView>(Resource.Id.textViewEventStartDate);
            _textViewEventEndDate = FindViewById<TextView>(Resource.Id.textViewEventEndDate);
            _webViewEventSalutation = FindViewById<WebView>(Resource.Id.webViewEventSalutation);
            _progressBarEventDownload = FindViewById<ProgressBar>(Resource.Id.progressBarDownload);
            _textViewDownloadStatus = FindViewById<TextView>(Resource.Id.textViewDownloadStatus);
            _buttonStartDownload = FindViewById<Button>(Resource.Id.buttonStartDownload);
            _buttonDownloadFinished = FindViewById<Button>(Resource.Id.buttonDownloadFinished);

            // Needs SetContentView to have run first, since it looks up the root layout.
            SetBackgroundImage();

            // Transparent, so the background image or color set just above shows behind the
            // salutation text.
            _webViewEventSalutation.SetBackgroundColor(Color.Transparent);
            // We use a special font size for the salutation text.
            _webViewEventSalutation.Settings.DefaultFontSize = (int)FontUtil.FontSizeSubTitlePx(this);

            _prefs = Android.App.Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);

            // These views start hidden or at alpha 0, so the later two-second fades to alpha 1 are
            // visible.
            _buttonDownloadFinished.Visibility = ViewStates.Invisible;
            _buttonStartDownload.Alpha = 0f;
            _textViewDownloadStatus.Alpha = 0f;

            if (_eventView != null)
            {
                // Async void: it returns at its first await and the rest of the setup goes on, so
                // the salutation fills in later.
                DownloadSalutation();

                // set the progress bar colors
                LayerDrawable progressDrawable = _progressBarEventDownload.ProgressDrawable as LayerDrawable;

                if (progressDrawable != null)
                {
                    // Tints the standard background and progress layers of the bar's layer
                    // drawable; SrcIn keeps each layer's shape and replaces its color.
                    Drawable bgDrawable = progressDrawable.FindDrawableByLayerId(Android.Resource.Id.Background);
                    bgDrawable?.SetColorFilter(EventColors.T2AsColor, PorterDuff.Mode.SrcIn);

                    Drawable progressDrawableInner = progressDrawable.FindDrawableByLayerId(Android.Resource.Id.Progress);
                    progressDrawableInner?.SetColorFilter(EventColors.C2AsColor, PorterDuff.Mode.SrcIn);
                }

                // LinearLayout
                ShapeUtil.ApplyRectBorderBackground(2, EventColors.T3AsColor, EventColors.C3AsColor, _linearLayoutEventBox);

                FontUtil.StyleAsEventListTitleLarge(EventColors.T3AsColor, _textViewEventTitle);
                FontUtil.StyleAsEventDownloadTitleMedium(EventColors.T3AsColor, _textViewEventLocation, _textViewEventStartDate, _textViewEventEndDate);
                FontUtil.StyleAsEventDownloadSubTitleSmall(EventColors.T2AsColor, _textViewDownloadStatus);
                FontUtil.StyleAsButtonText(EventColors.C2AsColor, _buttonStartDownload, _buttonDownloadFinished);

                _buttonStartDownload.SetBackgroundColor(EventColors.T2AsColor);
                _buttonDownloadFinished.SetBackgroundColor(EventColors.T2AsColor);

                // Clearing the transformation method shows the button text exactly as set, without
                // the default all-caps transformation.
                _buttonDownloadFinished.TransformationMethod = null;
                _buttonStartDownload.TransformationMethod = null;

                _textViewEventTitle.Text = _eventView.Name;
                _textViewEventLocation.Text = _eventView.City;
                _textViewEventStartDate.Text = StringConfig.event_download_start_date_prefix + LocalizationUtil.FormatAsSalutationDate(_eventView.Startdate);
                _textViewEventEndDate.Text = StringConfig.event_download_end_date_prefix + LocalizationUtil.FormatAsSalutationDate(_eventView.Enddate);

                // The manager keeps the download state outside this activity, so a download
                // started by an earlier instance of this screen is still found here.
                var eventCurrentlyDownloading = InitialDownloadManager.GetCurrentlyDownloadingEvent();

                // There is a different event being downloaded, display information about it.
                if (eventCurrentlyDownloading != null && eventCurrentlyDownloading.id != _eventView.id)
                {
                    // Shows only a status message for the other event; no dialog or start button
                    // is offered in this case.
                    _textViewDownloadStatus.Text = StringConfig.is_already_downloading_event_alert_message + eventCurrentlyDownloading.Name;
                    _textViewDownloadStatus.Animate().Alpha(1).SetDuration(2000).Start();
                }
                else
                {
                    // We check whether we aren't recovering from an existing download. 
                    // If not, an alert shows up offering initial download.
                    if (eventCurrentlyDownloading != null && eventCurrentlyDownloading.id == _eventView.id)
                    {
                        // Set button to loading state
                        _progressReporter = (Progress<float>) InitialDownloadManager.GetCurrentDownloadProgressReporter();
                        // The stored progress is a fraction scaled to the bar; a last progress of
                        // 0.42 sets the bar to 42 before the next report arrives.
                        _progressBarEventDownload.Progress = (int)(100 * InitialDownloadManager.GetLastProgress()); 
                        _progressReporter.ProgressChanged += ProgressChangedHandler;
                        _textViewDownloadStatus.Text = StringConfig.event_download_loading_hint;
                        _textViewDownloadStatus.Animate().Alpha(1).SetDuration(2000).Start();
                    }
                    else
                    {
                        OpenAlertDialog();
                    }
                }
            }


            // Registered in every branch, but the button stays invisible until
            // DisplayDownloadFinished shows it.
            _buttonDownloadFinished.Click += (a, b) =>
            {
                Intent intent = new Intent(this, typeof(EventMenuActivity));
                // Serializes the current _eventView, which OnEventViewChanged may have replaced
                // during the download.
                string eventViewJson = JsonConvert.SerializeObject(_eventView);
                string appUserViewJson = JsonConvert.SerializeObject(_appUserView);
                string[] eventAndUserInfo = { eventViewJson, appUserViewJson };

                intent.PutExtra("EventAndUserInfo", eventAndUserInfo);
                StartActivity(intent);
                OverridePendingTransition(Resource.Animation.push_left_in, Resource.Animation.push_left_out);
                // Finishing removes this screen, so back from the event menu does not return here.
                Finish();
            };
        }

        private void SetBackgroundImage()
        {
            // resolve the URI for the background drawable
            RelativeLayout root = FindViewById<RelativeLayout>(Resource.Id.salutationRelativeLayout);

            // Falls back to a plain C2 color when no background bitmap could be loaded for the
            // event.
            BitmapDrawable backgroundPhotoBitmapDrawable = ImageUtil.LoadBackgroundBitmapDrawable(this, AndroidStorage.ImagePathBackground(this, _eventView));
            if (backgroundPhotoBitmapDrawable != null)
                root.Background = backgroundPhotoBitmapDrawable;
            else
                root.SetBackgroundColor(EventColors.C2AsColor);
        }

        /// <summary>
        /// Loads the salutation for the event through InformationManager on the app's SQLite
        /// connection. With no connection it stays silent and the current WebView content stays. An
        /// invalid credential forces a logout, and any other error is only logged.
        /// </summary>
        private async void DownloadSalutation()
        {
            InformationManager informationManager = new InformationManager(SQLiteConnectionDB.CreateInstance().conn);

            try
            {
                // Get the information view containing salutation from API.
                var informationView = await informationManager.GetSingleInformation(_eventView, true);
            
                OnInformationViewDataReady(informationView);
            }
            catch (NoInternetConnectionException e)
            {
                LogUtil.Debug(this, "DownloadSalutation:", e);
                // Do nothing if no internet connection.
            }
            catch (InvalidCredentialException e)
            {
                LogUtil.Debug(this, "DownloadSalutation:", e);
                await LogOutUtil.InvalidCredentialForceUserLogout(this);
                // Force user out if invalid credential.
            }
            catch (Exception e)
            {
                LogUtil.Error(this, "DownloadSalutation:", e);
            }
        }

        /// <summary>
        /// Always returns true. A null view or empty HTML leaves the WebView as it is, and
        /// otherwise the HTML is loaded with the event's T2 color passed along.
        /// </summary>
        private bool OnInformationViewDataReady(InformationView informationView)
        {
            if (informationView != null && !string.IsNullOrEmpty(informationView.SalutationHTML))
            {
                WebViewUtil.LoadContentIntoWebView(_webViewEventSalutation, informationView.SalutationHTML, EventColors.T2HexRgb);
                // Set again after loading so the page stays transparent over the background.
                _webViewEventSalutation.SetBackgroundColor(Color.Transparent);
            }
            else
            {
                // On failure do nothing.
                // Salutation cannot be updated, we will use the previous one if there is one and leave it as is if there isn't any.
            }
            return true;
        }

        /// <summary>
        /// Records the finished flag as "true", then swaps the status text and start button for the
        /// next button, which fades in over 2000 ms.
        /// </summary>
        private void DisplayDownloadFinished()
        {
            var editor = _prefs.Edit();
            editor.PutString("DataDownloadFiinshStatus", "true");
            editor.Apply();

            _buttonDownloadFinished.Visibility = ViewStates.Visible;
            _buttonDownloadFinished.Text = StringConfig.initial_download_next_button;

            _buttonDownloadFinished.Alpha = 0;
            _textViewDownloadStatus.Animate().Alpha(0).SetDuration(2000).Start();
            _buttonDownloadFinished.Animate().Alpha(1).SetDuration(2000).Start();
            _buttonStartDownload.Visibility = ViewStates.Invisible;
            _textViewDownloadStatus.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Called from the Wi‑Fi dialog's positive button or from the start button. The
        /// Progress&lt;float&gt; captures the current synchronization context when constructed, so
        /// when built on the UI thread its ProgressChanged handlers run there. No internet shows a
        /// dialog, an invalid credential forces a logout, and any other failure brings back the
        /// start button.
        /// </summary>
        private async void StartEventDownload()
        {
            RunOnUiThread(() =>
             {
                 _textViewDownloadStatus.Text = StringConfig.event_download_loading_hint;
             });

            RunOnUiThread(() =>
            {
                _textViewDownloadStatus.Animate().Alpha(1).SetDuration(2000).Start();
            });


            _progressBarEventDownload.Progress = 0;
            _progressReporter = new Progress<float>();
            _progressReporter.ProgressChanged += ProgressChangedHandler;

            SQLiteConnectionDB database = SQLiteConnectionDB.CreateInstance();

            InitialDownloadManager initialDownloadManager = new InitialDownloadManager(database.conn);

            // Logs the event id before the download starts.
            LogUtil.Debug(this, string.Format("\n Agenda | Event GUID :  {0}", _eventView.id.ToString()));

            try
            {
                ReachabilityUtility reachabilityService = await ReachabilityUtility.BuildReachabilityUtility();
                // The manager reports through three channels: OnEventDataReady, OnEventViewChanged
                // with an updated event, and the progress reporter, whose value of 1 or more is
                // what switches the screen to finished.
                await initialDownloadManager.GetDataAsync(OnEventDataReady, OnEventViewChanged,
                    _eventView, new AndroidRessourceManager(this), _progressReporter, reachabilityService);
            }
            catch (NoInternetConnectionException e)
            {
                LogUtil.Error(this, "StartEventDownload:", e);
                RunOnUiThread(DisplayNoInternetDialog);
            }
            catch (InvalidCredentialException e)
            {
                LogUtil.Error(this, "StartEventDownload:", e);
                await LogOutUtil.InvalidCredentialForceUserLogout(this);
            }
            catch (Exception e)
            {
                LogUtil.Error(this, "StartEventDownload:", e);
                RunOnUiThread(DisplayDownloadButton);
            }

            LogUtil.Debug(this, "StartEventDownload: Downloaded event data successfully.");
        }


        /// <summary>
        /// Both the OK button and cancelling the dialog, by back or an outside touch, end in
        /// DisplayDownloadButton, so the user can retry.
        /// </summary>
        public void DisplayNoInternetDialog()
        {
            var alertDialogBuilder = new AlertDialog.Builder(this, Resource.Style.Fenlarix_ThemeAlertDialog);

            var dialog = alertDialogBuilder
                .SetMessage(StringConfig.event_download_internet_connection_error)
                .SetPositiveButton("Ok", NoInternetDialogClickHandler)
                .Create();

            dialog.CancelEvent += (sender, args) =>
            {
                DisplayDownloadButton();
            };
            dialog.Show();
        }

        /// <summary>
        /// The value is a fraction turned into a percentage by truncation: 0.5 gives 50 and 0.999
        /// gives 99. Only a value of 1 or more triggers the finished display.
        /// </summary>
        public void ProgressChangedHandler(object sender, float args)
        {
            _progressBarEventDownload.Progress = (int) (100 * args);
            if (args >= 1)
            {
                RunOnUiThread(DisplayDownloadFinished);
            }
        }

        /// <summary>
        /// Returns true and changes nothing on screen; completion is detected through the progress
        /// value instead.
        /// </summary>
        public bool OnEventDataReady(bool error)
        {
            return true;
        }

        /// <summary>
        /// Keeps the event version handed back by the download so the next button passes it on to
        /// EventMenuActivity.
        /// </summary>
        private void OnEventViewChanged(EventView eventView)
        {
            _eventView = eventView;
        }
        
        /// <summary>
        /// Detaching matters because the same reporter can be handed by InitialDownloadManager to a
        /// later instance, and this closed screen's views should stop receiving updates.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            if (_progressReporter != null)
            {
                _progressReporter.ProgressChanged -= ProgressChangedHandler;
            }

            OverridePendingTransition(Resource.Animation.pullback_right_in, Resource.Animation.pullback_right_out);
        }

        /// <summary>
        /// The positive button ignores the Wi‑Fi advice and starts the download. The negative
        /// button or a cancel records "false" and shows the start button instead.
        /// </summary>
        public void OpenAlertDialog()
        {
            var alertDialog = new AlertDialog.Builder(this, Resource.Style.Fenlarix_ThemeAlertDialog);
            
            alertDialog
                .SetTitle(StringConfig.salutation_wifi_recommended_popup_title)
                .SetMessage(StringConfig.salutation_wifi_recommended_popup_message)
                .SetPositiveButton(StringConfig.salutation_wifi_recommended_popup_ignore_button, DownloadDialogPositiveButtonHandler)
                .SetNegativeButton(StringConfig.salutation_wifi_recommended_popup_cancel_button, DownloadDialogNegativeButtonHandler);

            _alertDialog = alertDialog.Create();
            _alertDialog.CancelEvent += DownloadDialogCancelHandler;
            _alertDialog.Show();
        }

        private void DownloadDialogCancelHandler(object sender, EventArgs args)
        {
            // The negative handler ignores its arguments, so a cancel behaves exactly like
            // pressing the negative button.
            DownloadDialogNegativeButtonHandler(sender, new DialogClickEventArgs(-1));
        }

        private void DownloadDialogPositiveButtonHandler(object sender, DialogClickEventArgs args)
        {
            _alertDialog.Dismiss();
            StartEventDownload();
        }

        private void DownloadDialogNegativeButtonHandler(object sender, DialogClickEventArgs args)
        {
            _alertDialog.Dismiss();

            var editor = _prefs.Edit();
            // Records that the download was declined, so the stored flag reads "false" until a
            // later download finishes.
            editor.PutString("DataDownloadFiinshStatus", "false");
            editor.Apply();

            DisplayDownloadButton();
        }

        private void NoInternetDialogClickHandler(object sender, DialogClickEventArgs args)
        {
            DisplayDownloadButton();
        }

        /// <summary>
        /// Called after a declined dialog, a no-internet dialog or a failed download, possibly more
        /// than once. Removing the handler before adding it keeps exactly one subscription, so one
        /// tap starts one download.
        /// </summary>
        private void DisplayDownloadButton()
        {
            _textViewDownloadStatus.Text = "";
            _buttonStartDownload.Text = StringConfig.initial_download_download_button;
            _buttonStartDownload.Alpha = 0f;
            _buttonStartDownload.Visibility = ViewStates.Visible;
            _buttonStartDownload.Animate().Alpha(1).SetDuration(2000).Start();
            _buttonStartDownload.Click -= StartDownloadButtonClickHandler;
            _buttonStartDownload.Click += StartDownloadButtonClickHandler;
        }

        private void StartDownloadButtonClickHandler(object sender, EventArgs args)
        {
            // Hidden right away; an invisible view takes no clicks, so the button cannot start a
            // second download while this one runs.
            _buttonStartDownload.Visibility = ViewStates.Invisible;
            StartEventDownload();
        }
    }
}
