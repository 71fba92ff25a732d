using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.BusinessLayer.FatEntities;
using fenlarix.shared.Entities;

namespace fenlaRix.droid
{
    /// <summary>
    /// The sessions of one day of my agenda under sticky track headers. Each row has a button that
    /// removes the session from my agenda.
    /// </summary>
    public class AgendaMyListItemAdapter : AgendaSessionListItemAdapter
    {
        private readonly AgendaMyActivity.UpdateMyAgendaMethod _updateMyAgenda;
        private AgendaDay _agendaDay;

        public AgendaMyListItemAdapter(Activity activity, EventView eventView, AgendaMyActivity.UpdateMyAgendaMethod updateMyAgenda) : base(activity, eventView)
        {
            _updateMyAgenda = updateMyAgenda;
        }

        /// <summary>
        /// Shows the given day and clears any filter.
        /// </summary>
        public void SetDayData(AgendaDay agendaDay)
        {
            _agendaDay = agendaDay;
            Filter(null);
        }

        public void Filter(string search)
        {
            GetFilteredData(search);
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Replaces the shown rows without notifying the list view. The search ignores case and
        /// looks in the title and the speakers' names.
        /// </summary>
        public List<SessionView> GetFilteredData(string search)
        {
            search = search?.Trim().ToLower();
            _sessionViews = new List<SessionView>();
            _headerTitles = new List<string>();
            _headerIds = new List<long>();
            if (_agendaDay == null)
            {
                return _sessionViews;
            }

            for (int t = 0; t < _agendaDay.AgendaTracks.Count; t++)
            {
                var agendaTrack = _agendaDay.AgendaTracks[t];
                foreach (var sessionView in agendaTrack.SessionViews.OrderBy(x => x.Startdate))
                {
                    if (string.IsNullOrEmpty(search) || Matches(sessionView, search))
                    {
                        _sessionViews.Add(sessionView);
                        _headerTitles.Add(agendaTrack.TrackView.Name);
                        _headerIds.Add(t);
                    }
                }
            }
            return _sessionViews;
        }

        private static bool Matches(SessionView sessionView, string search)
        {
            return (sessionView.Title ?? "").ToLower().Contains(search)
                || (sessionView.Speakers != null && sessionView.Speakers.Any(x => ((x.FirstName ?? "") + " " + (x.LastName ?? "")).ToLower().Contains(search)));
        }

        protected override void BindMyAgendaButton(ImageButton button, SessionView sessionView)
        {
            button.SetBackgroundResource(Resource.Drawable.cancel_red);
            button.Focusable = false;
            button.Visibility = ViewStates.Visible;
            button.SetOnClickListener(new RemoveClickListener(this, sessionView));
        }

        /// <summary>
        /// Clears the session's my-agenda flag and saves it, then lets the activity rebuild its days.
        /// When the shown day stays, the rows are rebuilt here from the updated day.
        /// </summary>
        private class RemoveClickListener : Java.Lang.Object, View.IOnClickListener
        {
            private readonly AgendaMyListItemAdapter _adapter;
            private readonly SessionView _sessionView;

            public RemoveClickListener(AgendaMyListItemAdapter adapter, SessionView sessionView)
            {
                _adapter = adapter;
                _sessionView = sessionView;
            }

            public async void OnClick(View v)
            {
                _sessionView.IsInMyAgenda = false;
                await new SessionManager(SQLiteConnectionDB.CreateInstance().conn).UpdateSession(_sessionView, _adapter._eventView);
                if (!_adapter._updateMyAgenda())
                {
                    _adapter.SetDayData(_adapter._agendaDay);
                }
                Toast.MakeText(_adapter._activity, StringConfig.session_details_removed_from_my_agenda, ToastLength.Short).Show();
            }
        }
    }
}
