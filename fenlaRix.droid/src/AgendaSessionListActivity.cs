/*
 * Shows the sessions of one agenda track, with a search box that narrows the list. OnCreate reads
 * the event and the track guid from the intent extras, wires up the views and calls GetAgendaData.
 * GetAgendaData takes the prepared agenda from the App cache, or loads it behind a loading dialog
 * and caches it, then fills the adapter. Typing in the search box swaps the adapter's data for a
 * filtered copy of the agenda. Clicking a session loads its evaluation and opens the session
 * details pager.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.BusinessLayer.FatEntities;
using fenlarix.shared.Entities;
using Newtonsoft.Json;
using StickyListHeaders;

namespace fenlaRix.droid
{
    [Activity(Theme = "@style/Fenlarix.ThemeDefault", ScreenOrientation = ScreenOrientation.Portrait)]
    public class AgendaSessionListActivity : AppCompatActivity, AdapterView.IOnItemClickListener
	{
        EventView _eventView;
        Guid _trackToDisplayGuid;

        #region Native interface

        LinearLayout _rootLayout;
        TextView _activityTitle;

        LinearLayout _searchLayout;
        SearchView _searchInput;

        TextView _trackTitle;

        StickyListHeadersListView _listView;

        LinearLayout _progressLayout;

        #endregion

        AgendaSessionListItemAdapter _agendaSessionListItemAdapter;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // An empty or missing extra gives a blank EventView, so the screen still opens.
            var intentEventViewJSON = Intent.GetStringExtra("EventViewJSON");
            _eventView = (!string.IsNullOrEmpty(intentEventViewJSON)) ?
                JsonConvert.DeserializeObject<EventView>(intentEventViewJSON) : new EventView();

            // The track guid extra is required: the Guid constructor throws when the string is
            // missing or badly formed.
            _trackToDisplayGuid = new Guid(Intent.GetStringExtra("TrackViewGuidString"));

			SetContentView(Resource.Layout.AgendaSessionListActivity);

            _rootLayout = FindViewById<LinearLayout>(Resource.Id.afl_container);
            _activityTitle = FindViewById<TextView>(Resource.Id.aft_activity_title);

            _searchLayout = FindViewById<LinearLayout>(Resource.Id.asl_search_layout);
            _searchInput = FindViewById<SearchView>(Resource.Id.asl_search_input);

            _trackTitle = FindViewById<TextView>(Resource.Id.asl_track_title);
            _listView = FindViewById<StickyListHeadersListView>(Resource.Id.asl_list_view);

            _progressLayout = FindViewById<LinearLayout>(Resource.Id.asl_progress_layout);

            SetBackgroundImage();

            FontUtil.StyleAsActivityTitle(EventColors.T2AsColor, _activityTitle);

            FontUtil.StyleAsActivityTitle(EventColors.T1AsColor, _trackTitle);
            _trackTitle.Gravity = GravityFlags.Start;
            _trackTitle.SetBackgroundColor(EventColors.C1AsColor);

            FontUtil.StyleAsSearchLayout(_searchInput, StringConfig.agenda_searchbar_Text, _searchLayout, EventColors.C1AsColor);
            _searchInput.QueryTextChange += FilterSessions;

            // The adapter starts with no sessions; GetAgendaData fills it later.
            _agendaSessionListItemAdapter = new AgendaSessionListItemAdapter(this, _eventView);
            _listView.Adapter = _agendaSessionListItemAdapter;

            GetAgendaData();
		}

        AgendaPrepared _agendaPrepared;
        AgendaTrack _agendaTrack;

        /// <summary>
        /// The agenda is cached per event in App, so only the first call for an event shows the
        /// dialog and loads data; OnRestart calls it again and reuses the cache.
        /// </summary>
        private async void GetAgendaData()
        {
            _agendaPrepared = App.GetAgendaPrepared(_eventView);

            if (_agendaPrepared == null)
            {
                var dialog = LoadDataUtil.CreateLoadingDialog(this);

                dialog.Show();

                _agendaPrepared = await LoadDataUtil.LoadAgenda(this, _eventView);
                // The result is cached before the dialog closes, so later screens for this event
                // skip the load.
                App.SetAgendaPrepared(_eventView, _agendaPrepared);

                dialog.Dismiss();
            }

            _agendaTrack = _agendaPrepared.GetTrack(_trackToDisplayGuid);
            
            // When the track is not in the agenda, the progress layout stays visible and item
            // clicks are never enabled.
            if (_agendaTrack == null) {
                return;
            }

            _activityTitle.Text = LocalizationUtil.FormatAsAgendaDate(_agendaTrack.TrackView.Day);
            _trackTitle.Text = _agendaTrack.TrackView.Name;

            _agendaSessionListItemAdapter.SetSessionData(_agendaTrack);

            _progressLayout.Visibility = ViewStates.Gone;

            // Clicks are enabled only after the adapter has data, so OnItemClick never looks up an
            // item in an unloaded list.
            _listView.Clickable = true;
            _listView.SetOnItemClickListener(this);
        }

        private void FilterSessions(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            // Clearing the query brings back the full, unfiltered track.
            if (string.IsNullOrEmpty(e.NewText))
            {
                _agendaSessionListItemAdapter.SetSessionData(_agendaTrack);
                return;
            }

            // Filtering works on a copy of the whole agenda and then picks the same track again,
            // so the cached _agendaPrepared is left whole for the next empty query.
            var filteredAgendaTrack = _agendaPrepared.GetFilteredCopy(e.NewText).GetTrack(_trackToDisplayGuid);

            // If no session of the track matches, the list is emptied.
            _agendaSessionListItemAdapter.SetSessionData(filteredAgendaTrack);
        }

        protected override void OnRestart()
        {
            base.OnRestart();

            GetAgendaData();
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            // Runs after the base call so the slide-out animation replaces the default transition.
            OverridePendingTransition(Resource.Animation.do_nothing_from_bottom, Resource.Animation.slideout_from_bottom);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (_agendaSessionListItemAdapter != null)
            {
                // Detaching the adapter lets its session data be released before a collection of
                // generation 1.
                _listView.Adapter = null;
                GC.Collect(1);
            }

            Finish();
        }

        private void SetBackgroundImage()
        {
            using (var bmpAuxBG = ImageUtil.LoadBackgroundBitmapDrawable(this, AndroidStorage.ImagePathBackground(this, _eventView)))
            {
                if (bmpAuxBG != null)
                {
                    _rootLayout.Background = bmpAuxBG;
                }
                else
                {
                    // When no background bitmap loads, the event's C2 colour is used instead.
                    _rootLayout.SetBackgroundColor(EventColors.C2AsColor);
                }
            }
        }

        public async void OnItemClick(AdapterView parent, View view, int position, long id)
        {
            // Evaluation data is loaded on every click and not cached.
            var sessionView = _agendaSessionListItemAdapter.GetListItem(position);

            if (sessionView != null)
			{
				var evalModuleView = await new EvaluateManager(SQLiteConnectionDB.CreateInstance().conn).GetSessionEvaluation(_eventView, false);

				// Event and evaluation are passed as JSON and the session as a guid string, which
				// matches how this activity reads its own extras.
				var intent = new Intent(this, typeof(SessionDetailsPagerActivity));
                    intent.PutExtra("EventViewJSON", JsonConvert.SerializeObject(_eventView));
                intent.PutExtra("SessionViewGuidString", sessionView.id.ToString());
                intent.PutExtra("EvaluateViewJSON", JsonConvert.SerializeObject(evalModuleView));
                StartActivity(intent);

				OverridePendingTransition(Resource.Animation.slide_in_from_right, Resource.Animation.hold_position);
			}
        }
    }
}
