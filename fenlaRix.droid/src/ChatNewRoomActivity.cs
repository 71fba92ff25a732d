/*
 * Lets the user pick a contact to start a chat with, then opens the chat room for that person.
 * OnCreate reads the app user and the downloaded events as JSON from the intent, builds the search
 * field and list, and calls LoadContactData. LoadContactData gathers the speakers and participants
 * of those events from the local SQLite database, cleans the list and hands it to
 * ChatNewRoomItemAdapter. Typing in the search field passes the text to the adapter's Filter.
 * Tapping a row fetches or creates the chat channel for that person, starts ChatRoomActivity with
 * the user and channel as JSON, and finishes this activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.Entities;
using fenlarix.shared.Interfaces;
using fenlaRix.droid.Shared.Utilities;
using Newtonsoft.Json;
using StickyListHeaders;

namespace fenlaRix.droid
{
    /// <summary>
    /// SensorPortrait allows either portrait direction, and AdjustResize shrinks the window when
    /// the soft keyboard opens, so the list below the search field stays reachable.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.SensorPortrait, WindowSoftInputMode = SoftInput.AdjustResize, Theme = "@style/Fenlarix.ThemeDefault")]
    public class ChatNewRoomActivity : Activity
    {
        private AppUserView _appUserView;
        private bool _isLoadingEventViews;
        private List<EventView> _downloadedEventViews;
        private List<IUser> _availableUsers;
        private ChatNewRoomItemAdapter _chatNewRoomItemAdapter;
        private RelativeLayout _rootLayout;
        private TextView _activityTitle;
        private SearchView _searchView;
        private TextView _searchTextView;
        private LinearLayout _progressLayout;
        private StickyListHeadersListView _listView;

        #region Lifecyle methods
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            // The extra keys match those ChatsOverviewActivity writes when it starts this
            // activity. An empty or missing extra leaves _appUserView null; the activity only logs
            // this and goes on, and the user's id is next read when a row is tapped.
            var appUserViewJSON = Intent.GetStringExtra("AppUserViewJSON");
            _appUserView = !string.IsNullOrEmpty(appUserViewJSON) ? JsonConvert.DeserializeObject<AppUserView>(appUserViewJSON) : null;

            if (_appUserView == null)
            {
                LogUtil.Error(this, "JSON data for app user view not readable in intent!");
            }

            var eventViewsJSON = Intent.GetStringExtra("List<EventView>JSON");
            // A missing extra gives an empty list, and LoadContactData then skips the database
            // queries and shows no rows.
            _downloadedEventViews = !string.IsNullOrEmpty(eventViewsJSON) ? JsonConvert.DeserializeObject<List<EventView>>(eventViewsJSON) : new List<EventView>();
            SetContentView(Resource.Layout.lay_chat_new);

            _rootLayout = FindViewById<RelativeLayout>(Resource.Id.root_layout);
            _activityTitle = FindViewById<TextView>(Resource.Id.title);
            _searchView = FindViewById<SearchView>(Resource.Id.searchview);
            _progressLayout = FindViewById<LinearLayout>(Resource.Id.progress_layout);
            _listView = FindViewById<StickyListHeaders.StickyListHeadersListView>(Resource.Id.listView);

            // background image
            SetBackgroundImage();

            // title
            var foregroundColor = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T2);
            _activityTitle.Text = StringConfig.chat_contacts_title;
            FontUtil.StyleAsActivityTitle(foregroundColor, _activityTitle);

            // Tapping anywhere on the search view expands it as if its action view had been
            // opened.
            _searchView.Click += (sender, args) =>
            {
                _searchView.OnActionViewExpanded();
            };

            _searchView.QueryTextChange += (s, e) =>
            {
                _chatNewRoomItemAdapter.Filter(e.NewText);
            };

            // search view
            _searchView.SetIconifiedByDefault(false);
            _searchView.SetQueryHint(StringConfig.participants_searchbar_Text);
            ShapeUtil.ApplyRectBorderBackground(2, EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T2), Android.Graphics.Color.Transparent, _searchView);
            // The text field inside SearchView is a platform view, so its id is looked up by name
            // from the android package in order to style the typed text.
            var searchEditTextViewId = _searchView.Context.Resources.GetIdentifier("android:id/search_src_text", null, null);
            _searchTextView = (TextView)_searchView.FindViewById(searchEditTextViewId);
            _searchTextView.SetTypeface(FontUtil.TypefaceSubTitle(this), TypefaceStyle.Normal);
            _searchTextView.SetTextColor(Android.Graphics.Color.Gray);
            var searchButtonIconId = _searchView.Context.Resources.GetIdentifier("android:id/search_button", null, null);

            // list view
            _chatNewRoomItemAdapter = new ChatNewRoomItemAdapter(this);
            _listView.ItemClick += ButtonClickOpenChatRoom;
            _listView.Adapter = _chatNewRoomItemAdapter;

            LoadContactData();
        }        

        #endregion        

        #region Data methods        

        /// <summary>
        /// This is async void, so OnCreate does not wait for it and exceptions do not reach the
        /// caller. The list stays hidden behind the progress layout while the queries run and is
        /// shown again once the adapter has its data.
        /// </summary>
        private async void LoadContactData()
        {
            RunOnUiThread(() =>
            {
                _listView.Visibility = ViewStates.Gone;
                _progressLayout.Visibility = ViewStates.Visible;
            });

            var availableUsers = new List<IUser>();
            if ((_downloadedEventViews != null) && (_downloadedEventViews.Count > 0))
            {
                // get speakers
                var businessLayerSpeaker = new SpeakerManager(SQLiteConnectionDB.CreateInstance().conn);
                var businessLayerParticipant = new ParticipantManager(SQLiteConnectionDB.CreateInstance().conn);
                var speakerViews = await businessLayerSpeaker.GetSpeakerListWithoutHandler(_downloadedEventViews);
                var participantViews = await businessLayerParticipant.GetParticipantList(_downloadedEventViews);
                // Speakers are added before participants, but the ordering call below decides the
                // final order.
                availableUsers.AddRange(speakerViews);
                availableUsers.AddRange(participantViews);
                // GroupBy keeps groups and their members in source order, so the result stays in
                // this sorted order. For a duplicate id, the entry kept is whichever came first
                // after sorting; for example, a person with id 7 listed as both speaker and
                // participant appears twice before grouping and once after. Null entries are
                // removed before the grouping step because that step reads obj.id.
                availableUsers = availableUsers.OrderByLastNameFallbackFirstNameThenFirstName();

                // we need to remove possibly deleted accounts
                availableUsers.RemoveAll(obj => obj == null || (string.IsNullOrEmpty(obj.FirstName) && string.IsNullOrEmpty(obj.LastName)));

                // remove duplicates (same person with different role), keeping the first entry
                availableUsers = availableUsers.GroupBy(obj => obj.id).Select(group => group.First()).ToList();
            }

            _availableUsers = availableUsers;
            _chatNewRoomItemAdapter.SetData(_availableUsers);

            RunOnUiThread(() =>
            {
                _progressLayout.Visibility = ViewStates.Gone;
                _listView.Visibility = ViewStates.Visible;
            });
        }

        /// <summary>
        /// Guards against overlapping loads: while one call is awaiting LoadOfflineSpecificEvents,
        /// a second call returns an empty list at once instead of starting another load.
        /// </summary>
        private async Task<List<EventView>> LoadEventViews(string[] eventGuidStrings)
        {
            if (_isLoadingEventViews)
            {
                return new List<EventView>();
            }
            _isLoadingEventViews = true;

            var eventViews = await LoadDataUtil.LoadOfflineSpecificEvents(this, eventGuidStrings);
            _isLoadingEventViews = false;
            return eventViews;
        }
        #endregion

        #region Style methods        
        /// <summary>
        /// Uses the current conference's background image asset and falls back to its C2 color when
        /// the asset yields no drawable.
        /// </summary>
        private void SetBackgroundImage()
        {
            using (BitmapDrawable drawable = ImageUtil.LoadAssetBackgroundBitmapDrawable(this, Assets, AppThemeProperties.CurrentConference.Color.BackgroundImageFilename))
            {
                if (drawable != null)
                {
                    _rootLayout.Background = drawable;
                }
                else
                {
                    _rootLayout.SetBackgroundColor(EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.C2));
                }
            }
        }                
        #endregion

        #region Clickhandler
        private async void ButtonClickOpenChatRoom(object sender, AdapterView.ItemClickEventArgs args)
        {
            // The tapped position indexes the adapter directly, so it must refer to the list the
            // adapter is currently showing. The partner's id and full name are what
            // GetOrCreateAndUpdateChannel receives.
            var userView = _chatNewRoomItemAdapter[args.Position];
            var chatHelper = App.CreateChatHelperInstance(this, _appUserView.id);
            var channelView = await chatHelper.Manager.GetOrCreateAndUpdateChannel(userView.id, userView.FullName);

            // hand over chatChannel to the next activity            
            var intent = new Android.Content.Intent(this, typeof(ChatRoomActivity));
            intent.PutExtra("AppUserViewJSON", JsonConvert.SerializeObject(_appUserView));
            intent.PutExtra("ChatChannelViewJSON", JsonConvert.SerializeObject(channelView));
            StartActivity(intent);
            OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);
            // Finishing removes the picker from the back stack, so leaving the chat room skips
            // past this screen.
            Finish();
        }
        #endregion

        #region Override methods
        /// <summary>
        /// The reverse slide, in from the left and out to the right, mirrors the forward transition
        /// used when opening a chat room.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_out_right);
        }
        #endregion
    }
}
