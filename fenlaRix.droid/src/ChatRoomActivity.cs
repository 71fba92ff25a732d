/*
 * Shows one chat conversation. The activity reads the current user and the chat channel from JSON
 * intent extras, fills a ListView of message bubbles, and subscribes to the chat manager's history
 * and new-message events only between OnStart and OnStop. On each start it requests the channel
 * history, and the reply replaces the adapter's list and scrolls to the end. A message the user
 * sends is appended locally once the send completes. A loading panel hides the list until the
 * history reply arrives or a five-second timeout passes, and the adapter picks one of two row
 * layouts and color pairs depending on whether the sender is the current user.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using fenlaRix.droid.data;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using Newtonsoft.Json;

namespace fenlaRix.droid
{
	/// <summary>
	/// Portrait only; AdjustResize shrinks the window when the keyboard opens, so the input row
	/// stays visible above it.
	/// </summary>
	[Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait,
	          WindowSoftInputMode = SoftInput.AdjustResize,
	          Theme = "@style/Fenlarix.ThemeDefault")]
	public class ChatRoomActivity : Activity
	{
		/// <summary>
		/// Set in OnCreate and never left null there: a missing or unreadable extra falls back to
		/// an empty ChatChannelView, so later member access does not throw.
		/// </summary>
		public ChatChannelView ChatChannel { get; private set; }
		private AppUserView _appUserView;

		/// <summary>
		/// Created in OnCreate for the user's id; its Manager raises the history and new-message
		/// events this activity subscribes to in OnStart.
		/// </summary>
		private AndroidChatHelper _chatHelper;

		private LinearLayout _rootLayout;
		private TextView _activityTitle;
		private EditText _messageInput;
		private ListView _messagesList;
		private LinearLayout _progressLayout;
		private Button _buttonSend;

		private ChatRoomItemAdapter _chatRoomItemAdapter;

		/// <summary>
		/// Upper bound, in milliseconds, for how long the loading panel stays up when no history
		/// reply arrives.
		/// </summary>
		private const int REFRESHING_ANIMATION_TIMEOUT_MS = 5000;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			// get current app user
			string appUserViewJson = Intent.GetStringExtra("AppUserViewJSON");
			// An absent or empty extra gives null here, and the check below swaps in an empty view
			// instead of failing.
			_appUserView = (!string.IsNullOrEmpty(appUserViewJson)) ? JsonConvert.DeserializeObject<AppUserView>(appUserViewJson) : null;
			if (_appUserView == null)
			{
				LogUtil.Error(this, "JSON data for app user view not readable in intent!");
				_appUserView = new AppUserView();
			}

			string chatChannelViewJson = Intent.GetStringExtra("ChatChannelViewJSON");
			ChatChannel = !string.IsNullOrEmpty(chatChannelViewJson) ? JsonConvert.DeserializeObject<ChatChannelView>(chatChannelViewJson) : null;
			if (ChatChannel == null)
			{
				LogUtil.Error(this, "JSON data for chat channel view not readable in intent!");
				ChatChannel = new ChatChannelView();
			}

			// Must follow the user setup above, because it uses _appUserView.id; with the fallback
			// view that is whatever id an empty AppUserView carries.
			_chatHelper = App.CreateChatHelperInstance(this, _appUserView.id);

			SetContentView(Resource.Layout.ChatRoom);

			_rootLayout = FindViewById<LinearLayout>(Resource.Id.root_layout);
			_activityTitle = FindViewById<TextView>(Resource.Id.activity_title);
			_messagesList = FindViewById<ListView>(Resource.Id.chat_room_list);
			_progressLayout = FindViewById<LinearLayout>(Resource.Id.progress_layout);

			_messageInput = FindViewById<EditText>(Resource.Id.chat_room_message_inputfield);
			_buttonSend = FindViewById<Button>(Resource.Id.chat_room_send_btn);

			// load background bitmap from file into drawable
			SetBackgroundImage();

			Color t2 = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T2);

			FontUtil.StyleAsActivityTitle(t2, _activityTitle);
			_activityTitle.Gravity = GravityFlags.CenterHorizontal;
			_activityTitle.Text = ChatChannel.ChatPartnerName;

			FontUtil.StyleAsButtonText(t2, _buttonSend);
			_buttonSend.Text = StringConfig.chat_send_button_caption;

			// add rect border with white content to input field
			ShapeUtil.ApplyRectBorderBackground(1, Color.LightGray, Color.White, _messageInput);

			// configure visual content in fields
			_messageInput.Hint = StringConfig.chat_message_input_placeholder;

			// attach events
			_buttonSend.Click += ButtonClickSendMessage;

			// The adapter gets the same user id so it can tell the user's own messages from the
			// partner's.
			_chatRoomItemAdapter = new ChatRoomItemAdapter(this, _appUserView.id);
			_messagesList.Adapter = _chatRoomItemAdapter;

			// The list stays hidden until Manager_HistoryReceived or the timeout handler calls
			// HideLoading.
			ShowLoading();
			// Async void and not awaited, so OnCreate returns at once while the timer runs.
			StartRefreshingAnimationTimeoutHandler();
		}

		/// <summary>
		/// The handlers are attached on start and removed on stop, so they run only while the
		/// screen is visible; the history is requested after them, so its reply is not missed.
		/// </summary>
		protected override void OnStart()
		{
			base.OnStart();
			_chatHelper.RegisterActivity(this);
			_chatHelper.Manager.HistoryReceived += Manager_HistoryReceived;
			_chatHelper.Manager.ChannelGotNewMessage += Manager_ChannelGotNewMessage;
			UpdateChatData();
		}

		/// <summary>
		/// OnStart, which follows, requests the history again, because events were not received while
		/// stopped.
		/// </summary>
		protected override void OnRestart()
		{
			base.OnRestart();
		}

		protected override void OnStop()
		{
			base.OnStop();
			_chatHelper.UnregisterActivity(this);

			try
			{
				_chatHelper.Manager.HistoryReceived -= Manager_HistoryReceived;
				_chatHelper.Manager.ChannelGotNewMessage -= Manager_ChannelGotNewMessage;
			}
			catch (Exception e) { LogUtil.Error(this, "Manager_HistoryReceived/Manager_ChannelGotNewMessage was removed from events in ChatHelper.Manager.HistoryReceived/ChannelGotNewMessage without being added!", e); }
		}

		/// <summary>
		/// Waits the timeout, then hides the loading panel only if it is still visible. If the
		/// history reply came first, the check makes this step do nothing.
		/// </summary>
		private async void StartRefreshingAnimationTimeoutHandler()
		{
			await Task.Delay(REFRESHING_ANIMATION_TIMEOUT_MS);

			RunOnUiThread(() => {
				if (_progressLayout.Visibility == ViewStates.Visible)
				{
					HideLoading();
				}
			});
		}

		/// <summary>
		/// Requests the history without awaiting it, because the reply arrives through
		/// HistoryReceived. It then zeroes the local unread count and awaits OpenedChannel for the
		/// chat partner.
		/// </summary>
		private async void UpdateChatData()
		{
			_chatHelper.Manager.GetHistory(ChatChannel);
			ChatChannel.UnreadMessages = 0;
			await _chatHelper.Manager.OpenedChannel(ChatChannel.FK_ChatPartner);
		}

		/// <summary>
		/// Appends one incoming message directly; unlike the event handlers below, it does not
		/// switch to the UI thread itself.
		/// </summary>
		public void MessageReceived(ChatManager.MessageReceivedEventArgs args)
		{
			_chatRoomItemAdapter.AppendData(args.MessageView);
		}

		/// <summary>
		/// Copies Messages into a local so the posted lambda captures only the list. The adapter
		/// update and scroll are posted to the UI thread, and HideLoading posts its own UI work.
		/// </summary>
		public void Manager_HistoryReceived(object sender, ChatManager.HistoryReceivedEventArgs args)
		{
			var messages = args.Messages;
			RunOnUiThread(() => {
				_chatRoomItemAdapter.SetData(messages);
				ScrollDown();
			});
			HideLoading();
		}

		/// <summary>
		/// Only scrolls to the newest row; this handler does not add anything to the adapter.
		/// </summary>
		public void Manager_ChannelGotNewMessage(object sender, ChatManager.NewMessageForChannelEventArgs args)
		{
			RunOnUiThread(() => {
				ScrollDown();
			});
		}

		/// <summary>
		/// Sends the input text with the user's first and last name joined by one space as the
		/// sender name. The input is cleared and the returned view appended only after the await
		/// completes; a null result is ignored by AppendData.
		/// </summary>
		private async void ButtonClickSendMessage(object sender, EventArgs args)
		{
            ChatMessageView sendMessageView = await _chatHelper.Manager.SendMessage(ChatChannel, _messageInput.Text, $"{_appUserView.FirstName} {_appUserView.LastName}");
			_messageInput.Text = null;
			_chatRoomItemAdapter.AppendData(sendMessageView);
		}

		/// <summary>
		/// Uses the theme's background image asset, and if none can be loaded, falls back to the
		/// theme's C2 color.
		/// </summary>
		private void SetBackgroundImage()
		{
			using (var bitmapDrawable = ImageUtil.LoadAssetBackgroundBitmapDrawable(this, Assets, AppThemeProperties.CurrentConference.Color.BackgroundImageFilename))
			{
				if (bitmapDrawable != null)
				{
					_rootLayout.Background = bitmapDrawable;
				}
				else
				{
					_rootLayout.SetBackgroundColor(EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.C2));
				}
			}
		}

		/// <summary>
		/// Both visibility helpers post to the UI thread, so they can be called from any thread,
		/// and each swaps the list and the progress panel so only one is shown.
		/// </summary>
		private void ShowLoading()
		{
			RunOnUiThread(() => {
				_messagesList.Visibility = ViewStates.Gone;
				_progressLayout.Visibility = ViewStates.Visible;
			});
		}

		private void HideLoading()
		{
			RunOnUiThread(() => {
				_progressLayout.Visibility = ViewStates.Gone;
				_messagesList.Visibility = ViewStates.Visible;
			});
		}

		/// <summary>
		/// Hides the soft keyboard for the window of the given activity's focused view.
		/// </summary>
		public void HideKeyboard(Activity activity)
		{
			InputMethodManager inputManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
			inputManager.HideSoftInputFromWindow(activity.CurrentFocus.WindowToken, HideSoftInputFlags.None);
		}

		/// <summary>
		/// Selects the last row, which brings the newest message into view.
		/// </summary>
		private void ScrollDown()
		{
			_messagesList.SetSelection(_messagesList.Count-1);
		}

		/// <summary>
		/// Replaces the default exit transition with a fade in and fade out.
		/// </summary>
		public override void OnBackPressed()
		{
			base.OnBackPressed();
			OverridePendingTransition(Resource.Animation.fenlarix_activity_in_fade_in, Resource.Animation.fenlarix_activity_out_fade_out);
		}

	}

	/// <summary>
	/// Backs the chat ListView with a list of ChatMessageView, and styles each row by comparing its
	/// SenderId with the current user's id.
	/// </summary>
	public class ChatRoomItemAdapter : BaseAdapter<ChatMessageView>
	{
		/// <summary>
		/// _t1 and _c1 are the text and bubble colors for the user's own messages, _t3 and _c3
		/// those for partner messages; all are read once from the current conference theme.
		/// </summary>
		private readonly Color _t1;
		private readonly Color _c1;
		private readonly Color _t3;
		private readonly Color _c3;

		private readonly Activity _activity;
		private readonly Guid _appUserGuid;

		/// <summary>
		/// Starts empty, is replaced wholesale by SetData and is extended by AppendData.
		/// </summary>
		private List<ChatMessageView> _chatMessages;

		public ChatRoomItemAdapter(Activity activity, Guid appUserGuid)
		{
			_activity = activity;
			_appUserGuid = appUserGuid;
			_chatMessages = new List<ChatMessageView>();

			_t1 = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T1);
			_c1 = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.C1);
			_t3 = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T3);
			_c3 = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.C3);
		}

		public override int Count { get { return _chatMessages.Count; } }
		/// <summary>
		/// Returns null; the adapter's own code reads items through the typed indexer instead.
		/// </summary>
		public override Java.Lang.Object GetItem(int position)
		{
			//Not needed since we do not use the item. Instead we use [int position]
			return null;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		/// <summary>
		/// A position outside 0..Count-1 returns null instead of throwing.
		/// </summary>
		public override ChatMessageView this[int position]
		{
			get
			{
				if ((position < 0) || (position >= Count))
				{
					return null;
				}
				return _chatMessages[position];
			}
		}

		/// <summary>
		/// Two row layouts, so the ListView recycles own and partner rows separately, and a
		/// convertView passed to GetView already has the matching layout.
		/// </summary>
		public override int ViewTypeCount
		{
			get
			{
				return 2; // other, own message
			}
		}

		/// <summary>
		/// Returns 0 for the user's own message and 1 for a partner message, matching the layout
		/// chosen in GetView; an out-of-range position gives -1.
		/// </summary>
		public override int GetItemViewType(int position)
		{
			ChatMessageView messageView = this[position];
			if (messageView == null)
			{
				return -1;
			}

			return (messageView.SenderId == _appUserGuid) ? 0 : 1;
		}

		/// <summary>
		/// Copies the list, so later changes to the caller's list do not reach the adapter; a null
		/// argument leaves the current data unchanged.
		/// </summary>
		public void SetData(List<ChatMessageView> messages)
		{
			if (messages == null)
			{
				return;
			}

			_chatMessages = new List<ChatMessageView>(messages);

			NotifyDataSetChanged();
		}

		public void AppendData(ChatMessageView message)
		{
			if (message == null)
			{
				return;
			}

			_chatMessages.Add(message);
			NotifyDataSetChanged();
		}

		public void AppendData(List<ChatMessageView> messages)
		{
			if (messages == null)
			{
				return;
			}

			_chatMessages.AddRange(messages);
			NotifyDataSetChanged();
		}

		/// <summary>
		/// Inflates a layout by sender only when no view is recycled, and stores a ViewHolder in
		/// Tag so reused rows skip FindViewById. Text style, bubble tint and message text are set
		/// on every call, for new and recycled rows alike.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			ChatMessageView messageView = this[position];
			bool isPartnerMessage = messageView.SenderId != _appUserGuid;
			Color foreground;
			Color background;

			if (isPartnerMessage)
			{
				foreground = _t3;
				background = _c3;
			}
			else
			{
				foreground = _t1;
				background = _c1;
			}

			ViewHolder holder = null;
			if (convertView == null)
			{
				if (isPartnerMessage)
				{
					convertView = _activity.LayoutInflater.Inflate(Resource.Layout.ChatRoom_Item, null);
				}
				else
				{
					convertView = _activity.LayoutInflater.Inflate(Resource.Layout.ChatRoom_Item_Own, null);
				}

				holder = new ViewHolder
				{
					MessageBubbleLayout = convertView.FindViewById<LinearLayout>(Resource.Id.chat_room_item_bubble),
					Message = convertView.FindViewById<TextView>(Resource.Id.chat_room_item_message)
				};
				convertView.Tag = holder;
			}
			else
			{
				holder = (ViewHolder)convertView.Tag;
			}

			FontUtil.StyleAsInlineSubTitleMedium(foreground, holder.Message);

			// Tints the bubble's background drawable with the row's color, and skips the tint when
			// the bubble has no background.
			holder.MessageBubbleLayout.Background?.SetColorFilter(background, PorterDuff.Mode.SrcAtop);
			holder.Message.Text = messageView.Message;

			return convertView;
		}

		/// <summary>
		/// Derives from Java.Lang.Object so it can be stored in an Android view's Tag.
		/// </summary>
		private class ViewHolder : Java.Lang.Object
		{
			public LinearLayout MessageBubbleLayout;
			public TextView Message;

			public ViewHolder() { }
		}

	}
}
