using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using fenlarix.shared.BusinessLayer.FatEntities;
using fenlarix.shared.Entities;
using Newtonsoft.Json;
using StickyListHeaders;

namespace fenlaRix.droid
{
    /// <summary>
    /// Agenda tracks of an event grouped by day; a tap opens the sessions of that track. The
    /// class name keeps the spelling EventMenuItemAdapter starts it by.
    /// </summary>
    [Activity(Theme = "@style/Fenlarix.ThemeDefault", ScreenOrientation = ScreenOrientation.Portrait)]
    public class AgendaTrackListActvity : Activity
    {
        EventView _eventView;

        LinearLayout _rootLayout;
        TextView _activityTitle;
        StickyListHeadersListView _listView;
        LinearLayout _progressLayout;

        AgendaTrackListItemAdapter _agendaTrackListItemAdapter;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // A missing or empty extra falls back to an empty EventView instead of failing.
            var intentEventViewJSON = Intent.GetStringExtra("EventViewJSON");
            // Malformed JSON is not caught here; DeserializeObject throws out of OnCreate.
            _eventView = (!string.IsNullOrEmpty(intentEventViewJSON)) ?
                JsonConvert.DeserializeObject<EventView>(intentEventViewJSON) : new EventView();

            SetContentView(Resource.Layout.AgendaTrackListLayout);

            _rootLayout = FindViewById<LinearLayout>(Resource.Id.atl_container);
            _activityTitle = FindViewById<TextView>(Resource.Id.atl_activity_title);
            _listView = FindViewById<StickyListHeadersListView>(Resource.Id.atl_list_view);
            _progressLayout = FindViewById<LinearLayout>(Resource.Id.atl_progress_layout);

            SetBackgroundImage();

            _activityTitle.Text = _eventView.Module_Agenda_Title;
            FontUtil.StyleAsActivityTitle(EventColors.T2AsColor, _activityTitle);

            // The adapter starts empty so the list exists before the agenda loads. GetAgendaData
            // fills it later.
            _agendaTrackListItemAdapter = new AgendaTrackListItemAdapter(this, new List<AgendaTrack>(), _eventView);
            _listView.Adapter = _agendaTrackListItemAdapter;
            _listView.ItemClick += TrackItemClickHandler;

            // This runs after the adapter and click handler are in place. It returns at its first
            // await, so OnCreate finishes before loading does.
            GetAgendaData();
        }

        /// <summary>
        /// Uses the agenda held by App when it belongs to this event, else loads it behind the
        /// loading dialog and stores it there.
        /// </summary>
        private async void GetAgendaData()
        {
            // Null means App holds no agenda for this event, including when it holds another
            // event's agenda.
            var agendaPrepared = App.GetAgendaPrepared(_eventView);

            if (agendaPrepared == null)
            {
                var dialog = LoadDataUtil.CreateLoadingDialog(this);
                dialog.Show();
                agendaPrepared = await LoadDataUtil.LoadAgenda(this, _eventView);
                // The agenda is stored before the dialog closes, even when the load yields null.
                App.SetAgendaPrepared(_eventView, agendaPrepared);
                dialog.Dismiss();
            }

            _agendaTrackListItemAdapter.SetTrackData(agendaPrepared?.AgendaTracks);
            // The progress layout is hidden only after the adapter has received the data.
            _progressLayout.Visibility = ViewStates.Gone;
        }

        private void TrackItemClickHandler(object sender, AdapterView.ItemClickEventArgs e)
        {
            var agendaTrack = _agendaTrackListItemAdapter.GetListItem(e.Position);

            var intent = new Intent(this, typeof(AgendaSessionListActivity));
            // The key names must match what AgendaSessionListActivity reads. The event travels as
            // JSON, and the track as its guid string.
            intent.PutExtra("EventViewJSON", JsonConvert.SerializeObject(_eventView));
            intent.PutExtra("TrackViewGuidString", agendaTrack.TrackView.id.ToString());
            StartActivity(intent);
            // The transition applies only when called right after StartActivity.
            OverridePendingTransition(Resource.Animation.slide_in_from_right, Resource.Animation.hold_position);
        }

        private void SetBackgroundImage()
        {
            // Disposing the wrapper releases the managed handle only; the view keeps the Java
            // drawable it was given.
            using (var background = ImageUtil.LoadBackgroundBitmapDrawable(this, AndroidStorage.ImagePathBackground(this, _eventView)))
            {
                if (background != null)
                {
                    _rootLayout.Background = background;
                }
                else
                {
                    // Null means no background image could be loaded, so the event's C2 color is
                    // used instead.
                    _rootLayout.SetBackgroundColor(EventColors.C2AsColor);
                }
            }
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            // The exit transition must follow base.OnBackPressed, which finishes the activity, to
            // apply to that finish.
            OverridePendingTransition(Resource.Animation.do_nothing_from_bottom, Resource.Animation.slideout_from_bottom);
        }
    }
}
