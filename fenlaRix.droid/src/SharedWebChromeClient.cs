/*
 * Reports page-load progress to an optional callback and handles WebView file-upload requests by
 * opening a chooser for video capture or video and audio files. Progress is turned into Loading
 * and Finished events by comparing each value with the previous one. For uploads,
 * OnShowFileChooser stores the WebView's callback, starts the chooser through the parent activity
 * and routes the outcome to OnActivityResult, which hands the parsed result back and clears the
 * stored callback. Each constructor sets only its own field, so the other stays unset.
 */
using Android.Webkit;
using Android.Net;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Runtime;

namespace fenlaRix.droid
{
    public class SharedWebChromeClient : WebChromeClient
    {
        /// <summary>
        /// Used both to start the chooser and to recognise its result in OnActivityResult.
        /// </summary>
        static int FILECHOOSER_REQUESTCODE = 1;

        SharedWebViewActivity parentActivity;
        /// <summary>
        /// Pending WebView callback, kept between OnShowFileChooser and OnActivityResult and
        /// cleared once answered.
        /// </summary>
        IValueCallback _filePathCallback;
        private readonly ToggleProgressIndicatorState _onProgessChanged;
        /// <summary>
        /// Last progress seen, compared against each new value to detect a finished or restarted
        /// load.
        /// </summary>
        private int _previousProgress;

        public enum LoadingState { Finished, Loading }

        public delegate void ToggleProgressIndicatorState(LoadingState loadingState);

        public SharedWebChromeClient(ToggleProgressIndicatorState toggleProgressIndicatorState)
        {
            _onProgessChanged = toggleProgressIndicatorState;
            _previousProgress = 0;
        }

        public SharedWebChromeClient(SharedWebViewActivity context)
        {
            this.parentActivity = context;
        }

        public override void OnProgressChanged(WebView view, int newProgress)
        {
            // Example: 40 then 100 fires Finished once, and a repeated 100 fires nothing; 100 then
            // 10 fires Loading, because a drop means a new load has started.
            if (newProgress == 100 && _previousProgress != newProgress)
            {
                _onProgessChanged?.Invoke(LoadingState.Finished);
            }
            else if (newProgress < _previousProgress)
            {
                _onProgessChanged?.Invoke(LoadingState.Loading);
            }

            _previousProgress = newProgress;
            base.OnProgressChanged(view, newProgress);
        }

        void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // Any result carrying data passes the outer test, but only the file-chooser request
            // code is acted on below.
            if (data != null || requestCode == FILECHOOSER_REQUESTCODE)
            {
                if (requestCode == FILECHOOSER_REQUESTCODE)
                {
                    if (null == _filePathCallback) return;
                    // Converts the activity's result code and returned intent into the value the
                    // WebView callback expects.
                    var result = FileChooserParams.ParseResult((int)resultCode, data);
                    _filePathCallback.OnReceiveValue(result);
                    // Cleared so a later chooser request does not answer a callback that has
                    // already been served.
                    _filePathCallback = null;
                }
            }
        }

        public override bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams)
        {
            // An earlier request still waiting is answered with null so the WebView stops waiting
            // on it.
            if (_filePathCallback != null)
            {
                _filePathCallback.OnReceiveValue(null);
            }
            _filePathCallback = filePathCallback;

            Intent takeVideoIntent = new Intent(MediaStore.ActionVideoCapture);

            Intent contentSelectionIntent = new Intent(Intent.ActionGetContent);
            contentSelectionIntent.AddCategory(Intent.CategoryOpenable);
            contentSelectionIntent.SetType("*/*");
            // The wildcard type together with the extra MIME types limits the picker to video and
            // audio.
            contentSelectionIntent.PutExtra(Intent.ExtraMimeTypes, new string[] { "video/*", "audio/*" });

            var intentArray = takeVideoIntent != null ? new Intent[] { takeVideoIntent } : new Intent[0];

            var chooserIntent = new Intent(Intent.ActionChooser);
            chooserIntent.PutExtra(Intent.ExtraIntent, contentSelectionIntent);
            chooserIntent.PutExtra(Intent.ExtraTitle, fenlarix.shared.StringConfig.live_videoupload_action_text);
            // Initial intents add video capture as an extra choice beside the content picker.
            chooserIntent.PutExtra(Intent.ExtraInitialIntents, (IParcelable[])intentArray);
            parentActivity.StartActivity(chooserIntent, FILECHOOSER_REQUESTCODE, OnActivityResult);

            // Returning true tells the WebView that this client shows the chooser and will answer
            // the callback.
            return true;

        }
    }
}
