/*
 * Shows an event's tweets in a grid and loads them only when an internet connection is available.
 * OnCreate reads the event from the "EventViewJSON" extra, sets up the grid with an empty adapter,
 * shows the spinner, and then calls StartDownloadingTwitter without a delay. If the reachability
 * check fails, a dialog offers a retry, which checks again after a one-second delay, or a cancel,
 * which leaves the screen. TwitterManager.GetTwitterMessages delivers the tweets to OnDataReady,
 * which sets the adapter data and hides the spinner on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;

using fenlarix.shared;
using fenlarix.shared.Entities;

namespace fenlaRix.droid
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Fenlarix.ThemeDefault")]
    public class TwitterActivity : Activity
    {
        /// <summary>
        /// The wait before each retried internet check. The first check from OnCreate skips this
        /// wait.
        /// </summary>
        private const int NO_INTERNET_RETRY_DELAY_MS = 1000;
        
        private EventView _eventView;
        private TwitterViewItemAdapter _adapter;
        private TextView _textViewTitle;
        private LinearLayout _linearLayoutProgress;
        private GridView _gridview;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            var json = Intent.GetStringExtra("EventViewJSON");
            // A missing or empty extra produces a default EventView instead of being passed to the
            // deserializer.
            _eventView = !string.IsNullOrEmpty(json) ? JsonConvert.DeserializeObject<EventView>(json) : new EventView();

            SetContentView(Resource.Layout.activity_twitter);
            FindViewById<LinearLayout>(2131493250).RequestFocus();

            SetBackgroundImage();

            _gridview = FindViewById<GridView>(2131493251);
            _adapter = new TwitterViewItemAdapter(this, new List<Tweet>(), _eventView);
            _gridview.Adapter = _adapter;
            _gridview.FastScrollEnabled = true;
            _gridview.ScrollingCacheEnabled = false;
            _gridview.AnimationCacheEnabled = false;
            _gridview.SmoothScrollbarEnabled = true;

            _linearLayoutProgress = FindViewById<LinearLayout>(Resource.Id.LoadingSpinnerLayout);
            _linearLayoutProgress.Visibility = ViewStates.Visible;

            _textViewTitle = FindViewById<TextView>(Resource.Id.ActivityHeader_TitleTextView);
            FontUtil.StyleAsActivityTitle(EventColors.T2AsColor, _textViewTitle);
            _textViewTitle.Text = _eventView.Module_Twitter_Title;

            // Called without awaiting, so OnCreate returns while the internet check and the
            // download continue.
            StartDownloadingTwitter(true);
        }

        private void SetBackgroundImage()
        {
            LinearLayout layout = FindViewById<LinearLayout>(2131493250);

            using (Android.Graphics.Drawables.BitmapDrawable d = ImageUtil.LoadBackgroundBitmapDrawable(this, AndroidStorage.ImagePathBackground(this, _eventView)))
            {
                if (d != null)
                {
                    layout.Background = d;
                }
                else
                {
                    layout.SetBackgroundColor(EventColors.C2AsColor);
                }
            }
        }
        
        /// <summary>
        /// The parameter defaults to false, so retries started from the dialog wait
        /// NO_INTERNET_RETRY_DELAY_MS before checking again.
        /// </summary>
        private async void StartDownloadingTwitter(bool noDelayForInternetCheck = false)
        {
            TwitterManager twitterManager = new TwitterManager();
            if (!noDelayForInternetCheck)
            {
                await Task.Delay(NO_INTERNET_RETRY_DELAY_MS);
            }

            if (!(await ReachabilityUtility.BuildReachabilityUtility()).CheckInternet())
            {
                AlertDialog alertDialog = new AlertDialog.Builder(this, Resource.Style.Fenlarix_ThemeBlack_Dialog_Alert).SetTitle(StringConfig.alert_question_title_warning)
                    .SetMessage(StringConfig.alert_message_check_internet)
                    .SetPositiveButton(StringConfig.alert_button_caption_retry, (sender, args) =>
                    {
                        // Each retry calls this method again; if the connection is still missing,
                        // another dialog appears, and this repeats until a check succeeds or the
                        // user cancels.
                        StartDownloadingTwitter();
                    })
                    .SetNegativeButton(StringConfig.alert_button_caption_cancel, (sender, args) =>
                    {
                        OnBackPressed();
                    })
                    .Create();
                // Dismissing the dialog with back or a tap outside it leaves the screen in the
                // same way that the cancel button does.
                alertDialog.CancelEvent += (sender, args) =>
                {
                    OnBackPressed();
                };
                alertDialog.Show();
            }
            else
            {
                await twitterManager.GetTwitterMessages(OnDataReady, _eventView);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // When an adapter exists, detaches it from the grid and requests a generation-1
            // garbage collection.
            if (_adapter != null)
            {
                _gridview.Adapter = null;
                GC.Collect(1);
            }
            Finish();
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            OverridePendingTransition(Resource.Animation.anim_stay, Resource.Animation.anim_slide_out_right);
        }

        private List<Tweet> _tempList = new List<Tweet>();

        public bool OnDataReady(List<Tweet> list)
        {
            // A null list becomes an empty one, so the spinner is hidden in both cases. The method
            // returns true in every case.
            _tempList = (list ?? new List<Tweet>());
            RunOnUiThread(() =>
            {
                _adapter.SetData(_tempList);
                _linearLayoutProgress.Visibility = ViewStates.Gone;
            });
            return true;
        }
    }
   
}
