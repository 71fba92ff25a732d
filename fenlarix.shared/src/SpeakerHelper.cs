/*
 * Decides whether a user speaks at one event. It loads that event's speakers through
 * SpeakerManager on the given connection and compares each speaker's Email to the user's with
 * ordinal, case-sensitive equality.
 */
using System;
using System.Collections.Generic;
using SQLite.Net.Async;
using System.Threading.Tasks;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.Entities;

namespace fenlarix.shared
{
	public class SpeakerHelper
	{
		public SpeakerHelper ()
		{
		}

		public async Task<Boolean> IsSpeaker(UserView user, EventView e, SQLiteAsyncConnection conn)
		{
			List<EventView> events = new List<EventView> ();
			events.Add (e);
			SpeakerManager speakerManager = new SpeakerManager (conn);
			// The single event is wrapped in a list because the speaker query takes a list of
			// events.
			List<UserView> speakers = await speakerManager.GetSpeakerListWithoutHandler (events);
			foreach(UserView speaker in speakers){
				// A speaker with a null Email is skipped.
				if(speaker.Email != null && speaker.Email.Equals(user.Email)){
					return true;
				}
			}
			return false;
		}
	}
}
