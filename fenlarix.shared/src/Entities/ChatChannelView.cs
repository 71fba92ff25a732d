/*
 * SQLite row for the ChatChannel table summarising one channel, keyed by its ChannelName string
 * rather than a Guid: chat partner, last message and time, unread count and an invitation flag.
 */
using System;
using SQLite.Net.Attributes;
using SQLiteNetExtensions.Attributes;

namespace fenlarix.shared.Entities
{
	[Table("ChatChannel")]
    public class ChatChannelView
    {
		[PrimaryKey]
		public string ChannelName
		{
			get;
			set;
		}

		public Guid FK_ChatPartner { get; set; }
		public string ChatPartnerName { get; set; }
		public DateTime LastTimestamp { get; set; }
		public string LastMessage { get; set; }
		public int UnreadMessages { get; set; }
		public bool IsInvitationChannel { get; set; }


    }
}
