using System;
using System.Collections.Generic;
using System.Linq;
using fenlarix.shared.Entities;

namespace fenlarix.shared.BusinessLayer.FatEntities
{
    /// <summary>
    /// An AgendaDay consists of several tracks.
    /// AgendaMyPrepared and AgendaPrepared are the used hierarchy of days and tracks.
    ///
    /// Classes used in MyAgendaPage and SessionPlanPage:
    /// AgendaMyPrepared, AgendaDay, AgendaTrack, SessionView
    ///
    ///
    /// An AgendaDay is assigned to a specific date (2015-11-30). This is based on the UTC time zone.
    /// One SessionView may occur at several days (= duration >24h or e.g. 25:00h to 26:00h.
    /// One SessionView is assigned completley to one track.
    ///
    /// A SessionView is assigned to one AgendaDay only. This have to be same AgendaDay than SessionView.Track
    ///
    /// AgendaDay.DateTime.DayOfWeek equals TrackView.DayOfWeek
    ///
    /// Note:
    /// Here a day does not mean the usual calender day. Many conferences use time that exceeds e.g. 24:00h to 25:00h.
    /// So a conferenz runs often between 8:00h and 28:00h. Furthermore the last track may not be finished.
    /// </summary>
    public class AgendaDay
    {
        /// <summary>
        /// The set holds just the value given to the constructor; the date part is used for sorting
        /// days.
        /// </summary>
        public DateTime DateTime {get; private set; }

        public readonly List<AgendaTrack> AgendaTracks;

        public AgendaPrepared AgendaPrepared { get; set; }

        public AgendaDay(DateTime date)
        {
            DateTime = date;
            AgendaTracks = new List<AgendaTrack>();
         }
    }


    /// <summary>
    /// Class that holds all my agendatracks filtered by yours alle speaker and alle.
    /// </summary>
    public class AgendaMyPrepared
    {
        /// <summary>
        /// Holds only the days that contain at least one of the user's sessions; empty tracks and
        /// days are removed again.
        /// </summary>
        private readonly List<AgendaDay> _agendaDays;

        public int NumberOfDays
        {
            get { return (_agendaDays != null) ? _agendaDays.Count : 0; }
        }

        /// <summary>
        /// Each call returns a new list sorted by date; adding to it does not change this object.
        /// </summary>
        public List<AgendaDay> AgendaDays
        {
            get
            {
                if (NumberOfDays > 0)
                {
                    return _agendaDays.OrderBy(day => day.DateTime.Date).ToList();
                }
                return new List<AgendaDay>();
            }
        }

        /// <summary>
        /// Built from AgendaDays each call, so it is a separate list that can be walked while
        /// tracks and days are removed.
        /// </summary>
        public List<AgendaTrack> AgendaTracks
        {
            get
            {
                List<AgendaTrack> list = new List<AgendaTrack>();

                foreach (AgendaDay  day in AgendaDays)
                {
                    list.AddRange(day.AgendaTracks);
                }
                return list;
            }
        }

        private AgendaMyPrepared()
        {
            _agendaDays = new List<AgendaDay>();
        }

        /// <summary>
        /// Builds new days and tracks but reuses the same SessionView objects, so IsInMyAgenda
        /// changes show in both structures.
        /// </summary>
        public AgendaMyPrepared(AgendaPrepared agendaPrepared): this()
        {
            foreach (AgendaDay agendaDay in agendaPrepared.AgendaDays)
            {
                AgendaDay newDay = new AgendaDay(agendaDay.DateTime);
                List<AgendaTrack> myAgendaTracks = new List<AgendaTrack>();

                foreach (AgendaTrack agendaTrack in agendaDay.AgendaTracks)
                {
                    List<SessionView> SessionViews = agendaTrack.SessionViews.FindAll(sessionView => sessionView.IsInMyAgenda == true);
                    if (SessionViews.Count > 0)
                    {
                        AgendaTrack newTrack = new AgendaTrack(newDay, agendaTrack.TrackView);
                        newTrack.SessionViews.AddRange(SessionViews);
                        newDay.AgendaTracks.Add(newTrack);
                        myAgendaTracks.Add(newTrack);
                    }
                }
                // Days with none of the user's sessions are left out, so NumberOfDays counts only
                // days with entries.
                if (myAgendaTracks.Count > 0)
                {
                    _agendaDays.Add(newDay);
                }
            }
        }

