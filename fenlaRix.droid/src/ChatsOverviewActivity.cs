/*
 * Shows the app user's chat channels, newest activity first, and opens a chat room for a tapped
 * channel or the contact picker from the new-chat button. OnCreate reads the user and event list
 * from intent JSON and keeps the raw strings to forward unchanged. It then creates the chat helper
 * for the user's id and starts the first load. The helper is registered with the activity between
 * OnStart and OnStop, and OnRestart reloads the channels when the user returns from another
 * screen. ReloadChatChannels fetches and sorts the channels and passes them to
 * ChatsOverviewItemAdapter, which keeps a full list and a displayed copy and binds each row
 * through a recycled ViewHolder.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.Entities;
using Newtonsoft.Json;
using Exception = System.Exception;

namespace fenlaRix.droid
{
    /// <summary>
    /// Portrait only, with the window resized when the soft keyboard opens.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.SensorPortrait, WindowSoftInputMode = SoftInput.AdjustResize, Theme = "@style/Fenlarix.ThemeDefault")]
    public class ChatsOverviewActivity : Activity
    {
        private AndroidChatHelper _chatHelper;
        /// <summary>
        /// The raw JSON strings are kept so the new-chat button can forward them exactly as
        /// received.
        /// </summary>
        private string _appUserViewJSON;        
        private string _listEventViewsJSON;

        private AppUserView _appUserView;        
        private bool _isLoadingEventViews;
        private List<EventView> _downloadedEventViews;        
        private ChatsOverviewItemAdapter _chatsOverviewItemAdapter;
        private RelativeLayout _rootLayout;
        private TextView _activityTitle;
        private ImageButton _buttonNewChat;        
        private View _headerSeparatorBar;
        private LinearLayout _contentLayout;
        private LinearLayout _progressLayout;
        private ListView _listView;

        #region Lifecyle methods
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            _appUserViewJSON = Intent.GetStringExtra("AppUserViewJSON");
            _appUserView = !string.IsNullOrEmpty(_appUserViewJSON) ? JsonConvert.DeserializeObject<AppUserView>(_appUserViewJSON) : null;

            if (_appUserView == null)
            {
                LogUtil.Error(this, "JSON data for app user view not readable in intent!");
                // Unlike ChatNewRoomActivity, a missing user is replaced with a fresh AppUserView,
                // so the chat helper below and later serialization get an object rather than null.
                _appUserView = new AppUserView();
            }

            _listEventViewsJSON = Intent.GetStringExtra("List<EventView>JSON");
            _downloadedEventViews = !string.IsNullOrEmpty(_listEventViewsJSON) ? JsonConvert.DeserializeObject<List<EventView>>(_listEventViewsJSON) : new List<EventView>();

            // The helper is built once here with the user's id and is used by the lifecycle
            // methods and GetChatChannels.
            _chatHelper = App.CreateChatHelperInstance(ApplicationContext, _appUserView.id);

            SetContentView(Resource.Layout.lay_chat_overview);

            _rootLayout = FindViewById<RelativeLayout>(Resource.Id.root_layout);
            _activityTitle = FindViewById<TextView>(Resource.Id.title);
            // The view with this id serves as the new-chat button in this layout.
            _buttonNewChat = FindViewById<ImageButton>(Resource.Id.button_speaker_contact_request);
            _headerSeparatorBar = FindViewById<View>(Resource.Id.header_separator_bar);
            _contentLayout = FindViewById<LinearLayout>(Resource.Id.container);
            _progressLayout = FindViewById<LinearLayout>(Resource.Id.progress_layout);
            _listView = FindViewById<ListView>(Resource.Id.listView);

            SetBackgroundImage();

            // title
            var foregroundColor = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T2);
            _activityTitle.Text = StringConfig.chat_title;
            FontUtil.StyleAsActivityTitle(foregroundColor, _activityTitle);            
            _activityTitle.Gravity = GravityFlags.Center;

            // send button (upper right on screen, beside title)
            _buttonNewChat.SetColorFilter(foregroundColor, PorterDuff.Mode.SrcAtop);
            // The SrcAtop filter above recolors only the icon's opaque pixels, so the button,
            // title and this bar all share the T2 color.
            _headerSeparatorBar.SetBackgroundColor(foregroundColor);
            _contentLayout.SetBackgroundColor(Android.Graphics.Color.White);
            _buttonNewChat.Click += (sender, args) =>
            {
                // The strings are passed on as received, so a missing extra here is also missing
                // there, and ChatNewRoomActivity falls back as it does for absent data. This
                // activity is not finished, so pressing back in the picker returns here and
                // OnRestart reloads the list.
                var intent = new Android.Content.Intent(this, typeof(ChatNewRoomActivity));
                intent.PutExtra("AppUserViewJSON", _appUserViewJSON);
                intent.PutExtra("List<EventView>JSON", _listEventViewsJSON);
                StartActivity(intent);
                OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);
            };

            // list view
            _chatsOverviewItemAdapter = new ChatsOverviewItemAdapter(this);
            _listView.ItemClick += ButtonClickOpenChatRoom;
            _listView.Adapter = _chatsOverviewItemAdapter;

            LoadChatChannelDataInitially();
        }
        /// <summary>
        /// Registration with the helper lasts only while the activity is started; OnStop undoes it,
        /// so each OnStart must be matched by the OnStop below.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            _chatHelper.RegisterActivity(this);
        }
        /// <summary>
        /// OnRestart runs only when coming back from the stopped state, not on first launch, so the
        /// first load comes from OnCreate and later ones from here.
        /// </summary>
        protected override void OnRestart()
        {
            base.OnRestart();
            ReloadChatChannels();
        }
        protected override void OnStop()
        {
            base.OnStop();
            _chatHelper.UnregisterActivity(this);
        }

        #endregion        

        #region Data methods        
        /// <summary>
        /// Hides the list behind the progress layout, starts the reload, then shows the list again.
        /// </summary>
        private void LoadChatChannelDataInitially()
        {
            RunOnUiThread(() =>
            {
                _listView.Visibility = ViewStates.Gone;
                _progressLayout.Visibility = ViewStates.Visible;
            });

            ReloadChatChannels();

            RunOnUiThread(() =>
            {
                _progressLayout.Visibility = ViewStates.Gone;
                _listView.Visibility = ViewStates.Visible;
            });
        }

        /// <summary>
        /// This is public, so code outside this class can ask for a refresh. A null result from
        /// GetChatChannels reaches SetData, which ignores it and leaves the current rows.
        /// </summary>
        public async void ReloadChatChannels()
        {
            var channels = await GetChatChannels();

            RunOnUiThread(() =>
            {
                _chatsOverviewItemAdapter?.SetData(channels);
            });
        }

        private async Task<List<ChatChannelView>> GetChatChannels()
        {
            if (_appUserView == null)
            {
                return null;
            }

            var channelViews = await _chatHelper.Manager.GetChannelList();
            // Comparing y with x gives descending order: with x at 09:00 and y at 11:00,
            // y.CompareTo(x) is positive, so y is placed before x and the newest conversation
            // comes first. List.Sort is not stable, so channels with equal timestamps may appear
            // in any order.
            channelViews.Sort((ChatChannelView x, ChatChannelView y) => y.LastTimestamp.CompareTo(x.LastTimestamp));
            return channelViews;
        }

        /// <summary>
        /// Same overlap guard as in ChatNewRoomActivity: a call made while a load is in progress
        /// gets an empty list.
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
        #endregion

        #region Clickhandler
        /// <summary>
        /// Unlike the contact picker, this activity stays open, so pressing back in the chat room
        /// returns to the overview, and OnRestart then refreshes it.
        /// </summary>
        private void ButtonClickOpenChatRoom(object sender, AdapterView.ItemClickEventArgs args)
        {
            var channelView = _chatsOverviewItemAdapter[args.Position];

            // hand over chatChannel to the next activity            
            var intent = new Android.Content.Intent(this, typeof(ChatRoomActivity));
            intent.PutExtra("AppUserViewJSON", JsonConvert.SerializeObject(_appUserView));
            intent.PutExtra("ChatChannelViewJSON", JsonConvert.SerializeObject(channelView));
            StartActivity(intent);
            OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);
        }
        #endregion

        #region Override methods
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_out_right);
        }
        #endregion
    }

    /// <summary>
    /// Backs the channel list: _chatHistoryAll holds the set last given to SetData, and
    /// _chatHistoryDisplayed is a separate copy that Count, the indexer and GetView read.
    /// </summary>
    public class ChatsOverviewItemAdapter : BaseAdapter<ChatChannelView>
    {

        #region Subclasses
        /// <summary>
        /// Derives from Java.Lang.Object so an instance can be stored in a view's Tag and found
        /// again when the row is recycled.
        /// </summary>
        private class ViewHolder : Java.Lang.Object
        {
            public LinearLayout ContainerLayout;
            public LinearLayout PersonImageContainer;
            public ImageView PersonImage;
            public TextView PersonName;
            public TextView ChatTimestamp;
            public TextView ChatMessage;
            public TextView ChatUnreadCounter;
        }
        #endregion

        #region Properties + private member
        private readonly Activity _activity;
        private List<ChatChannelView> _chatHistoryDisplayed;
        private List<ChatChannelView> _chatHistoryAll;
        private readonly Android.Graphics.Color _foregroundColor;
        private readonly Android.Graphics.Color _backgroundColor;
        #endregion

        #region Constructor
        public ChatsOverviewItemAdapter(ChatsOverviewActivity activity)
        {
            _activity = activity;
            _chatHistoryDisplayed = new List<ChatChannelView>();
            _chatHistoryAll = new List<ChatChannelView>();
            // Row text uses the theme's T3 color and row backgrounds use its C3 color; both are
            // read once when the adapter is built.
            _foregroundColor = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T3);
            _backgroundColor = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.C3);
        }
        #endregion

        #region BaseAdapter implementation
        /// <summary>
        /// The id is just the row position, so it changes whenever the displayed list changes.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }
        public override int Count
        {
            get { return _chatHistoryDisplayed.Count; }
        }
        public override ChatChannelView this[int position]
        {
            get { return _chatHistoryDisplayed[position]; }
        }
        #endregion
        #region Getter implementation
        public ChatChannelView GetParticipantItem(int position)
        {
            return this[position];
        }
        #endregion
        #region Setter implementation
        /// <summary>
        /// A null list is ignored and the previous rows stay. Otherwise the full list keeps the
        /// caller's reference while the displayed list gets its own copy, so replacing the
        /// displayed list never touches the full one.
        /// </summary>
        public void SetData(List<ChatChannelView> recentChats)
        {
            if (recentChats == null)
            {
                return;
            }

            _chatHistoryAll = recentChats;
            _chatHistoryDisplayed = new List<ChatChannelView>(recentChats);
            NotifyDataSetChanged();
        }
#endregion

#region Inflation and data target assignment
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ViewHolder viewHolder;
            var chatChannel = this[position];

            // if this is not a recycled view, create the view and assign
            if (convertView == null)
            {
                // Inflating with a null parent creates a new row, and the holder caches its child
                // views so a recycled row skips the FindViewById lookups.
                convertView = _activity.LayoutInflater.Inflate(Resource.Layout.chats_overview_list_item, null);
                viewHolder = new ViewHolder()
                {
                    ContainerLayout = convertView.FindViewById<LinearLayout>(Resource.Id.container),
                    PersonImageContainer = convertView.FindViewById<LinearLayout>(Resource.Id.image_container),
                    PersonImage = convertView.FindViewById<ImageView>(Resource.Id.person_image),
                    PersonName = convertView.FindViewById<TextView>(Resource.Id.person_name),
                    ChatTimestamp = convertView.FindViewById<TextView>(Resource.Id.chat_timestamp),
                    ChatMessage = convertView.FindViewById<TextView>(Resource.Id.chat_message),
                    ChatUnreadCounter = convertView.FindViewById<TextView>(Resource.Id.chat_unread)
                };
                convertView.Tag = viewHolder;
            } 
            else
            {
                viewHolder = (ViewHolder)convertView.Tag;
            }

            // Populate the view with the given view model data
            if (chatChannel != null)
            {
                // styling
                FontUtil.StyleAsChatOverviewTitleMedium(_foregroundColor, viewHolder.PersonName);
                // Styling is reapplied on every bind because a recycled row may come from any
                // earlier position.
                FontUtil.StyleAsInlineSubTitleSmall(_foregroundColor, viewHolder.ChatTimestamp, viewHolder.ChatMessage, viewHolder.ChatUnreadCounter);
                viewHolder.ChatUnreadCounter.SetTypeface(FontUtil.TypefaceSubTitle(_activity), TypefaceStyle.Italic);

                // name
                viewHolder.PersonName.Text = chatChannel.ChatPartnerName;

                // message details
                if (!string.IsNullOrEmpty(chatChannel.LastMessage))
                {
                    // Timestamp, message and unread count are shown only when the channel has a
                    // last message. The else branch clears all three so a recycled row does not
                    // keep the previous channel's text.
                    viewHolder.ChatTimestamp.Text = LocalizationUtil.FormatAsChatOverviewDate(chatChannel.LastTimestamp);
                    viewHolder.ChatMessage.Text = chatChannel.LastMessage;
                    // The count gets a trailing space, so 3 unread messages show as "3 " and zero
                    // shows nothing.
                    viewHolder.ChatUnreadCounter.Text = chatChannel.UnreadMessages > 0 ? chatChannel.UnreadMessages.ToString() + " " : "";
                }
                else
                {
                    viewHolder.ChatTimestamp.Text = "";
                    viewHolder.ChatMessage.Text = "";
                    viewHolder.ChatUnreadCounter.Text = "";
                }

                viewHolder.ContainerLayout.SetBackgroundColor(_backgroundColor);

                // empty, because image bitmaps may be cashed and used by another cell with other image (e.g. "empty" one)
                if (viewHolder.PersonImage.Drawable != null)
                {
                    var drawable = viewHolder.PersonImage.Drawable;
                    viewHolder.PersonImage.SetImageDrawable(null);
                    drawable.Dispose();
                }
                // The image container is hidden on every bind, so rows show no picture after the
                // old drawable is released.
                viewHolder.PersonImageContainer.Visibility = ViewStates.Gone;
            }

            return convertView;
        }
#endregion

#region Filterable implement
        public void Filter(string search)
        {
            if (!string.IsNullOrEmpty(search))
            {
                NotifyDataSetChanged();
            }
            else
            {
                // An empty or null query restores the displayed rows as a fresh copy of the full
                // list.
                _chatHistoryDisplayed = new List<ChatChannelView>(_chatHistoryAll);
                NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Returns the displayed list itself rather than a copy, so a caller that changes it
        /// changes what the adapter shows.
        /// </summary>
        public List<ChatChannelView> GetFilteredData(string search)
        {
            if (string.IsNullOrEmpty(search))
            {
                _chatHistoryDisplayed = new List<ChatChannelView>(_chatHistoryAll);
            }
            return _chatHistoryDisplayed;
        }
        #endregion
    }
}
