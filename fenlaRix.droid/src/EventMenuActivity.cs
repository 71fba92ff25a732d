/*
 * Shows the main menu screen for one event. It reads the event and user passed as JSON, themes the
 * views from the event's colors and background, and fills a tile grid through
 * EventMenuItemAdapter. A System.Timers.Timer repeatedly calls GetLatestUpdate, which, when
 * online, runs StartDownloadingUpdates on the UI thread behind the _isDownloadingUpdates guard.
 * When the applied updates touch event data, the event is re-read and the view repopulated, and
 * the agenda is rebuilt through DownloadAgenda. The update button stays dimmed until pending image
 * updates are reported. The timer is stopped whenever another screen is opened and restarted in
 * OnRestart.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using fenlarix.shared.Entities;
using System.Threading.Tasks;
using System.Timers;
using fenlarix.shared;
using fenlarix.shared.CustomExceptions;
using Microsoft.AppCenter.Analytics;
using System.Diagnostics;
using Android.Content.PM;
using fenlarix.shared.BusinessLayer.FatEntities;
using fenlarix.shared.BusinessLayer;
using fenlaRix.droid.data;
using ElnoNix;

namespace fenlaRix.droid
{
    /// <summary>
    /// Portrait only; up navigation targets EventListActivity.
    /// </summary>
    [Activity(ScreenOrientation= ScreenOrientation.Portrait, ParentActivity = typeof(EventListActivity), Theme = "@style/Fenlarix.ThemeDefault")]
    public class EventMenuActivity : Activity
    {
        //Data
        EventView _eventView;
        AppUserView _appUserView;
        SQLiteConnectionDB _sqLiteConnectionDb;
        /// <summary>
        /// Static, so one list is shared by every instance of this activity and is reachable from
        /// other classes; it is replaced each time LoadDownloadedEventsList completes.
        /// </summary>
        public static List<EventView> _downloadedEventsList;
        /// <summary>
        /// Serialized copy of _downloadedEventsList, rewritten in the same step.
        /// </summary>
        String _downloadedEventsListJSON;
        /// <summary>
        /// Last agenda built by DownloadAgenda, null until the first build finishes;
        /// StartDownloadingUpdates hands it to the freshly created adapter after a repopulate.
        /// </summary>
        AgendaPrepared _agendaPrepared;

        //Updates
        UpdateManager _updateManager;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, which is why GetLatestUpdate
        /// moves its UI work through RunOnUiThread.
        /// </summary>
        Timer _autoUpdateTimer;

        //Activity
        EventMenuItemAdapter _eventMenuItemAdapter;

        //UI
        RelativeLayout _rootLayout;
        GridView _gridMenuTiles;
        TextView _activityTitle;

        ImageView _imageStickTwitter;
        ImageView _imageTwitter;
        ImageView _imageStickUpdate;
        ImageButton _buttonUpdate;
        TextView _website;

        TextView _appVersion;
        TextView _poweredBy;

        /// <summary>
        /// Keeps overlapping timer ticks and direct calls from starting a second download while one
        /// is still awaited; it is read and written only inside the UI-thread lambda of
        /// GetLatestUpdate.
        /// </summary>
        bool _isDownloadingUpdates = false;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.EventMenuActivity);

            // Index 0 holds the event JSON and index 1 the user JSON, the same order the update
            // button builds.
            string[] eventAndUserIdArray = Intent.GetStringArrayExtra("EventAndUserInfo");

            if (eventAndUserIdArray != null && eventAndUserIdArray.Any())
            {
                _eventView = JsonConvert.DeserializeObject<EventView>(eventAndUserIdArray[0]);
                _appUserView = JsonConvert.DeserializeObject<AppUserView>(eventAndUserIdArray[1]);
            }
            else
            {
                // Without the extra a blank EventView is used and _appUserView stays null.
                _eventView = new EventView();
            }

            _sqLiteConnectionDb = SQLiteConnectionDB.CreateInstance();

            // The update manager shares the one SQLite connection that the EventManager and
            // AgendaManager below also use.
            _updateManager = new UpdateManager(_sqLiteConnectionDb.conn);

            _autoUpdateTimer = new System.Timers.Timer();
            // GetUpdateInterval reads _eventView, so it has to run after the event is
            // deserialized.
            _autoUpdateTimer.Interval = GetUpdateInterval();
            _autoUpdateTimer.Elapsed += GetLatestUpdate;
            // The first tick only comes after a full interval, so OnCreate also calls
            // GetLatestUpdate directly further down.
            _autoUpdateTimer.Enabled = true;

            _rootLayout = FindViewById<RelativeLayout>(Resource.Id.rootBackgroundEventMenuActivity);

            _activityTitle = FindViewById<TextView>(Resource.Id.textViewEventMenuTitle);

            _gridMenuTiles = FindViewById<GridView>(Resource.Id.gridEventMenuTile);

            _imageStickUpdate = FindViewById<ImageView>(Resource.Id.imageViewStickUpdate);
            _buttonUpdate = FindViewById<ImageButton>(Resource.Id.imageButtonUpdate);

            _imageTwitter = FindViewById<ImageView>(Resource.Id.imageViewTwitter);
            _imageStickTwitter = FindViewById<ImageView>(Resource.Id.imageViewStickTwitter);

            _poweredBy = FindViewById<TextView>(Resource.Id.textViewPoweredBy);
            _website = FindViewById<TextView>(Resource.Id.textViewWebsite);
            _appVersion = FindViewById<TextView>(Resource.Id.textViewAppVersion);

            // Opens the home page in the shared web view, themed with T2 as foreground and the
            // event background image with C2 as fallback; that screen is asked to finish itself
            // when there is no internet.
            _website.Click += delegate
            {
                Intent sharedWebViewActivity = new Intent(this, typeof(SharedWebViewActivity));
                sharedWebViewActivity.PutExtra("ForegroundColorString", EventColors.T2);
                var homeIntentUrl = "http://www.eventapp.example/";

                sharedWebViewActivity.PutExtra("URL", homeIntentUrl);
                sharedWebViewActivity.PutExtra("ExportURL", homeIntentUrl);

                sharedWebViewActivity.PutExtra("BackgroundImagePath", AndroidStorage.ImagePathBackground(this, _eventView));
                sharedWebViewActivity.PutExtra("BackgroundColorFallbackString", EventColors.C2);

                sharedWebViewActivity.PutExtra("FinishOnNoInternet", true);

                StartActivity(sharedWebViewActivity);

                OverridePendingTransition(Resource.Animation.enter, Resource.Animation.exit);

                // Stopped rather than disposed, so OnRestart can start it again when the user
                // comes back.
                _autoUpdateTimer.Stop();
            };

            _gridMenuTiles.ItemClick += delegate (object sender, AdapterView.ItemClickEventArgs e)
            {
                // Guards against positions outside the adapter before a tile is fetched.
                if (e.Position >= 0 && e.Position < _eventMenuItemAdapter.Count)
                {
                    var clickAction = _eventMenuItemAdapter.GetItemAt(e.Position).ClickAction;

                    // Tiles without a ClickAction do nothing and leave the timer running.
                    if (clickAction != null)
                    {
                        _autoUpdateTimer.Stop();

                        clickAction();

                        // The transition override applies to whatever activity the action just
                        // started.
                        OverridePendingTransition(Resource.Animation.enter, Resource.Animation.exit);
                    }
                }
            };

            _imageTwitter.Click += delegate
            {
                _autoUpdateTimer.Stop();

                // Without a hashtag an empty-state screen is shown instead, with the
                // twitter_not_available text passed in its "URL" extra.
                if (!string.IsNullOrWhiteSpace(_eventView.TwitterHashTag))
                {
                    Intent twitterActivity = new Intent(this, typeof(TwitterActivity));
                    twitterActivity.PutExtra("EventViewJSON", JsonConvert.SerializeObject(_eventView));

                    StartActivity(twitterActivity);

                    OverridePendingTransition(Resource.Animation.enter, Resource.Animation.exit);
                }
                else
                {
                    Intent emptyStateIntent = new Intent(this, typeof(SharedEmptyStateActivity));

                    emptyStateIntent.PutExtra("ForegroundColorString", EventColors.T2);
                    emptyStateIntent.PutExtra("Title", _eventView.Module_Twitter_Title);
                    emptyStateIntent.PutExtra("URL", StringConfig.twitter_not_available);
                    emptyStateIntent.PutExtra("BackgroundImagePath", AndroidStorage.ImagePathBackground(this, _eventView));

                    StartActivity(emptyStateIntent);

                    OverridePendingTransition(Resource.Animation.enter, Resource.Animation.exit);
                }
            };

            _buttonUpdate.Click += delegate
            {
                _autoUpdateTimer.Stop();
                // Disposed here because Finish below ends this activity after UpdateActivity
                // starts.
                _autoUpdateTimer.Dispose();

                Intent updateActivity = new Intent(this, typeof(UpdateActivity));
                string eventJSON = JsonConvert.SerializeObject(_eventView);
                string userJSON = JsonConvert.SerializeObject(_appUserView);
                string[] eventAndUserString = { eventJSON, userJSON };
                // The extra uses the same two-element layout that OnCreate reads, so
                // UpdateActivity receives the current event and user.
                updateActivity.PutExtra("EventAndUserInfo", eventAndUserString);
                StartActivity(updateActivity);

                OverridePendingTransition(Resource.Animation.enter, Resource.Animation.exit);

                Finish();
            };
            
            FontUtil.StyleAsActivityTitle(EventColors.T2AsColor, new[] { _activityTitle });
            
            // The button starts disabled; only a positive result from StartDownloadingUpdates
            // enables it.
            DisableUpdateButton();

            // Must run before DownloadAgenda, whose completion calls SetAgendaReady on the adapter
            // created here.
            EventMenuPopulateView();

            // Immediate check so the user need not wait one interval; called with null args
            // because no timer raised it.
            GetLatestUpdate(this, null);

            DownloadAgenda();

            LoadDownloadedEventsList();

            RegisterPush();
        }

        /// <summary>
        /// Tags push registration with the event id, and only when push is active for the current
        /// conference, so pushes can be targeted per event.
        /// </summary>
        public void RegisterPush()
        {
            // Register the Tag, if Push is Active
            if (AppThemeProperties.CurrentConference.Push.Active)
            {
                string eventId = _eventView.id.ToString();
                UAirship.Shared().PushManager.EditTags().AddTag(eventId).Apply();
                // Sends the updated tag set to the push service.
                UAirship.Shared().PushManager.UpdateRegistration();
            }
        }

        /// <summary>
        /// Picks the timer period in milliseconds. A value of 0 or below falls back to
        /// UpdateIntervalMS; a value at or under MinUpdateIntervalMS is raised to it, so with a
        /// minimum of 60000 a value of 30000 gives 60000; only larger values such as 120000 are
        /// used as given.
        /// </summary>
        private double GetUpdateInterval()
        {
            if (_eventView.IntervalUpdates <= 0)
            {
                return AppThemeProperties.CurrentConference.UpdateIntervalMS;
            }

            if (_eventView.IntervalUpdates <= AppThemeProperties.CurrentConference.MinUpdateIntervalMS)
            {
                return AppThemeProperties.CurrentConference.MinUpdateIntervalMS;
            }

            return _eventView.IntervalUpdates;
        }

        void DisableTwitterButton()
        {
            _imageTwitter.Visibility = ViewStates.Gone;
            _imageStickTwitter.Visibility = ViewStates.Gone;
        }

        void EnableTwitterButton()
        {
            _imageTwitter.Visibility = ViewStates.Visible;
            _imageStickTwitter.Visibility = ViewStates.Visible;
        }

        void DisableUpdateButton()
        {
            _buttonUpdate.Enabled = false;

            // 140 of 255 dims both update images to roughly 55% opacity; EnableUpdateButton
            // restores 255.
            int alpha = 140;
            _buttonUpdate.ImageAlpha = _imageStickUpdate.ImageAlpha = alpha;
        }

        void EnableUpdateButton()
        {
            _buttonUpdate.Enabled = true;

            int alpha = 255;
            _buttonUpdate.ImageAlpha = _imageStickUpdate.ImageAlpha = alpha;
        }

        /// <summary>
        /// Puts all Views of this Acitivity in the good state.
        /// </summary>
        void EventMenuPopulateView()
        {
            // Colors are parsed first because every T2 and C2 value below depends on them; the
            // method is called again after event updates and rebuilds all of this state each time.
            EventColors.ParseFrom(_eventView);
            
            _imageStickUpdate.SetColorFilter(EventColors.T2AsColor, Android.Graphics.PorterDuff.Mode.SrcAtop);
            _buttonUpdate.SetColorFilter(EventColors.T2AsColor, Android.Graphics.PorterDuff.Mode.SrcAtop);

            _imageTwitter.SetColorFilter(EventColors.T2AsColor, Android.Graphics.PorterDuff.Mode.SrcAtop);
            _imageStickTwitter.SetColorFilter(EventColors.T2AsColor, Android.Graphics.PorterDuff.Mode.SrcAtop);

            _activityTitle.SetTextColor(EventColors.T2AsColor);

            _appVersion.SetTypeface(FontUtil.TypefaceSubTitle(this), Android.Graphics.TypefaceStyle.Normal);
            _appVersion.SetTextColor(EventColors.T2AsColor);

            _poweredBy.SetTypeface(FontUtil.TypefaceSubTitle(this), Android.Graphics.TypefaceStyle.Bold);
            _poweredBy.SetTextColor(EventColors.T2AsColor);

            _website.SetTypeface(FontUtil.TypefaceSubTitle(this), Android.Graphics.TypefaceStyle.Bold);
            _website.SetTextColor(EventColors.T2AsColor);


            using (var drawableBackground = ImageUtil.LoadBackgroundBitmapDrawable(this, AndroidStorage.ImagePathBackground(this, _eventView)))
            {
                // Falls back to the solid C2 color when no background bitmap could be loaded.
                if (drawableBackground != null)
                {
                    _rootLayout.Background = drawableBackground;
                }
                else
                {
                    _rootLayout.SetBackgroundColor(EventColors.C2AsColor);
                }
            }

            _activityTitle.Text = _eventView.NameShort;
            if(!FontUtil.TypefaceTitle(this).IsItalic)
            {
                _activityTitle.Text += "  ";
            }

            // Version label comes from the installed package's VersionName.
            _appVersion.Text = $"Version {ApplicationContext.PackageManager.GetPackageInfo(ApplicationContext.PackageName, 0).VersionName}";

            // A new adapter on every call, so tiles reflect the current _eventView and
            // _appUserView; agenda state given to the previous adapter is not carried over.
            _eventMenuItemAdapter = new EventMenuItemAdapter(this, _eventView, _appUserView);

            _gridMenuTiles.Adapter = _eventMenuItemAdapter;


            // Module_BM_Twitter shows or hides both Twitter images together.
            if (_eventView.Module_BM_Twitter)
            {
                EnableTwitterButton();
            }
            else
            {
                DisableTwitterButton();
            }
        }

        /// <summary>
        /// Returns the number of pending image updates after applying downloaded updates, 0 when
        /// nothing was downloaded, and -1 when any exception was caught, including no internet and
        /// invalid credentials.
        /// </summary>
        private async Task<int> StartDownloadingUpdates()
        {
            // The app user is reloaded on every run, and the chat helper is started with that
            // fresh user.
            _appUserView = await LoadDataUtil.LoadAppUser(this, true);

            AndroidChatHelper.EnsureChatHelperRunning(this, _appUserView);
            try
            {
                // A positive download count means there is something to apply.
                if (await _updateManager.DownloadUpdatesFromBackend(_eventView) > 0)
                {
                    List<string> updatedModules = await _updateManager.ApplySilentUpdates(_eventView);

                    // A changed "Event" module means the event is re-read from the database and
                    // the whole view repopulated with it.
                    if (updatedModules.Contains("Event"))
                    {
                        AndroidRessourceManager ressourceManager = new AndroidRessourceManager(this);

                        EventView eventView = await new EventManager(_sqLiteConnectionDb.conn).GetEvent(_eventView.id.ToString(), ressourceManager, false);
                        _eventView = eventView;

                        this.EventMenuPopulateView();

                        if (_agendaPrepared != null)
                        {
                            _eventMenuItemAdapter.SetAgendaReady(_agendaPrepared);
                        }
                    }

                    // These modules all feed the agenda, so any of them triggers a rebuild; an
                    // "Event" change causes both the repopulate above and this rebuild.
                    if (updatedModules.Contains("Event") || updatedModules.Contains("Track")
                        || updatedModules.Contains("Session") || updatedModules.Contains("Speaker") || updatedModules.Contains("Document"))
                    {
                        DownloadAgenda();
                    }

                    // GetLatestUpdate enables the update button when this count is above zero.
                    return await _updateManager.NumberOfPendingImageUpdates(_eventView);

                }
                else
                {
                    return 0;
                }
            }
            catch (InvalidCredentialException ex)
            {
                // On invalid credentials the timer is stopped and disposed so no further ticks
                // run, the error is logged and the user is logged out.
                if (_autoUpdateTimer != null)
                {
                    _autoUpdateTimer.Stop();
                    _autoUpdateTimer.Dispose();
                }
                System.Console.Error.WriteLine("An exception occured at EventMenuActivity.cs.StartDownloadingUpdates (Downloading Updates)");
                System.Console.Error.WriteLine("Current Time: " + DateTime.Now.ToString("dddd, dd.MM.yy, HH:mm"));
                System.Console.Error.WriteLine("Type: " + ex.GetType().ToString() + "; Message: " + ex.Message);
                System.Console.Error.WriteLine(ex.StackTrace);

                await LogOutUtil.InvalidCredentialForceUserLogout(this);
                return -1;
            }
            catch (NoInternetConnectionException)
            {
                // Being offline is expected here and is not logged.
                return -1;
            }
            catch (Exception ex)
            {
                System.Console.Error.WriteLine("An exception occured at EventMenuActivity.cs.StartDownloadingUpdates (Downloading Updates)");
                System.Console.Error.WriteLine("Current Time: " + DateTime.Now.ToString("dddd, dd.MM.yy, HH:mm"));
                System.Console.Error.WriteLine("Type: " + ex.GetType().ToString() + "; Message: " + ex.Message);
                System.Console.Error.WriteLine(ex.StackTrace);
            }
            return -1;
        }

        /// <summary>
        /// Handles both timer ticks and direct calls with null args. The internet check runs on the
        /// calling thread; the download itself runs on the UI thread.
        /// </summary>
        private async void GetLatestUpdate(object sender, ElapsedEventArgs e)
        {
            ReachabilityUtility reachabilityUtility = await ReachabilityUtility.BuildReachabilityUtility();

            if (reachabilityUtility.CheckInternet())
            {
                RunOnUiThread(async () =>
                {
                    if(!_isDownloadingUpdates)
                    {
                        _isDownloadingUpdates = true;
                        // While this await is pending, other ticks see the flag set and skip;
                        // StartDownloadingUpdates catches its own exceptions, so the flag is reset
                        // after it returns.
                        if (await StartDownloadingUpdates() > 0)
                        {
                            EnableUpdateButton();
                        }
                        _isDownloadingUpdates = false;
                    }                   
                });
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int itemId = item.ItemId;

            // The home or up item just finishes this screen.
            if (itemId == Android.Resource.Id.Home)
            {
                this.Finish();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnRestart()
        {
            base.OnRestart();

            // Restarts the timer stopped by tile, Twitter or website clicks, then refreshes the
            // downloaded list and checks for updates at once.
            _autoUpdateTimer.Start();
            LoadDownloadedEventsList();
            GetLatestUpdate(this, null);
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();

            // The timer is stopped and a reverse transition applied after base handling of back.
            _autoUpdateTimer.Stop();

            Finish();

            OverridePendingTransition(Resource.Animation.back_exit, Resource.Animation.back_enter);
        }

        protected override void OnDestroy()
        {
            // Null check keeps teardown working if the timer was never created.
            if (_autoUpdateTimer != null)
            {
                _autoUpdateTimer.Stop();
                _autoUpdateTimer.Dispose();
            }
                     
            base.OnDestroy();
        }

        public async void LoadDownloadedEventsList()
        {
            var eventViewList = await LoadDataUtil.LoadEvents(this, true);
            // Keeps only events flagged IsDownloaded; a null result yields an empty list, so the
            // field is non-null once the first load finishes. Callers do not wait for this async
            // void method.
            _downloadedEventsList = eventViewList != null ? new List<EventView>(eventViewList.Where(x => x.IsDownloaded).ToList()) : new List<EventView>();
            _downloadedEventsListJSON = JsonConvert.SerializeObject(_downloadedEventsList);
            LogUtil.Debug(this, "Total downloaded events: " + _downloadedEventsList.Count);
        }

        /// <summary>
        /// Builds the prepared agenda for the current event, stores it globally through
        /// App.SetAgendaPrepared and hands it to the current adapter; the elapsed time is logged
        /// only on success.
        /// </summary>
        public async void DownloadAgenda()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            try
            {
                AndroidRessourceManager ressourceManager = new AndroidRessourceManager(this);
                AgendaManager agendaManager = new AgendaManager(_sqLiteConnectionDb.conn);
                _agendaPrepared = await agendaManager.GetAgendaPrepared(ressourceManager, _eventView);
                App.SetAgendaPrepared(_eventView, _agendaPrepared);
                // Relies on EventMenuPopulateView having created the adapter before this point.
                _eventMenuItemAdapter.SetAgendaReady(_agendaPrepared);
                LogUtil.Debug(this, "DownloadAgenda(): Agenda download Time: " + sw.Elapsed);
                sw.Stop();
            }
            catch (InvalidCredentialException ex)
            {
                // Same credential handling as the update path: stop further ticks, then force
                // logout.
                if (_autoUpdateTimer != null)
                {
                    _autoUpdateTimer.Stop();
                    _autoUpdateTimer.Dispose();
                }
                LogUtil.Debug(this, "DownloadAgenda(): ", ex);
                await LogOutUtil.InvalidCredentialForceUserLogout(this);
            }
            catch (Exception e)
            {
                // Other failures are only logged; the previous _agendaPrepared is kept.
                LogUtil.Error(this, "DownloadAgenda(): ", e);
            }
        }
    }
}
