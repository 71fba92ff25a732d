using System;
using System.Collections.Generic;


namespace fenlarix.shared.Entities
{
    /// <summary>
    /// This is not a stored table: it has no Table attribute, and it only carries a chat message
    /// and builds its push payloads.
    /// </summary>
    public class ChatMessageView
    {
		public Guid Id {
			get;
			set;
		}

		public Guid SenderId { get; set; }
		public string SenderName { get; set; }
		public string Message { get; set; }
		public DateTime SendTime { get; set; }
		public string ChannelName { get; set; }

        /// <summary>
        /// Creates a dictionary of keys that can be sent inside the pubnub payload for Apple push notifications (APNS).
        /// </summary>
        /// <value>The pn apns.</value>
        public Dictionary<string, object> pn_apns
        {
            get
            {
				// Each read builds new dictionaries, so changing the result never alters this
				// message.
				Dictionary <string, object> answer = new Dictionary<string, object>();
				Dictionary <string, object> aps = new Dictionary<string, object>();
				Dictionary <string, object> alert = new Dictionary<string, object>();

				alert.Add("title",SenderName);
				alert.Add("body",Message);
				aps.Add("alert", alert);
				// The badge is always 1, not an unread count.
				aps.Add("badge", 1);
				answer.Add("aps",aps);
				// The Guid is sent as a string so the payload holds plain text.
				answer.Add("sender_id",SenderId.ToString());
				answer.Add("sender_name",SenderName);

                return answer;
            }

			
        }
        /// <summary>
        /// Creates a dictionary of keys used to parse in the payload for Android servers (GCM).
        /// </summary>
        /// <value>The pn gcm.</value>
        public Dictionary<string, object> pn_gcm
        {
            get
            {
                // Android gets no badge, and every value sits under data.
                Dictionary<string, object> answer = new Dictionary<string, object>();
                Dictionary<string, object> data = new Dictionary<string, object>();
                data.Add("title", SenderName);
                data.Add("body", Message);

                data.Add("chat_partner_id", SenderId.ToString());
                data.Add("chat_partner_name", SenderName);
                // ChannelName is sent only in this Android payload and not in the APNS one.
                data.Add("chat_channel_name", ChannelName);
                answer.Add("data", data);

                return answer;
            }

        }

		public override string ToString(){
			return string.Format ("[ChatMessageView: Id={0}, SenderId={1}, SenderName={2}, Message={3}, SendTime={4}, ChannelName={5}]", Id, SenderId, SenderName, Message, SendTime, ChannelName);
		}

    }
}
