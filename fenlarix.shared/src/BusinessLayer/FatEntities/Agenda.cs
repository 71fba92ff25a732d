/*
 * Agenda holds one event's tracks and sessions and turns them into timetable layout data: the
 * calendar days from Start to End, earliest and latest hours per day and overall, which cell to
 * draw at a track and time, how many neighbouring tracks a session spans, and durations in
 * five-minute slots. Most derived values are computed on first read, kept in private fields and
 * never reset. Sessions, Start and End must therefore be set before those members are read, and
 * later changes are not picked up. FrontEndMode chooses between exact and padded hour bounds in
 * MinHour and MaxHour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using fenlarix.shared.Entities;
using SQLite.Net.Attributes;

namespace fenlarix.shared.BusinessLayer.FatEntities
{
    [Table("Agenda")]
    public class Agenda {
        /// <summary>
        /// FrontEndMode starts false, so MinHour and MaxHour return padded bounds until a caller
        /// sets it.
        /// </summary>
        public Agenda()
        {
            FrontEndMode = false;
        }

        public bool FrontEndMode { get; set; }

        public List<TrackView> Tracks { get; set; }
        public List<SessionView> Sessions { get; set; }

        public DateTime Start { get; set; }
        public DateTime End { get; set; }

        public EventView Event { get; set; }

        /// <summary>
        /// Holds the day list once AgendaDays has been read; null means it has not been built yet.
        /// </summary>
        private DateTime[] agendaDayCache;
        /// <summary>
        /// Lists one entry per calendar day from Start.Date to End.Date inclusive. For example,
        /// Start on day 3 at 10:00 and End on day 5 at 09:00 gives three days. Because the loop is
        /// a do-while, at least Start's day is returned even when End is earlier.
        /// </summary>
        public DateTime[] AgendaDays {
            get {
                if (agendaDayCache != null)
                    return agendaDayCache;
                var result = new List<DateTime>();
                var now = Start.Date;
                do {
                    result.Add(now.Date);
                    now = now.AddDays(1);
                } while (now <= End.Date);

                agendaDayCache = result.ToArray();
                return agendaDayCache;
            }
        }

        /// <summary>
        /// Matches on the calendar date only and orders the tracks by OrderLeftToRight so they come
        /// out in column order.
        /// </summary>
        public IEnumerable<TrackView> TracksOfDay(DateTime selection)
        {
            return Tracks.Where(item => item.Day.Date == selection.Date).OrderBy(item => item.OrderLeftToRight);
        }

        /// <summary>
        /// Checks a time of day against the interval with start inclusive and end exclusive,
        /// ignoring dates. For a 10:00–10:30 session, 10:00 and 10:29 are inside but 10:30 is not.
        /// </summary>
        private static bool IsTimeInside(DateTime start, DateTime end, int hour, int minute)
        {
 	        if (start.Hour > hour || (start.Hour == hour && start.Minute > minute))
                return false;
 	        if (end.Hour < hour || (end.Hour == hour && end.Minute <= minute))
                return false;
 	        return true;
        }

        /// <summary>
        /// Returns Nothing when any session assigned to this track covers the given time of day,
        /// and Cell otherwise.
        /// </summary>
        public TableCellType GetCellType(TrackView selection, int hour, int minute) {

            IEnumerable<SessionView> conflict = Sessions.Where(item => item.Tracks.Contains(selection))
                                                        .Where(item => IsTimeInside(item.Startdate, item.Enddate, hour, minute));
            if (conflict != null && conflict.Count() > 0)
                return TableCellType.Nothing;

            return TableCellType.Cell;
        }

        private Dictionary<DateTime, int> min_hour_frontend_cache;
        /// <summary>
        /// Gives each agenda day the hour of its earliest session start. Sessions are matched to
        /// the day by day-of-month only. A day without sessions keeps 9, because Min on an empty
        /// sequence throws and the empty catch swallows it; any other exception, such as a null
        /// Sessions, also leaves 9.
        /// </summary>
        public Dictionary<DateTime, int> MinHourFrontend
        {
            get
            {
                if (min_hour_frontend_cache == null)
                {
                    min_hour_frontend_cache = new Dictionary<DateTime, int>();
                    foreach (DateTime day in AgendaDays)
                    {
                        int val = 9;
                        try
                        {
                            val = Sessions.Where(item => item.Startdate.Day == day.Day).Min(item => item.Startdate.Hour);
                        }
                        // ReSharper disable once EmptyGeneralCatchClause
                        catch (Exception)
                        {
                        }
                        min_hour_frontend_cache.Add(day, val);
                    }

                }
                return min_hour_frontend_cache;
            }
        }

        private Dictionary<DateTime, int> min_minute_frontend_cache;
        public Dictionary<DateTime, int> MinMinuteFrontend
        {
            get
            {
                if (min_minute_frontend_cache == null)
                {
                    min_minute_frontend_cache = new Dictionary<DateTime, int>();
                    foreach (DateTime day in AgendaDays)
                    {
                        int val = 0;
                        try {
 	                        // This takes the minute of the earliest-starting session, not the
 	                        // smallest minute of the day. Sessions at 9:40 and 10:05 give 40.
 	                        val = Sessions.Where(item => item.Startdate.Day == day.Day).Min(item => item.Startdate).Minute;
                            // Rounds down to the five-minute mark: 12 becomes 10, 55 stays 55.
                            val = val - (val % 5);
 	                        if (val > 60)
 	                            val = 60;
 	                        
                        }
                        // ReSharper disable once EmptyGeneralCatchClause
                        catch (Exception)
                        {
                        }
                        min_minute_frontend_cache.Add(day, val);
                    }

                }
                return min_minute_frontend_cache;
            }
        }

        private Dictionary<DateTime, int> max_hour_frontend_cache;
        public Dictionary<DateTime, int> MaxHourFrontend
        {
            get
            {
                // Built once per instance in the same way as MinHourFrontend, with 12 as the
                // fallback for a day that has no sessions.
                if (max_hour_frontend_cache == null)
                {
                    max_hour_frontend_cache = new Dictionary<DateTime, int>();
                    foreach (DateTime day in AgendaDays)
                    {
                        int val = 12;
                        try {
 	                        // The hour in which the day's last session ends; no sessions that day
 	                        // leaves 12.
 	                        val = Sessions.Where(item => item.Startdate.Day == day.Day).Max(item => item.Enddate.Hour);
                        }
                        // ReSharper disable once EmptyGeneralCatchClause
                        catch (Exception)
                        {
                        }
                        max_hour_frontend_cache.Add(day, val);
                    }
                }
                return max_hour_frontend_cache;
            }
        }

        /// <summary>
        /// -1 marks the earliest start hour as not yet computed. MinHour and its two modes share
        /// this value.
        /// </summary>
        private Int32 min_hour_cache = -1;
        /// <summary>
        /// With no sessions, returns 9 without caching. In front-end mode it returns the earliest
        /// start hour across all sessions. Otherwise it returns one hour earlier, capped at 10: an
        /// earliest start of 8 gives 7, and 12 gives 10.
        /// </summary>
        public Int32 MinHour
        {
            get {
                if (FrontEndMode == true)
                {
                    if (this.Sessions == null || this.Sessions.Count == 0)
                        return 9;

                    if (min_hour_cache == -1)
                        min_hour_cache = Sessions.Min(item => item.Startdate.Hour);
                    return min_hour_cache;
                }
                if (this.Sessions == null || this.Sessions.Count == 0)
                    return 9;

                if (min_hour_cache == -1)
                    min_hour_cache = Sessions.Min(item => item.Startdate.Hour);
                return Math.Min(min_hour_cache - 1, 10);
            }
        }

        private Int32 max_hour_cache = -1;
        /// <summary>
        /// Ignores sessions that start in hour 0 and adds one to the latest end hour. In front-end
        /// mode a latest end of 17 gives 18. Otherwise the result is at least 18, so 15 gives 18
        /// and 20 gives 21. With no sessions it returns 18 or 21 respectively. If every session
        /// starts in hour 0, Max has nothing to read and throws InvalidOperationException.
        /// </summary>
        public Int32 MaxHour
        {
            get {
                if (FrontEndMode == true)
                {
                    if (this.Sessions == null || this.Sessions.Count == 0)
                        return 18;

                    if (max_hour_cache == -1)
                        max_hour_cache = Sessions.Where(item => item.Startdate.Hour != 0).Max(item => item.Enddate.Hour);
                    return max_hour_cache + 1;
                }
                if (this.Sessions == null || this.Sessions.Count == 0)
                    return 21;

                if (max_hour_cache == -1)
                    max_hour_cache = Sessions.Where(item => item.Startdate.Hour != 0).Max(item => item.Enddate.Hour);
                return Math.Max(max_hour_cache + 1, 18);
            }
        }

        /// <summary>
        /// Finds the first session on this track that starts exactly at hour:minute. It then walks
        /// that session's tracks in list order: each track whose order equals the next column to
        /// the right widens the span by one. A track directly to the left makes it return (null,
        /// 0). Example: selection at order 2 with tracks [2,3,4] gives kind 3. Tracks [1,2] give
        /// (null, 0). Tracks [4,3,2] give only 2, because the walk expects ascending order.
        /// </summary>
        public Tuple<SessionView, Int32> SessionOfTrackAndTimeSecond(TrackView selection, int hour, int minute)
        {
            var result = Sessions.Where(item => item.Tracks.Contains(selection))
                                  .Where(item => item.Startdate.Hour == hour && item.Startdate.Minute == minute)
                                  .FirstOrDefault();
            if (result != null)
            {
                var tracks = result.Tracks;
                int kind = 1;
                int first = selection.OrderLeftToRight;     // left most
                int last = selection.OrderLeftToRight + 1;   // +1 because the next neighbour
                foreach (var item in tracks) {

                    // "debug" to choose right kind of table cell: single or double or triple
                    if (item.OrderLeftToRight == last) {
                        last++;
                        kind++;
                        continue;
                    }
                    else {
                        if (item.OrderLeftToRight + 1 == first) {
                            return new Tuple<SessionView, Int32>
                                 (
                                  null,  // we have conflict situation
                                  0
                                );
                        }
                    }
                }

                return new Tuple<SessionView, Int32>
                       (
                            result,
                            kind
                       );
            }

            return new Tuple<SessionView, Int32>
                   (
                        null,
                        0
                   );
        }

        /// <summary>
        /// Matches only sessions whose leftmost track (lowest OrderLeftToRight) is the selection,
        /// and reports the session's total track count as its span without checking that the tracks
        /// are adjacent. A session on orders 1 and 3 selected at 1 gives (session, 2).
        /// </summary>
        public Tuple<SessionView, Int32> SessionOfTrackAndTimeThird(TrackView selection, int hour, int minute)
        {
            var result = Sessions.Where(item => item.Tracks.OrderBy(x => x.OrderLeftToRight).FirstOrDefault()==selection)
                                  .Where(item => item.Startdate.Hour == hour && item.Startdate.Minute == minute)
                                  .FirstOrDefault();
            if (result != null)
            {
                return new Tuple<SessionView, Int32>
                       (
                            result,
                            result.Tracks.Count
                       );
            }

            return new Tuple<SessionView, Int32>
                   (
                        null,
                        0
                   );
        }

        /// <summary>
        /// Counts five-minute slots from the Hours and Minutes parts of the duration, rounding any
        /// leftover minutes up. The Days and Seconds parts are ignored. Example: 1 h 7 min gives 12
        /// + 1 + 1 = 14.
        /// </summary>
        public int GetDurationFiveMinutesCount(SessionView selection)
        {
            int result = 0;
            TimeSpan delta = selection.Enddate - selection.Startdate;
            result += delta.Hours * 12;
            int minutes = delta.Minutes / 5;
            result += minutes;
            if (delta.Minutes - (minutes * 5) > 0)
                result += 1;

            return result;
        }

        /// <summary>
        /// Counts the same five-minute slots but drops leftover minutes, so 1 h 7 min gives 13
        /// rather than a minute count.
        /// </summary>
        public int GetDurationMinuteCount(SessionView selection)
        {
            int result = 0;
            TimeSpan delta = selection.Enddate - selection.Startdate;
            result += delta.Hours * 12;
            int minutes = delta.Minutes / 5;
            result += minutes;
            
            return result;
        }

        /// <summary>
        /// True while fewer than 10 tracks exist.
        /// </summary>
        public bool CanAddMoreTracks { get { return Tracks.Count < 10; } }

        public string GetSpeakerPictureImageTag(SessionView selection)
        {
            return "";
        }
    }
}
