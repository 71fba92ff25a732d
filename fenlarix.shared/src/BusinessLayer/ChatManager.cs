/*
 * Handles one user's one-to-one chat on PubNub through ChatAccess, and mirrors each conversation
 * as a ChatChannelView row in SQLite. Every user has an invitation channel. Sending publishes to
 * the partner's invitation channel and to a shared conversation channel, whose name both sides
 * derive from the two user ids. GoOnline subscribes to the user's own invitation channel and
 * conversation group, then requests invitation history since the last stored timestamp. Incoming
 * messages and history arrive through ChatAccess events and reach channel rows through
 * UpdateChatChannel, which stores only newer messages. GoOffline detaches the handlers and
 * unsubscribes.
 */
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using PubNubMessaging.Core;
using SQLite.Net.Async;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace fenlarix.shared.BusinessLayer
{
	public class ChatManager
	{
		private const string INVITATION_CHANNEL_POSTFIX = "invitation";
		private readonly SQLiteAsyncConnection _connectionToSQLite;
		/// <summary>
		/// Fixed per instance; every channel and group name below is derived from it.
		/// </summary>
		private Guid userId;
		private ChatAccess access;

		/// <summary>
		/// Public delegate fields rather than events, so callers can assign or invoke them
		/// directly.
		/// </summary>
		public EventHandler<MessageReceivedEventArgs> MessageReceived;
		public EventHandler<HistoryReceivedEventArgs> HistoryReceived;
		public EventHandler<NewMessageForChannelEventArgs> ChannelGotNewMessage;

		public ChatManager(SQLiteAsyncConnection conn, Guid userId)
		{
			_connectionToSQLite = conn;
			this.userId = userId;
			this.access = new ChatAccess(userId);
		}

		/// <summary>
		/// Adds the conversation channel to the user's group, so the group subscription covers it,
		/// then stores a local row. There is no check for an existing row;
		/// GetOrCreateAndUpdateChannel does that check.
		/// </summary>
		public async Task<ChatChannelView> CreateChannel(Guid chatPartnerId, string chatPartnerName)
		{
			string channelName = GetChannelname(chatPartnerId);
			this.access.AddChannelToGroup(channelName, GetConversationGroupName());
			ChatChannelAccess chatChannelAccess = await Access.Create<ChatChannelAccess>(_connectionToSQLite);
			return await chatChannelAccess.CreateChannel(channelName, chatPartnerId, chatPartnerName);
		}
		/// <summary>
		/// Android maps to GCM and iOS to APNS; None is reached only by values outside the two enum
		/// members. The registration is tied to the user's own invitation channel, which receives a
		/// copy of every message sent to this user.
		/// </summary>
		public void RegisterForPush(string devicePushToken, DeviceOS platform)
		{
			PubNubMessaging.Core.PushTypeService mPlatform;
			switch (platform)
			{
				case DeviceOS.Android:
					mPlatform = PushTypeService.GCM;
					break;
				case DeviceOS.iOS:
					mPlatform = PushTypeService.APNS;
					break;
				default:
					mPlatform = PushTypeService.None;
					break;
			}
			this.access.RegisterForPush(GetInvitationChannelName(userId), devicePushToken, mPlatform);
		}
		public void UnregisterForPush(string devicePushToken, DeviceOS platform)
		{
			PubNubMessaging.Core.PushTypeService mPlatform;
			switch (platform)
			{
				case DeviceOS.Android:
					mPlatform = PushTypeService.GCM;
					break;
				case DeviceOS.iOS:
					mPlatform = PushTypeService.APNS;
					break;
				default:
					mPlatform = PushTypeService.None;
					break;
			}
			this.access.UnregisterForPush(GetInvitationChannelName(userId), devicePushToken, mPlatform);
		}

		public async Task GoOnline()
		{
			this.access.MessageReceived += Access_MessageReceived;
			this.access.HistoryReceived += Access_HistoryReceived;
			this.access.Subscribe(GetInvitationChannelName(userId), GetConversationGroupName());
			ChatChannelAccess chatChannelAccess = await Access.Create<ChatChannelAccess>(_connectionToSQLite);
			ChatChannelView invitationChannel = await chatChannelAccess.GetOrCreateInvitationChannel(GetInvitationChannelName(userId));
			// History starts at the invitation channel's last stored timestamp, so only messages
			// after the last update are replayed.
			access.GetHistoy(GetInvitationChannelName(userId), invitationChannel.LastTimestamp.ToUniversalTime());
		}

		public void GoOffline()
		{
			try
			{
				this.access.MessageReceived -= Access_MessageReceived;
				this.access.HistoryReceived -= Access_HistoryReceived;
			}
			catch
			{
			}
			this.access.Unsubscribe();
		}

		public async Task<List<ChatChannelView>> GetChannelList()
		{
			ChatChannelAccess chatChannelAccess = await Access.Create<ChatChannelAccess>(_connectionToSQLite);
			// The invitation channel is stored as a channel row too, so it is filtered out here
			// and GetChannel never returns it.
			return (await chatChannelAccess.GetChannelList()).Where(channel => !channel.IsInvitationChannel).ToList();
		}

		public async Task<ChatChannelView> GetChannel(Guid chatPartnerId)
		{
			return (await GetChannelList()).FirstOrDefault(arg => arg.FK_ChatPartner == chatPartnerId);
		}

		public async Task<ChatChannelView> GetOrCreateAndUpdateChannel(Guid chatPartnerId, string chatPartnerName, ChatMessageView message = null)
		{
			ChatChannelView channel = await GetChannel(chatPartnerId);
			if (channel == null)
			{
				channel = await CreateChannel(chatPartnerId, chatPartnerName);
			}
			if (message != null)
			{
				await UpdateChatChannel(message, channel);
			}
			return channel;
		}

		public async Task<ChatMessageView> SendMessage(ChatChannelView channel, string message, string senderName)
		{
			// The partner's ChatManager listens on its own invitation channel, so this copy is
			// what reaches them. Only the message returned by the conversation publish updates the
			// local row.
			access.Publish(GetInvitationChannelName(channel.FK_ChatPartner), message, senderName);
			ChatMessageView msg = access.Publish(GetChannelname(channel.FK_ChatPartner), message, senderName);
			await UpdateChatChannel(msg, channel);
			return msg;
		}

		public void GetHistory(ChatChannelView channel)
		{
			// Invitation history resumes from LastTimestamp; conversation history is requested
			// from the reference date each time.
			if (channel.ChannelName == GetInvitationChannelName(userId))
			{
				access.GetHistoy(channel.ChannelName, channel.LastTimestamp);
				return;
			}
			access.GetHistoy(channel.ChannelName, SharedLayerConstants.UnixReferenceDate);
		}

		/// <summary>
		/// A channel for the partner must already exist, as the result is used without a null
		/// check.
		/// </summary>
		public async Task NewUnreadMessage(Guid chatPartnerId)
		{
			ChatChannelView channel = await GetChannel(chatPartnerId);
			channel.UnreadMessages++;
			ChatChannelAccess chatChannelAccess = await Access.Create<ChatChannelAccess>(_connectionToSQLite);
			await chatChannelAccess.InsertOrReplace(channel);
		}

		public async Task OpenedChannel(Guid chatPartnerId)
		{
			ChatChannelView channel = await GetChannel(chatPartnerId);
			if (channel == null)
			{
				return;
			}
			channel.UnreadMessages = 0;
			ChatChannelAccess chatChannelAccess = await Access.Create<ChatChannelAccess>(_connectionToSQLite);
			await chatChannelAccess.InsertOrReplace(channel);
		}

		internal async Task DeleteAllChannels()
		{
			ChatChannelAccess chatChannelAccess = await Access.Create<ChatChannelAccess>(_connectionToSQLite);
			await chatChannelAccess.DeleteAll();
		}

		/// <summary>
		/// Echoes of the user's own messages are ignored. The sender's conversation row is updated
		/// whichever channel the message came on. Only invitation-channel messages also advance the
		/// invitation timestamp and raise MessageReceived.
		/// </summary>
		private async void Access_MessageReceived(object sender, ChatAccess.MessageReceivedEventArgs e)
		{
			if (e.Message.SenderId == userId)
			{
				return;
			}
			ChatChannelView channel = await GetChannel(e.Message.SenderId);
			if (channel == null)
			{
				channel = await CreateChannel(e.Message.SenderId, e.Message.SenderName);
			}
			await UpdateChatChannel(e.Message, channel);
			if (e.Message.ChannelName.Equals(GetInvitationChannelName(userId)))
			{
				ChatChannelAccess chatChannelAccess = await Access.Create<ChatChannelAccess>(_connectionToSQLite);
				ChatChannelView invitationChannel = await chatChannelAccess.GetOrCreateInvitationChannel(GetInvitationChannelName(userId));
				await UpdateChatChannel(e.Message, invitationChannel);
				MessageReceived?.Invoke(this, new MessageReceivedEventArgs(e.Message));
			}
		}

		private async void Access_HistoryReceived(object sender, ChatAccess.HistoryReceivedEventArgs e)
		{
			// An empty or missing batch still raises HistoryReceived, with an empty list.
			if (e == null || e.Messages == null || e.Messages.Count == 0)
			{
				HistoryReceived?.Invoke(this, new HistoryReceivedEventArgs(new List<ChatMessageView>()));
				return;
			}
			else if (e.Messages[0].ChannelName.Equals(GetInvitationChannelName(userId)))
			{
				// Only each sender's newest message is applied. Example: sender A has messages at
				// 10:00 and 10:05, so after sorting 10:05 is last and updates A's row.
				IEnumerable<IGrouping<Guid, ChatMessageView>> groups = e.Messages.GroupBy(arg => arg.SenderId);
				foreach (IGrouping<Guid, ChatMessageView> group in groups)
				{
					bool success = false;
					int tries = 0;
					// Each sender gets up to three attempts; after the third failure that sender
					// is skipped without notice.
					while (!success && tries < 3)
					{
						try
						{
							List<ChatMessageView> list = group.ToList();
							list.Sort((x, y) => x.SendTime.CompareTo(y.SendTime));
							ChatMessageView lastMessage = list[list.Count - 1];
							ChatChannelAccess chatChannelAccess = await Access.Create<ChatChannelAccess>(_connectionToSQLite);
							ChatChannelView channel = await chatChannelAccess.GetChannel(lastMessage.SenderId);
							if (channel == null)
							{
								channel = await CreateChannel(lastMessage.SenderId, lastMessage.SenderName);
							}
							if (await UpdateChatChannel(lastMessage, channel))
							{
								// Handler exceptions are swallowed here, so a failing listener
								// does not count as a failed attempt and re-run the update.
								try
								{
									ChannelGotNewMessage?.Invoke(this, new NewMessageForChannelEventArgs(channel));
								}
								catch (Exception)
								{
								}
							}
							success = true;
						}
						catch (Exception)
						{
							++tries;
						}
					}
				}
			}
			else
			{
				try
				{
					// Listeners get the messages before the row is updated. The row is matched by
					// channel name and takes the last list element, unsorted, as its newest
					// message; any exception is swallowed.
					HistoryReceived?.Invoke(this, new HistoryReceivedEventArgs(e.Messages));

					ChatChannelAccess chatChannelAccess = await Access.Create<ChatChannelAccess>(_connectionToSQLite);
					ChatChannelView channel = await chatChannelAccess.GetChannel(e.Messages[0].ChannelName);
					if (channel != null)
					{
						await UpdateChatChannel(
							e.Messages[e.Messages.Count - 1],
							channel);
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// LastTimestamp is converted to UTC while SendTime is used as is, so SendTime is taken as
		/// UTC. Example: with 09:00Z stored, a 09:05Z message is written and returns true; a
		/// replayed 09:00Z message writes nothing and returns false.
		/// </summary>
		private async Task<bool> UpdateChatChannel(ChatMessageView message, ChatChannelView channel)
		{
			if (message != null && channel != null)
			{
				DateTime newMessageTimestamp = message.SendTime;
				DateTime oldMessageTimestamp = channel.LastTimestamp.ToUniversalTime();
				if (newMessageTimestamp > oldMessageTimestamp)
				{
					channel.LastMessage = message.Message;
					channel.LastTimestamp = message.SendTime;
					ChatChannelAccess chatChannelAccess = await Access.Create<ChatChannelAccess>(_connectionToSQLite);
					await chatChannelAccess.InsertOrReplace(channel);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Ids are ordered by case-insensitive string comparison, so both users build the same
		/// name. Example: user "3f…" and partner "a1…" give "ch-conversation-3f…_a1…" on both
		/// devices; equal ids take the first branch.
		/// </summary>
		private string GetChannelname(Guid partnerId)
		{
			if (string.Compare(userId.ToString(), partnerId.ToString(), StringComparison.OrdinalIgnoreCase) <= 0)
			{
				return "ch-conversation-" + userId.ToString() + "_" + partnerId.ToString();
			}
			return "ch-conversation-" + partnerId.ToString() + "_" + userId.ToString();
		}

		private string GetConversationGroupName()
		{
			return "cg-user-" + userId.ToString() + "-conversations";
		}

		private string GetInvitationChannelName(Guid id)
		{
			return "ch-user-" + id.ToString() + "-invitation";
		}

		/// <summary>
		/// Chooses the push service in RegisterForPush and UnregisterForPush.
		/// </summary>
		public enum DeviceOS
		{
			Android,
			iOS
		}

		public class MessageReceivedEventArgs : EventArgs
		{
			public ChatMessageView MessageView { get; private set; }

			public MessageReceivedEventArgs(ChatMessageView message)
			{
				MessageView = message;
			}
		}

		public class HistoryReceivedEventArgs : EventArgs
		{
			public List<ChatMessageView> Messages { get; private set; }

			public HistoryReceivedEventArgs(List<ChatMessageView> messages)
			{
				Messages = messages;
			}
		}

		public class NewMessageForChannelEventArgs : EventArgs
		{
			public ChatChannelView Channel { get; private set; }

			public NewMessageForChannelEventArgs(ChatChannelView channel)
			{
				Channel = channel;
			}
		}
	}
}
