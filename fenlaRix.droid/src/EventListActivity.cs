using System;
using System.Collections.Generic;
using System.Linq;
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
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace fenlaRix.droid
{
    /// <summary>
    /// The list of events after splash and login, filtered by name and city. A downloaded event
    /// opens its menu, any other the download screen. Callers start it with ClearTop, so it stays
    /// at the bottom of the back stack.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Fenlarix.ThemeDefault")]
    public class EventListActivity : Activity
    {
        /// <summary>
        /// The city choice meaning no city filter; EventListItemAdapter compares it exactly.
        /// </summary>
        private const string AllCities = "Select All";

        private AppUserView _appUserView;
        private List<EventView> _eventList = new List<EventView>();
        private EventListItemAdapter _adapter;
        private string _searchText = "";
        private string _city = AllCities;

        private RelativeLayout _rootLayout;
        private TextView _activityTitle;
        private ImageButton _buttonMenu;
        private ImageButton _buttonChat;
        private RelativeLayout _searchLayout;
        private SearchView _searchView;
        private Button _buttonCity;
        private ListView _listView;
        private LinearLayout _emptyStateLayout;
        private TextView _emptyStateTitle;
        private TextView _emptyStateMessage;
        private LinearLayout _progressLayout;

        /// <summary>
        /// async void: the list fills once user and events are there. The splash passes both; the
        /// other callers (login, sign-up, profile, notification) pass nothing, so they are loaded
        /// here.
        /// </summary>
        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.EventListLayout);

            _rootLayout = FindViewById<RelativeLayout>(Resource.Id.relativeLayoutEventListRoot);
            _activityTitle = FindViewById<TextView>(Resource.Id.textViewEventListTitle);
            _buttonMenu = FindViewById<ImageButton>(Resource.Id.imageButtonEventListMenu);
            _buttonChat = FindViewById<ImageButton>(Resource.Id.imageButtonEventListChat);
            _searchLayout = FindViewById<RelativeLayout>(Resource.Id.relativeLayoutEventListSearch);
            _searchView = FindViewById<SearchView>(Resource.Id.searchViewEventList);
            _buttonCity = FindViewById<Button>(Resource.Id.buttonEventListCity);
            _listView = FindViewById<ListView>(Resource.Id.listViewEventList);
            _emptyStateLayout = FindViewById<LinearLayout>(Resource.Id.linearLayoutEventListEmptyState);
            _emptyStateTitle = FindViewById<TextView>(Resource.Id.textViewEventListEmptyTitle);
            _emptyStateMessage = FindViewById<TextView>(Resource.Id.textViewEventListEmptyMessage);
            _progressLayout = FindViewById<LinearLayout>(Resource.Id.linearLayoutEventListProgress);

            SetBackgroundImage();

            var foregroundColor = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T2);
            _activityTitle.Text = StringConfig.event_list_title;
            FontUtil.StyleAsActivityTitle(foregroundColor, _activityTitle);
            _buttonMenu.SetColorFilter(foregroundColor, PorterDuff.Mode.SrcAtop);
            _buttonChat.SetColorFilter(foregroundColor, PorterDuff.Mode.SrcAtop);
            FontUtil.StyleAsSearchLayout(_searchView, StringConfig.event_searchbar_Text, _searchLayout, EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.C1));
            _buttonCity.Text = AllCities;
            FontUtil.StyleAsButtonText(foregroundColor, _buttonCity);
            FontUtil.StyleAsInlineTitleMedium(foregroundColor, _emptyStateTitle);
            FontUtil.StyleAsInlineSubTitleMedium(foregroundColor, _emptyStateMessage);

            // Both buttons stay hidden until the user is known.
            _buttonMenu.Visibility = ViewStates.Gone;
            _buttonChat.Visibility = ViewStates.Gone;
            _emptyStateLayout.Visibility = ViewStates.Gone;

            _adapter = new EventListItemAdapter(this, _eventList);
            _listView.Adapter = _adapter;
            _listView.ItemClick += EventItemClickHandler;

            _searchView.QueryTextChange += (s, e) =>
            {
                _searchText = e.NewText;
                ApplyFilter();
            };
            _buttonCity.Click += (s, e) => OpenCityDialog();
            _buttonMenu.Click += (s, e) => StartWithUserAndEvents(typeof(AppMenuActivity), Resource.Animation.anim_slide_in, Resource.Animation.anim_slide_out);
            _buttonChat.Click += (s, e) => StartWithUserAndEvents(typeof(ChatsOverviewActivity), Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);

            // Index 0 is the user JSON and index 1 the event list JSON, as SplashActivity builds it.
            string[] appUserAndEventList = Intent.GetStringArrayExtra("AppUserAndEventList");
            List<EventView> events;
            if (appUserAndEventList != null && appUserAndEventList.Length == 2)
            {
                _appUserView = JsonConvert.DeserializeObject<AppUserView>(appUserAndEventList[0]);
                events = JsonConvert.DeserializeObject<List<EventView>>(appUserAndEventList[1]);
            }
            else
            {
                _appUserView = await LoadDataUtil.LoadAppUser(this);
                events = await LoadDataUtil.LoadEvents(this);
            }

            // A forced logout during the loads has already left for the login screen.
            if (IsFinishing)
                return;

            // The menu is there for every user; the chat only for a signed-in one.
            _buttonMenu.Visibility = AppThemeProperties.CurrentConference.ShowEventlistMenuButton ? ViewStates.Visible : ViewStates.Gone;
            bool signedIn = _appUserView != null && _appUserView.Email != AppThemeProperties.CurrentConference.DefaultAppUser.Email;
            _buttonChat.Visibility = AppThemeProperties.CurrentConference.ChatEnabled && signedIn ? ViewStates.Visible : ViewStates.Gone;

            OnDataReady(events);
        }

        /// <summary>
        /// Back from an event, its download state may have changed, so the saved list is read
        /// again.
        /// </summary>
        protected override async void OnRestart()
        {
            base.OnRestart();

            var events = await LoadDataUtil.LoadOfflineEventList(this, nameof(EventListActivity));
            if (events != null)
            {
                OnDataReady(events);
            }
        }

        /// <summary>
        /// Upcoming events come first, ended ones last. Null counts as no events. The current
        /// search and city stay applied.
        /// </summary>
        private void OnDataReady(List<EventView> events)
        {
            _eventList = events ?? new List<EventView>();
            _eventList.Sort(EventView.EventListSortHelper);
            _adapter.SetData(_eventList);
            _progressLayout.Visibility = ViewStates.Gone;
            ApplyFilter();
        }

        private void ApplyFilter()
        {
            if (_city == AllCities)
                _adapter.FilterByName(_searchText);
            else if (string.IsNullOrEmpty(_searchText))
                _adapter.FilterByCity(_city);
            else
                _adapter.FilterByNameAndCity(_searchText, _city);

            UpdateEmptyState();
        }

        /// <summary>
        /// With no events at all the empty state asks the user to log in and the filters are
        /// hidden; when only the filter matches nothing, it says so.
        /// </summary>
        private void UpdateEmptyState()
        {
            bool noEvents = _eventList.Count == 0;
            bool nothingShown = _adapter.Count == 0;

            _searchLayout.Visibility = noEvents ? ViewStates.Gone : ViewStates.Visible;
            _buttonCity.Visibility = noEvents ? ViewStates.Gone : ViewStates.Visible;
            _listView.Visibility = nothingShown ? ViewStates.Gone : ViewStates.Visible;
            _emptyStateLayout.Visibility = nothingShown ? ViewStates.Visible : ViewStates.Gone;

            _emptyStateTitle.Text = StringConfig.event_list_empty_state_message_title;
            _emptyStateTitle.Visibility = noEvents ? ViewStates.Visible : ViewStates.Gone;
            _emptyStateMessage.Text = noEvents ? StringConfig.event_list_empty_state_message : StringConfig.event_search_notfound_message;
        }

        /// <summary>
        /// Offers "Select All" and every city of the events in alphabetical order.
        /// </summary>
        private void OpenCityDialog()
        {
            var cities = new List<string> { AllCities };
            cities.AddRange(_eventList.Select(x => x.City).Where(x => !string.IsNullOrEmpty(x)).Distinct().OrderBy(x => x));

            new AlertDialog.Builder(this, Resource.Style.Fenlarix_ThemeBlack_Dialog_Alert)
                .SetItems(cities.ToArray(), (s, e) =>
                {
                    _city = cities[e.Which];
                    _buttonCity.Text = _city;
                    ApplyFilter();
                })
                .Create().Show();
        }

        private void EventItemClickHandler(object sender, AdapterView.ItemClickEventArgs e)
        {
            var eventView = _adapter.GetEventView(e.Position);

            // The backend refuses the data of an event the user is not registered for.
            if (!eventView.AccessAllowed)
            {
                new AlertDialog.Builder(this, Resource.Style.Theme_Fenlarix_AlertDialog)
                    .SetTitle(StringConfig.access_denied_title)
                    .SetMessage(StringConfig.access_denied_message)
                    .SetPositiveButton("Ok", (s, a) => { })
                    .Create().Show();
                return;
            }

            // Event JSON at index 0 and user JSON at index 1, as both targets read it.
            var intent = new Intent(this, eventView.IsDownloaded ? typeof(EventMenuActivity) : typeof(EventDownloadSalutationActivity));
            intent.PutExtra("EventAndUserInfo", new[] { JsonConvert.SerializeObject(eventView), JsonConvert.SerializeObject(_appUserView) });
            StartActivity(intent);
            OverridePendingTransition(Resource.Animation.push_left_in, Resource.Animation.push_left_out);
        }

        /// <summary>
        /// The app menu and the chats get the user and the downloaded events only: the profile
        /// lists those, and the chat finds its contacts in them.
        /// </summary>
        private void StartWithUserAndEvents(Type activityType, int enterAnimation, int exitAnimation)
        {
            var intent = new Intent(this, activityType);
            intent.PutExtra("AppUserViewJSON", JsonConvert.SerializeObject(_appUserView));
            intent.PutExtra("List<EventView>JSON", JsonConvert.SerializeObject(_eventList.Where(x => x.IsDownloaded).ToList()));
            StartActivity(intent);
            OverridePendingTransition(enterAnimation, exitAnimation);
        }

        private void SetBackgroundImage()
        {
            using (var drawable = ImageUtil.LoadAssetBackgroundBitmapDrawable(this, Assets, AppThemeProperties.CurrentConference.Color.BackgroundImageFilename))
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
    }
}
