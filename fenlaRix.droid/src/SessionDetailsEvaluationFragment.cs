using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.Entities;
using fenlarix.shared.ui.Models;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;


namespace fenlaRix.droid
{
    public class SessionDetailsEvaluationFragment : Android.Support.V4.App.Fragment, IFragmentVisibilityListener
    {
	    private Activity _activity;
        private EventView _eventView;
	    private EvaluateView _evaluateView;
		private EvaluateManager _evaluateManager;
	    private WebView _webView;

		public SessionDetailsEvaluationFragment()
		{

		}

	    /// <summary>
	    /// The activity, event and evaluation live only in fields, so they are not restored when
	    /// the fragment is recreated.
	    /// </summary>
	    public SessionDetailsEvaluationFragment(Activity activity,EventView eventView, EvaluateView evaluateView)
	    {
			_activity = activity;
		    _eventView = eventView;
		    _evaluateView = evaluateView;
		    _evaluateManager = new EvaluateManager(SQLiteConnectionDB.CreateInstance().conn);
	    }


	    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.SessionDetailEvaluationLayout, container, false);

	        _webView = view.FindViewById<WebView>(Resource.Id.webview);
	        _webView.Settings.JavaScriptEnabled = true;

			_webView.SetWebViewClient(new EvaluationWebViewClient(_activity, _eventView));
#if DEBUG
			if ((int)global::Android.OS.Build.VERSION.SdkInt >= 19)
			{
				WebView.SetWebContentsDebuggingEnabled(true);
			}
#endif


	        // Without an evaluation, the web view stays empty.
	        if (_evaluateView != null)
	        {
		        EvaluateViewModel model = new EvaluateViewModel()
		        {
			        _event = _eventView,
					_evaluateView = _evaluateView
		        };

		        fenlarix.shared.ui.Views.Evaluation.Evaluation evalView = new fenlarix.shared.ui.Views.Evaluation.Evaluation
		        {
			        Model = model
		        };
		        string html = evalView.GenerateString();
		        
                WebViewUtil.LoadContentIntoWebView(_webView, html);
            }

            _webView.SetBackgroundColor(Android.Graphics.Color.Transparent);

            return view;
        }

        /// <summary>
        /// Warns when there is no internet connection, because the evaluation form needs to go
        /// online.
        /// </summary>
        public void OnFragmentBecomesVisible()
        {
            EvaluationWebViewActivity.DisplayWarningDialogIfNoInternetConnectionAvailable(_activity);
        }
    }
}
