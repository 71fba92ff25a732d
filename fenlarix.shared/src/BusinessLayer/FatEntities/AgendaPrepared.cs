/*
 * AgendaPrepared arranges an agenda as days, each with its tracks sorted left to right, each
 * holding its sessions in start order, plus a lookup of sessions by id. The public constructor
 * builds this from dates, track views and session views. It attaches each session to the tracks it
 * names by track id, then drops tracks without sessions and days left without tracks.
 * GetFilteredCopy uses the private constructor to build a separate instance that keeps only
 * sessions whose title or speaker name contains a search text. That copy leaves Agenda null, and
 * its days carry no back-reference to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using fenlarix.shared.Interfaces;
using fenlarix.shared.Entities;

namespace fenlarix.shared.BusinessLayer.FatEntities
{
    public class AgendaPrepared //FatEntity
    {
        #region properties

        /// <summary>
        /// Holds days in the order of the distinctDates passed to the constructor. AgendaDays
        /// returns them sorted instead.
        /// </summary>
        private readonly List<AgendaDay> _agendaDays;
        private readonly Dictionary<Guid, SessionView> _sessionViewsDictionary; 

        public Agenda Agenda { get; set; }
        public EventView EventView { get; private set; }

        public int NumberOfDays { get { return _agendaDays?.Count ?? 0; } }
        /// <summary>
        /// FirstDate and LastDate read the stored order rather than the sorted one. Both return
        /// DateTime.MinValue when there are no days.
        /// </summary>
        public DateTime FirstDate { get { return NumberOfDays > 0 ? _agendaDays[0].DateTime : DateTime.MinValue; } }
        public DateTime LastDate { get { return NumberOfDays > 0 ? _agendaDays[NumberOfDays - 1].DateTime : DateTime.MinValue; } }

        /// <summary>
        /// Adds up the tracks of every day. A track belongs to a single day, so each is counted
        /// once.
        /// </summary>
        public int NumberOfTracks
        {
            get
            {
                int result = 0;
                foreach (AgendaDay agendaDay in _agendaDays) {
                    result += agendaDay.AgendaTracks.Count;
                }
                return result;
            }
        }

        /// <summary>
        /// Compares calendar dates only and returns null when no day matches.
        /// </summary>
        public AgendaDay GetDay(DateTime date)
        {
            return _agendaDays?.Find(agendaDay => IsSameDate(agendaDay.DateTime, date));
        }

        /// <summary>
        /// Searches every day's tracks one by one and returns null when no track has that id.
        /// </summary>
        public AgendaTrack GetTrack(Guid guid)
        {
            foreach (AgendaDay agendaDay in _agendaDays) {
                foreach (AgendaTrack agendaTrack in agendaDay.AgendaTracks) {
                    if (agendaTrack.TrackView.id.Equals(guid)) {
                        return agendaTrack;
                    }
                }
            }

            return null;
        }

        public SessionView GetSessionView(Guid guid)
        {
            SessionView result;
            return _sessionViewsDictionary.TryGetValue(guid, out result) ? result : null;
        }

        /// <summary>
        /// Builds a new date-sorted list on each read. The AgendaDay objects inside are shared, so
        /// changing them changes this instance.
        /// </summary>
        public List<AgendaDay> AgendaDays => NumberOfDays > 0 ? _agendaDays.OrderBy(day => day.DateTime.Date).ToList() : new List<AgendaDay>();

        public List<AgendaTrack> AgendaTracks
        {
            get
            {
                List<AgendaTrack> result = new List<AgendaTrack>();

                foreach (AgendaDay agendaDay in AgendaDays)
                    result.AddRange(agendaDay.AgendaTracks);

                return result;
            }
        }

        #endregion properties

        private AgendaPrepared()
        {
            _agendaDays = new List<AgendaDay>();
            _sessionViewsDictionary = new Dictionary<Guid, SessionView>();
        }

        /// <summary>
        /// If any input list is null or empty, it returns early with no days and an empty session
        /// lookup, though Agenda and EventView are still set.
        /// </summary>
        public AgendaPrepared(Agenda agenda, EventView eventView, List<DateTime> distinctDates, List<TrackView> trackViews, List<SessionView> sessionViews)
        {
            Agenda = agenda;
            EventView = eventView;
            
            _agendaDays = new List<AgendaDay>(distinctDates?.Count ?? 8);
            _sessionViewsDictionary = new Dictionary<Guid, SessionView>(sessionViews?.Count ?? 32);

            if (distinctDates == null || distinctDates.Count == 0 || trackViews == null || trackViews.Count == 0 || sessionViews == null ||
                sessionViews.Count == 0)
                return;

            // Maps each track id to its AgendaTrack so sessions can be attached. A duplicate track
            // id throws ArgumentException; this includes the same track picked up by two dates on
            // the same day.
            Dictionary<Guid, AgendaTrack> agendaTrackDictionary = new Dictionary<Guid, AgendaTrack>();

            foreach (DateTime dateTime in distinctDates)
            {
                AgendaDay agendaDay = new AgendaDay(dateTime)
                {
                    AgendaPrepared = this
                };
                _agendaDays.Add(agendaDay);

                foreach (
                    TrackView trackView in
                        trackViews.FindAll(trackView => IsSameDate(trackView.Day, agendaDay.DateTime)))
                {
                    AgendaTrack agendaTrack = new AgendaTrack(agendaDay, trackView);
                    agendaDay.AgendaTracks.Add(agendaTrack);
                    agendaTrackDictionary.Add(trackView.id, agendaTrack);
                }

                agendaDay.AgendaTracks.Sort(delegate(AgendaTrack x, AgendaTrack y) {
                    return x.TrackView.OrderLeftToRight.CompareTo(y.TrackView.OrderLeftToRight);
                });
            }

            // Sorting by start first means each track's session list ends up in start order.
            sessionViews = sessionViews.OrderBy(view => view.Startdate).ToList();

            foreach (SessionView session in sessionViews)
            {
                // A duplicate session id throws ArgumentException.
                _sessionViewsDictionary.Add(session.id, session);

                foreach (TrackView trackView in session.Tracks)
                {
                    AgendaTrack agendaTrack;
                    // Tracks that a session names but that fall outside the prepared days are
                    // skipped.
                    if (agendaTrackDictionary.TryGetValue(trackView.id, out agendaTrack))
                        agendaTrack.SessionViews.Add(session);
                }
            }

            // remove empty tracks because no sessions have this track:
            foreach (AgendaDay agendaDay in _agendaDays.ToArray())
            {
                // Loops over array copies because removing from a List while enumerating it would
                // throw.
                foreach (AgendaTrack agendaTrack in agendaDay.AgendaTracks.ToArray())
                {
                    if (agendaTrack.SessionViews.Count == 0)
                        agendaDay.AgendaTracks.Remove(agendaTrack);
                }

                if (agendaDay.AgendaTracks.Count == 0)
                    _agendaDays.Remove(agendaDay);
            }
        }

        public AgendaPrepared GetFilteredCopy(string searchString)
        {
            // Surrounding spaces are ignored. A null search string throws NullReferenceException
            // here.
            searchString = searchString.Trim();

            // local filtered copy - don't change this object because it is a data table
            AgendaPrepared result = new AgendaPrepared();
            result.EventView = EventView;

            // search in own object!
            foreach (AgendaDay agendaDay in AgendaDays)
            {
                // The copied day gets no AgendaPrepared back-reference.
                AgendaDay resultDay = new AgendaDay(agendaDay.DateTime);

                // search only in local local cache of sessions:
                List<AgendaTrack> resultTracks = new List<AgendaTrack>();

                foreach (AgendaTrack agendaTrack in agendaDay.AgendaTracks)
                {
                    // Matching ignores case. A session is kept if its title, or the first or last
                    // name of any of its speakers, contains the search text.
                    List<SessionView> sessions = agendaTrack.SessionViews.FindAll(session => session.Title.ToLower().Contains(searchString.ToLower()) ||
                                                                             session.Speakers.FindAll(speaker => speaker.FirstName.ToLower().Contains(searchString.ToLower()) ||
                                                                                             speaker.LastName.ToLower().Contains(searchString.ToLower())).Count > 0);

                    // make a local cache of filtered values for sessions
                    for (int i = 0; i < sessions.Count; i++)
                        if (!result._sessionViewsDictionary.ContainsKey(sessions[i].id))
                            result._sessionViewsDictionary.Add(sessions[i].id, sessions[i]);

                    if (sessions.Count > 0)
                    {
                        AgendaTrack resultTrack = new AgendaTrack(resultDay, agendaTrack.TrackView);
                        resultTrack.SessionViews.AddRange(sessions);
                        resultDay.AgendaTracks.Add(resultTrack);
                        resultTracks.Add(resultTrack);
                    }
                }

                // no days without any session should be stored
                if (resultTracks.Count > 0)
                    result._agendaDays.Add(resultDay);
            }

            return result;
        }

        /// <summary>
        /// Compares year, month and day only, ignoring time of day and DateTimeKind.
        /// </summary>
        public static bool IsSameDate(DateTime first, DateTime second)
        {
            return first.Year == second.Year && first.Month == second.Month && first.Day == second.Day;
        }
    }
}
