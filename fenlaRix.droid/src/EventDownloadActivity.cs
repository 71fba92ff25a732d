/*
 * Shows an event's name, city and dates, downloads the event's data with a progress bar, and then
 * offers a button into the event menu. OnCreate asks InitialDownloadManager about a running
 * download. If another event is downloading, it only shows a message; if this event is
 * downloading, it attaches to that progress reporter; otherwise it shows a dialog recommending
 * Wi-Fi. Accepting starts the prepared thread, which runs startDownload; declining reveals a
 * download button that starts the same thread. Progress reports drive the bar and setButton, which
 * at 1 or more stores a finish flag in the "UserInfo" preferences and fades in the continue
 * button. A failed download replaces the thread and shows the dialog again.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using Newtonsoft.Json;
using fenlaRix.droid.data;

namespace fenlaRix.droid
{
	[Activity(Theme = "@style/Fenlarix.ThemeDefault")]
	public class EventDownloadActivity : Activity
	{
		/// <summary>
		/// Set from the intent extras and replaced through OnEventViewChanged during download; the
		/// continue button serializes whatever value it holds then.
		/// </summary>
		public EventView _eventView = new EventView();

		/// <summary>
		/// Either created by startDownload or taken from InitialDownloadManager for a download
		/// already running; ProgressChangedHandler is subscribed in both cases.
		/// </summary>
		private Progress<float> _progressReporter;

		private ProgressBar mDownloadPrgressBar;
		private Button mLoadingFinishButton, mDownloadButton;
		private TextView mLoadingText;
		private RelativeLayout mRelativeLayout, mRelativeLayout2;

		private TextView mEvenNameText, mCityNameText,  mEventStartText,  mEventEndText;

		private Android.Support.V7.App.AlertDialog _alertDialog;

		/// <summary>
		/// A Thread can be started only once, so the failure path in startDownload assigns a new
		/// one before the dialog offers another attempt.
		/// </summary>
		private Thread thread;

		private ISharedPreferences pref;
		public BitmapDrawable background;
		private ImageView customerLogo;

		private AppUserView mAppUser;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate( bundle );

			string[] eventAndUserInfo = Intent.GetStringArrayExtra ("EventAndUserInfo");
			// Expects the event JSON at index 0 and the user JSON at index 1.
			if (eventAndUserInfo != null && eventAndUserInfo.Any ()) {
				_eventView = JsonConvert.DeserializeObject<EventView>(eventAndUserInfo[0]);
				mAppUser = JsonConvert.DeserializeObject<AppUserView>(eventAndUserInfo[1]);
			}

			// Set our view from the "main" layout resource
			SetContentView (Resource.Layout.activity_event_download);

			// Get our UI controls from the loaded layout
			mLoadingFinishButton = FindViewById<Button>(Resource.Id.button);
			mDownloadButton = FindViewById<Button>(Resource.Id.button1);

			mLoadingText = FindViewById<TextView>(Resource.Id.textView);
			mDownloadPrgressBar = FindViewById<ProgressBar> (Resource.Id.buttons_social_score_progress_bar_drawable);
			mRelativeLayout = FindViewById<RelativeLayout> (Resource.Id.relativelayout0);
			mRelativeLayout2 = FindViewById<RelativeLayout> (Resource.Id.relativelayout);
			customerLogo = FindViewById<ImageView>(Resource.Id.customer_logo);

			mEvenNameText = FindViewById<TextView>(Resource.Id.textView1);
			mCityNameText = FindViewById<TextView>(Resource.Id.textView2);
			mEventStartText = FindViewById<TextView>(Resource.Id.textView31);
			mEventEndText = FindViewById<TextView>(Resource.Id.textView32);
			RelativeLayout mRelativeLayout_Back =  FindViewById<RelativeLayout>(Resource.Id.relativelayout2);

			var bitmapDrawableBackground = ImageUtil.LoadBackgroundBitmapDrawable(this, AndroidStorage.ImagePathBackground(this, _eventView));
			if (bitmapDrawableBackground != null)
				mRelativeLayout_Back.Background = bitmapDrawableBackground;
			else
				mRelativeLayout_Back.SetBackgroundColor(EventColors.C3AsColor);
				
			SetCustomerLogo();

			pref = Application.Context.GetSharedPreferences ("UserInfo", FileCreationMode.Private);

			mLoadingFinishButton.SetTypeface(FontUtil.TypefaceSubTitle(this), Android.Graphics.TypefaceStyle.Normal);
			mDownloadButton.SetTypeface(FontUtil.TypefaceSubTitle(this), Android.Graphics.TypefaceStyle.Normal);
			mLoadingText.SetTypeface(FontUtil.TypefaceSubTitle(this), Android.Graphics.TypefaceStyle.Normal);
			mEvenNameText.SetTypeface(FontUtil.TypefaceTitle(this), Android.Graphics.TypefaceStyle.Italic);
			mCityNameText.SetTypeface(FontUtil.TypefaceSubTitle(this), Android.Graphics.TypefaceStyle.Italic);
			mEventStartText.SetTypeface(FontUtil.TypefaceSubTitle(this), Android.Graphics.TypefaceStyle.Italic);
			mEventEndText.SetTypeface(FontUtil.TypefaceSubTitle(this), Android.Graphics.TypefaceStyle.Italic);

			mEvenNameText.SetTextColor(EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T1));
			mCityNameText.SetTextColor(EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T1));
			mEventStartText.SetTextColor(EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T1));
			mEventEndText.SetTextColor(EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T1));

			// Controls start hidden or fully transparent and are faded in later by the dialog
			// handlers and setButton.
			mLoadingFinishButton.Visibility = ViewStates.Invisible;
			mDownloadButton.Alpha = 0.0f;
			mRelativeLayout.Visibility = ViewStates.Invisible;
			mRelativeLayout2.Alpha = 0.0f;
			mLoadingText.Alpha = 0.0f;


			if (_eventView != null)
			{
				mRelativeLayout.SetBackgroundColor(EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.C1));
				mRelativeLayout2.SetBackgroundColor(EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.C1));
				mLoadingFinishButton.SetTextColor(EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T1));
				mDownloadButton.SetTextColor(EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T1));

				mLoadingFinishButton.TransformationMethod = null;
				mDownloadButton.TransformationMethod = null;
				mEvenNameText.Text = _eventView.Name;
				mCityNameText.Text = _eventView.City;
				mEventStartText.Text = "Start: " + _eventView.Startdate.ToShortDateString();
				mEventEndText.Text = "End: " + _eventView.Enddate.ToShortDateString();
			
				var progressingEventView = InitialDownloadManager.GetCurrentlyDownloadingEvent();

				// Another event's download is in progress, so only a message naming that event is
				// shown and nothing is started here.
				if (progressingEventView != null && progressingEventView.id != _eventView.id)
				{
					mLoadingText.Text = StringConfig.is_already_downloading_event_alert_message + progressingEventView.Name;
					mLoadingText.Animate().Alpha(1.0f).SetDuration(2000).Start();
				}
				else if (progressingEventView != null && progressingEventView.id == _eventView.id)
				{
					// Attaches to the running download of this event. The bar starts from the last
					// reported fraction, so 0.37 shows as 37 instead of 0.
					_progressReporter = (Progress<float>)InitialDownloadManager.GetCurrentDownloadProgressReporter();
					mDownloadPrgressBar.Progress = (int)(100 * InitialDownloadManager.GetLastProgress());
					_progressReporter.ProgressChanged += ProgressChangedHandler;

					mLoadingText.Text = StringConfig.event_download_loading_hint;
					mLoadingText.Animate().Alpha(1.0f).SetDuration(2000).Start();
				}
				else
				{
					OpenAlertDialog();
				}
			}

			// Created but not started; the dialog's positive button or the download button starts
			// it.
			thread = new Thread(() => {
				startDownload();
			});

			// Passes event and user in the same two-element "EventAndUserInfo" format this
			// activity reads, then finishes so that back does not return here.
			mLoadingFinishButton.Click += (a, b) => {
				var intent = new Intent (this, typeof(EventMenuActivity));
				string json = JsonConvert.SerializeObject(_eventView);
				string userString = JsonConvert.SerializeObject(mAppUser);
				string[] strArray = new string[] { json, userString };
				intent.PutExtra ("EventAndUserInfo", strArray);
				StartActivity (intent);
				OverridePendingTransition(Resource.Animation.right_to_left_in, Resource.Animation.nothing_here);
				Finish ();
			};
		}

		/// <summary>
		/// arg is the download fraction. Values below 1 change nothing; at 1 or above
		/// "DataDownloadFiinshStatus" is stored as "true" (the negative dialog button stores
		/// "false"), and the download controls give way to the continue button.
		/// </summary>
		void setButton(float arg)
		{
			if (arg >= 1)
			{
				var editor = pref.Edit ();
				editor.PutString ("DataDownloadFiinshStatus", "true");
				editor.Apply ();

				mLoadingFinishButton.Visibility = ViewStates.Visible;
				mRelativeLayout.Visibility = ViewStates.Visible;
				mLoadingFinishButton.Text = "Weiter";
				mRelativeLayout.Alpha = 0.0f;
				mLoadingFinishButton.Alpha = 0.0f;

				mLoadingText.Animate().Alpha(0.0f).SetDuration(2000).Start();
				mLoadingFinishButton.Animate().Alpha(1.0f).SetDuration(2000).Start();
				mRelativeLayout.Animate().Alpha(1.0f).SetDuration(2000).Start();

				mDownloadButton.Visibility = ViewStates.Gone;
				mRelativeLayout2.Visibility = ViewStates.Gone;
				mLoadingText.Visibility = ViewStates.Gone;
			}
		}

		/// <summary>
		/// Runs on the background thread, so UI changes go through RunOnUiThread. Download failures
		/// are caught, shown to the user and offered again through the download dialog.
		/// </summary>
		async void startDownload()
		{
			RunOnUiThread (() => mLoadingText.Text = StringConfig.event_download_loading_hint);
			RunOnUiThread (() => mLoadingText.Animate().Alpha(1.0f).SetDuration(2000).Start ());

			mDownloadPrgressBar.Progress = 0;

			// A new reporter is made for each attempt on this background thread. With no
			// synchronization context there, Progress<float> raises ProgressChanged on thread-pool
			// threads, which is why ProgressChangedHandler wraps setButton in RunOnUiThread.
			_progressReporter = new Progress<float> ();
			_progressReporter.ProgressChanged += ProgressChangedHandler;

			SQLiteConnectionDB sQLiteConnectionDB = SQLiteConnectionDB.CreateInstance();
			InitialDownloadManager initialDownloadManager = new InitialDownloadManager (sQLiteConnectionDB.conn);

			Console.WriteLine("\n Agenda | Event GUID :  {0} ", ( _eventView.id ).ToString() );

			try{
				// WiFi | GSM | 3G
				ReachabilityUtility networkService = await ReachabilityUtility.BuildReachabilityUtility ();
				// OnEventViewChanged lets the download manager replace _eventView, and ondataready
				// is passed as its data-ready callback.
				await initialDownloadManager.GetDataAsync (ondataready, OnEventViewChanged, _eventView, 
					manager: new AndroidRessourceManager(this),
					progressReporter: _progressReporter,
					Service: networkService);

			}catch(Exception e){
				Console.WriteLine(e.Message);
				RunOnUiThread (() => {
					// A fresh thread replaces the started one so the dialog's positive button can
					// start a new attempt; nothing is shown if the activity is already finishing.
					thread = new Thread(() => {
						startDownload();
					});
					if (IsFinishing)
						return;
					mLoadingText.Text = "Download fehlgeschlagen. Bitte erneut versuchen.";
					OpenAlertDialog();
				});
			}

			// Printed after success and after a caught failure alike.
			Console.WriteLine ("Downloaded data.");
		}

		public void ProgressChangedHandler(object sender, float args)
		{
			// Converts the 0 to 1 fraction to percent, so 0.5 becomes 50.
			mDownloadPrgressBar.Progress = (int)(100 * args);
			RunOnUiThread (() => setButton (args));
		}

		public bool ondataready(bool error)
		{
			// Returns true whatever the error flag is.
			return true;
		}

		private void OnEventViewChanged(EventView eventView)
		{
			_eventView = eventView;
		}

		private void SetCustomerLogo()
		{
			var imagePath = AndroidStorage.ImagePathLogo(this, this._eventView);

			// The logo is set only when a path is given and the file exists; otherwise the
			// ImageView keeps its layout content.
			if (!string.IsNullOrEmpty(imagePath) && File.Exists(imagePath))
			{
				using (var bitmapEventLogo = ImageUtil.LoadBitmapScaledDp(this, imagePath, 150, 160))
				{
					customerLogo.SetImageBitmap(bitmapEventLogo);
				}
			}
		}

		public override void OnBackPressed()
		{
			base.OnBackPressed();

			if (_progressReporter != null)
			{
				// Unsubscribing stops a running download's reporter from calling into this
				// activity after the user leaves.
				_progressReporter.ProgressChanged -= ProgressChangedHandler;
			}

			OverridePendingTransition(Resource.Animation.left_to_right_in, Resource.Animation.right_to_left_out);
		}

		public void OpenAlertDialog()
		{
			// Positive means ignoring the Wi-Fi recommendation and downloading now; negative
			// postpones the download behind a button.
			Android.Support.V7.App.AlertDialog.Builder dlgAlert = new Android.Support.V7.App.AlertDialog.Builder(this, Resource.Style.AlertDialogAppCompatTheme);

			dlgAlert.SetTitle(StringConfig.salutation_wifi_recommended_popup_title)
				.SetMessage(StringConfig.salutation_wifi_recommended_popup_message);

			dlgAlert.SetPositiveButton (StringConfig.salutation_wifi_recommended_popup_ignore_button, DownloadDialogPositiveButtonHandler);
			dlgAlert.SetNegativeButton (StringConfig.salutation_wifi_recommended_popup_cancel_button, DownloadDialogNegativeButtonHandler);

			_alertDialog = dlgAlert.Create ();
			_alertDialog.Show ();
		}

		void DownloadDialogPositiveButtonHandler(object sender, DialogClickEventArgs e)
		{
			_alertDialog.Dismiss ();
			// Starts the thread that is prepared in OnCreate or replaced after a failure.
			thread.Start ();
		}

		void DownloadDialogNegativeButtonHandler(object sender, DialogClickEventArgs e)
		{
			_alertDialog.Dismiss ();

			// Records the download as not finished before showing the manual download button.
			var editor = pref.Edit ();
			editor.PutString ("DataDownloadFiinshStatus", "false");
			editor.Apply ();

			mDownloadButton.Text = "Konferenzdaten herunterladen";
			mDownloadButton.Visibility = ViewStates.Visible;
			mRelativeLayout2.Visibility = ViewStates.Visible;
			mDownloadButton.Animate().Alpha(1.0f).SetDuration(2000).Start();
			mRelativeLayout2.Animate().Alpha(1.0f).SetDuration(2000).Start();
			// Each press of the negative button adds another handler, so only an unstarted
			// thread is started.
			mDownloadButton.Click += (a, b) => {
				mDownloadButton.Visibility = ViewStates.Invisible;
				mRelativeLayout2.Visibility = ViewStates.Invisible;
				if (thread.ThreadState == System.Threading.ThreadState.Unstarted)
					thread.Start ();
			};
		}

	}
}
