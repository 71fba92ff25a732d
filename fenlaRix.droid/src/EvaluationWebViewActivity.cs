using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using Android.Views;
using fenlarix.shared;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using fenlarix.shared.ui.Models;
using fenlarix.shared.BusinessLayer;
using Android.Graphics.Drawables;
using Android.Graphics;
using fenlarix.shared.ui.Views.Evaluation;
using Newtonsoft.Json;

namespace fenlaRix.droid
{
	/// <summary>
	/// Evaluation form shown as generated HTML in a WebView, with a warning when there is no
	/// internet connection.
	/// </summary>
	[Activity (Theme = "@style/Fenlarix.ThemeDefault", ScreenOrientation = ScreenOrientation.SensorPortrait, WindowSoftInputMode = SoftInput.AdjustResize)]
	public class EvaluationWebViewActivity : Activity
	{
		WebView _webView;

		EvaluateManager _evaluateManager;
		EventView _eventView;

		RelativeLayout _relativeLayoutRootLayout;
		TextView _textViewTitle;

		protected override async void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			string eventString = Intent.GetStringExtra ("Event");
			// The "Event" extra must hold an EventView as JSON. The code below depends on it, so a
			// missing extra is not handled.
			_eventView = JsonConvert.DeserializeObject<EventView>(eventString);

			SetContentView (Resource.Layout.oldEvaluationWebView);

			_relativeLayoutRootLayout = FindViewById <RelativeLayout> (Resource.Id.relativeLayout_Evaluation_RootLayout);
			SetBackgroundImage ();

			_textViewTitle = FindViewById <TextView> (Resource.Id.textView_Evaluation_Title);
			_textViewTitle.Text = _eventView.Module_Evaluation_Title;
			FontUtil.StyleAsActivityTitle (EventColors.T2AsColor, _textViewTitle);

			_webView = FindViewById <WebView>(Resource.Id.webView_Evaluation);
			// JavaScript is enabled because the generated evaluation HTML runs in the page.
			_webView.Settings.JavaScriptEnabled = true;
			_webView.SetWebViewClient(new EvaluationWebViewClient(this, _eventView));

			//Android 4.4 and above allows enabling WebView debugging
#if DEBUG
			if ((int)Build.VERSION.SdkInt >= 19) {
				WebView.SetWebContentsDebuggingEnabled (true);
			}
#endif

			// This call is async void and not awaited. The warning may therefore appear after the
			// evaluation content has started loading.
			DisplayWarningDialogIfNoInternetConnectionAvailable (this);

			SQLiteConnectionDB db = SQLiteConnectionDB.CreateInstance ();
			_evaluateManager = new EvaluateManager (db.conn);

			var evaluateViewList = await _evaluateManager.GetEvaluateList (_eventView, false);
			OnDataReady ( evaluateViewList );
		}
			
		void SetBackgroundImage()
		{
			// The drawable is disposed once it has been assigned. When no background image can be
			// loaded, the event's C2 colour is used instead.
			using (var backgroundDrawable = ImageUtil.LoadBackgroundBitmapDrawable (this, AndroidStorage.ImagePathBackground (this, _eventView))) {
				if (backgroundDrawable != null)
					_relativeLayoutRootLayout.Background = backgroundDrawable;
				else
					_relativeLayoutRootLayout.SetBackgroundColor (EventColors.C2AsColor);
			}
		}

		public static async void DisplayWarningDialogIfNoInternetConnectionAvailable (Context context)
		{
			// The dialog appears only when no internet is detected. It only informs the user that
			// feedback can't be submitted and blocks nothing.
			ReachabilityUtility utility = await ReachabilityUtility.BuildReachabilityUtility ();
			if (!utility.CheckInternet ()) {
				var alert = new AlertDialog.Builder (context, 2131558796)
					.SetTitle (StringConfig.alert_question_title_warning)
						.SetMessage (StringConfig.alert_message_check_internet + "\n" + StringConfig.alert_message_no_feedback_submit)
						.SetPositiveButton(StringConfig.alert_button_caption_ok, (sender, args) => {})
						.Create ();

				alert.Show ();
			}
		}
		/// <summary>
		/// Only the first evaluation in the list is rendered. An empty or null list shows a plain
		/// placeholder page instead.
		/// </summary>
		public bool OnDataReady (List<EvaluateView> list)
		{
			EvaluateViewModel model = new EvaluateViewModel {
				_event = _eventView
			};
			if (list != null && list.Count > 0) {
				model._evaluateView = list [0];

				var evaluationTemplate = new fenlarix.shared.ui.Views.Evaluation.Evaluation { Model = model };
				string htmlCode = evaluationTemplate.GenerateString ();

				WebViewUtil.LoadContentIntoWebView (_webView, htmlCode);
			} else {
				string noEvaluationCode = "<html><head></head><body>No evaluation data created.</body></html>";
				WebViewUtil.LoadHtmlIntoWebView (_webView, noEvaluationCode);
			}
			// The transparent background lets the activity's background image show through the web
			// content.
			RunOnUiThread (() =>
					_webView.SetBackgroundColor (Color.Transparent));
			return true;
		}

		public override void OnBackPressed ()
		{
			base.OnBackPressed ();
			// Called after base.OnBackPressed so that the fade replaces the default closing
			// animation.
			base.OverridePendingTransition (Resource.Animation.fade_in, Resource.Animation.fade_out);
		}
	}
}
