/*
 * Builds agenda data for one event from the sessions and tracks loaded by SessionManager and
 * TrackManager over the shared SQLite connection. Each session's FK_Tracks ids are looked up in
 * the loaded track list and stored as TrackView objects in its Tracks list, replacing what it
 * held. GetAgendaTaskAsync fills one Agenda kept in a field and hands it to a callback.
 * GetAgendaPrepared builds a fresh Agenda, keeps only sessions with a non-empty track id and, for
 * linear display, swaps the real tracks for one generated track per day.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using fenlarix.shared.BusinessLayer.FatEntities;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using SQLite.Net.Async;

namespace fenlarix.shared.BusinessLayer
{
    public class AgendaManager
    {
        private readonly SessionManager _sessionManager;
        private readonly TrackManager _trackManager;
        /// <summary>
        /// Reused by every GetAgendaTaskAsync call: each call replaces its lists and event fields
        /// in place, so a receiver still holding it from an earlier call sees the newer contents.
        /// </summary>
        private readonly Agenda _agenda;
        private readonly SQLiteAsyncConnection _connectionToDB;


        public AgendaManager(SQLiteAsyncConnection conn)
        {
            _sessionManager = new SessionManager(conn);
            _trackManager = new TrackManager(conn);
            _agenda = new Agenda();
            _connectionToDB = conn;
        }

        /// <summary>
        /// Loads sessions before tracks and links them; the bool the receiver returns is ignored,
        /// and sessions without track ids are still added, with an empty Tracks list.
        /// </summary>
        public async Task GetAgendaTaskAsync(Func<Agenda, bool> receiver, RessourceManager manager, EventView eventView)
        {
            _agenda.Sessions = new List<SessionView>();
            _agenda.Tracks = new List<TrackView>();
            _agenda.Event = eventView;
            _agenda.Start = eventView.Startdate;
            _agenda.End = eventView.Enddate;

            var sw = new Stopwatch();
            sw.Start();
            var sessionList = await _sessionManager.GetSessionListTaskAsync(manager, eventView);
            var lstTrackView = await _trackManager.GetTracksList(eventView);
            if (sessionList != null && sessionList.Count > 0)
            {
                foreach (var s in sessionList)
                {
                    s.Tracks.Clear(); // Cleanup Local DB	 for Activtiy (working Trackpage)
                    if (s.FK_Tracks.Count > 0)
                    {
                        // Guid.Empty entries are skipped; every other id is matched against
                        // TrackView.id in the loaded track list.
                        foreach (Guid trackId in s.FK_Tracks.Where(trackId => trackId != Guid.Empty))
                        {
                            s.Tracks.Add(lstTrackView.FirstOrDefault(x => x.id == trackId));
                        }
                    }
                    _agenda.Sessions.Add(s);
                }
            }
            if (lstTrackView != null && lstTrackView.Count > 0)
            {
                foreach (var t in lstTrackView)
                {
                    _agenda.Tracks.Add(t);
                } 
            }
            sw.Stop();

          
            receiver(_agenda);

        }

        // Gibt ein AgendaPrepared-Objekt zurück, das die Agenda aufgebaut hat. Für lineare Agenda.
        public async Task<AgendaPrepared> GetAgendaPrepared(RessourceManager manager, EventView eventView)
        {
            var sw = new Stopwatch();
            sw.Start();

            var onlyDayTracks = eventView.ShowMyAgendaAsLinearList;

            var trackList = await _trackManager.GetTracksList(eventView);
            var sessionList = await _sessionManager.GetSessionListTaskAsync(manager, eventView);
            var filteredSessionList = new List<SessionView>();
            var days = new List<DateTime>();

            if (sessionList != null && sessionList.Count > 0)
            {
                foreach (var s in sessionList)
                {
                    s.Tracks.Clear(); // Cleanup Local DB	 for Activtiy (working Trackpage)
                    if (s.FK_Tracks.Count > 0)
                    {
                        // Set only when FK_Tracks holds at least one non-empty id; sessions
                        // without one are dropped from the result and contribute no day.
                        var validTrack = false;
                        foreach (Guid trackId in s.FK_Tracks.Where(trackId => trackId != Guid.Empty))
                        {
                            validTrack = true;
                            s.Tracks.Add(trackList.FirstOrDefault(x => x.id == trackId));
                        }

                        if (validTrack)
                        {
                            // The time is stripped so sessions on the same calendar day give equal
                            // values that Distinct merges below; days keep the order of their
                            // first session.
                            days.Add(new DateTime(s.Startdate.Year, s.Startdate.Month, s.Startdate.Day));
                            filteredSessionList.Add(s);
                        }
                    }
                }
            }

            days = days.Distinct().ToList();

            // With ShowMyAgendaAsLinearList set, the loaded tracks are discarded and each kept
            // session is reassigned to a generated track for its start day.
            if (onlyDayTracks)
            {
                // Filtere die Sessions wieder raus (Da wir die entsprechenden Tracks unten wieder überschreiben)
                trackList = new List<TrackView>();
                // Lösche falsche Zuordnungen der Sessions zu den Tracks
                foreach (var s in filteredSessionList)
                {
                    s.FK_Tracks.Clear();
                    s.Tracks.Clear();
                }

                // Erstelle für jeden Tag einen Track, entsprechend der Sessions an dem Tag
                foreach (var day in days)
                {
                    // A new Guid on every call, so day track ids differ each time the agenda is
                    // prepared; the name joins day, month and year with dots and no zero padding,
                    // so day 5 of month 3 gives a name starting "5.3.".
                    var trackId = Guid.NewGuid();
                    var trackView = new TrackView { id = trackId, Day = day, Name = day.Day + "." + day.Month + "." + day.Year };
                    trackList.Add(trackView);

                    // Zuordnung Track zu Session
                    foreach (var s in filteredSessionList)
                    {
                        if (s.Startdate.Year != day.Year) continue;
                        if (s.Startdate.Month != day.Month) continue;
                        if (s.Startdate.Day != day.Day) continue;

                        s.FK_Tracks.Add(trackId);
                        s.Tracks.Add(trackView);
                    }
                }
            }

            // An empty list is replaced by a new empty one here, so only non-empty session and
            // track lists are the same objects as those passed separately to AgendaPrepared.
            var agendaPrepared = new AgendaPrepared(new Agenda
            {
                Sessions = filteredSessionList.Count > 0 ? filteredSessionList : new List<SessionView>(),
                Tracks = trackList.Count > 0 ? trackList : new List<TrackView>(),
                Event = eventView,
                Start = eventView.Startdate,
                End = eventView.Enddate
            }, eventView, days, trackList, filteredSessionList);

            sw.Stop();
            return agendaPrepared;
        }
    }

}