        /// <summary>
        /// Removes the session.
        /// </summary>
        /// <param name="sessionId">Session identifier.</param>
        public void RemoveSession(Guid sessionId)
        {
            // Removes every session with the given id, then drops any track left empty and any day
            // left without tracks.
            List<AgendaTrack> myAgendaTracks = AgendaTracks;  // self referenced copy in order to avoid exception for changing AgendaDays list
            for (int i = 0; i < myAgendaTracks.Count; i++)
            {
                myAgendaTracks[i].SessionViews.RemoveAll(session => session.id == sessionId);
                if (myAgendaTracks[i].SessionViews.Count == 0)
                {
                    myAgendaTracks[i].AgendaDay.AgendaTracks.Remove(myAgendaTracks[i]);

                    if (myAgendaTracks[i].AgendaDay.AgendaTracks.Count == 0)  // no more sessions in this day
                    {
                        _agendaDays.Remove(myAgendaTracks[i].AgendaDay);
                    }
                }
            }
        }

        /// <summary>
        /// To be called after a session was deleted from this list.
        /// </summary>
        public void Update()
        {
            // Call after IsInMyAgenda was cleared on a session; removes it and prunes empty tracks
            // and days the same way as RemoveSession.
            List<AgendaTrack> myAgendaTracks = AgendaTracks;  // self referenced copy in order to avoid exception for changing AgendaDays list
            for (int i = 0; i < myAgendaTracks.Count; i++)
            {
                myAgendaTracks[i].SessionViews.RemoveAll(session => (session.IsInMyAgenda == false));
                if (myAgendaTracks[i].SessionViews.Count == 0)
                {
                    myAgendaTracks[i].AgendaDay.AgendaTracks.Remove(myAgendaTracks[i]);

                    if (myAgendaTracks[i].AgendaDay.AgendaTracks.Count == 0)  // no more sessions in this day
                    {
                        _agendaDays.Remove(myAgendaTracks[i].AgendaDay);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the filtered copy.
        /// </summary>
        /// <returns>The filtered copy.</returns>
        /// <param name="searchString">Search string.</param>
        public AgendaMyPrepared GetFilteredCopy(string searchString)
        {
            // Search ignores case and outer spaces and looks in the title and each speaker's first
            // and last name; an empty string matches every session.
            searchString = searchString.Trim();
            AgendaMyPrepared  copy = new AgendaMyPrepared();
            foreach (AgendaDay agendaDay in AgendaDays)
            {
                AgendaDay newDay = new AgendaDay(agendaDay.DateTime);
                List<AgendaTrack> filteredAgendaTracks = new List<AgendaTrack>();

                foreach (AgendaTrack agendaTrack in agendaDay.AgendaTracks)
                {
                    // A null Title, FirstName or LastName or a null Speakers list throws here.
                    List<SessionView> SessionViews = agendaTrack.SessionViews.FindAll(session =>
                         ( session.Title.ToLower().Contains(searchString.ToLower()) || 
                          (session.Speakers.FindAll( speaker =>
                                (speaker.FirstName.ToLower().Contains(searchString.ToLower())) || (speaker.LastName.ToLower().Contains(searchString.ToLower()))).Count > 0)));
                  
                    if (SessionViews.Count > 0)
                    {
                        AgendaTrack newTrack = new AgendaTrack(newDay, agendaTrack.TrackView);
                        newTrack.SessionViews.AddRange(SessionViews);
                        newDay.AgendaTracks.Add(newTrack);
                        filteredAgendaTracks.Add(newTrack);
                    }
                }
                if (filteredAgendaTracks.Count > 0)
                {
                    // The copy shares the SessionView objects, but changes to its days and tracks
                    // do not touch this object.
                    copy._agendaDays.Add(newDay);
                }
            }
            return copy;
        }
    }
}
