/*
 * Shows one session of an event as swipeable tabs. The event and evaluation data come from the
 * launching intent as JSON, and the evaluation is read from the local SQLite database when the
 * intent does not carry it. GetAgendaData then gets the event's prepared agenda, picks the session
 * by its Guid and gives the event, session, evaluation and tab titles to the pager adapter. A
 * title indicator is bound to the pager, and every page change tells the selected fragment that it
 * became visible.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Content;

using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.BusinessLayer.FatEntities;

namespace fenlaRix.droid
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait,
        Theme = "@style/Fenlarix.ThemeDefault",
        HardwareAccelerated = true,
        WindowSoftInputMode = Android.Views.SoftInput.AdjustResize)]
    [IntentFilter(new[] { "android.intent.action.MAIN" }, Categories = new[] { "mono.viewpagerindicator.sample" })]
    public class SessionDetailsPagerActivity : FragmentActivity
    {
        // Indicator and Pager are assigned only at the end of GetAgendaData, so they stay null
        // until the agenda is ready.
        public PageIndicator Indicator;
        public ViewPager Pager;
        private fenlarix.shared.Entities.EventView _eventView;
        private Guid _sessionToDisplayGuid;
        private fenlarix.shared.Entities.SessionView _sessionView;
        private fenlarix.shared.Entities.EvaluateView _evaluateView;
        SessionDetailsPagerAdapter _pagerAdapter;

        protected async override void OnCreate(Bundle bundle)
        {
            // The tab fragments keep their data only in fields, so they are not restored after a
            // restart but built again from the intent.
            base.OnCreate(null);

            string eventViewJSON = Intent.GetStringExtra("EventViewJSON");
            _eventView = !string.IsNullOrEmpty(eventViewJSON) ? Newtonsoft.Json.JsonConvert.DeserializeObject<fenlarix.shared.Entities.EventView>(eventViewJSON) : new fenlarix.shared.Entities.EventView();

            // The Guid constructor throws if the extra is missing or is not a well-formed Guid
            // string.
            _sessionToDisplayGuid = new System.Guid(Intent.GetStringExtra("SessionViewGuidString"));
            // Empty placeholder that GetAgendaData replaces with the session looked up by
            // _sessionToDisplayGuid.
            _sessionView = new fenlarix.shared.Entities.SessionView { };
            string evaluateViewJSON = Intent.GetStringExtra("EvaluateViewJSON");
            if (!string.IsNullOrEmpty(evaluateViewJSON))
                _evaluateView = Newtonsoft.Json.JsonConvert.DeserializeObject<fenlarix.shared.Entities.EvaluateView>(evaluateViewJSON);
            else
            {
                var evaluateManager = new EvaluateManager(SQLiteConnectionDB.CreateInstance().conn);
                // OnCreate is async void, so it returns to Android at this await when the
                // evaluation is not in the intent, and the layout and tabs are built only after
                // the database read completes.
                _evaluateView = await evaluateManager.GetSessionEvaluation(_eventView, false);
            }

            SetContentView(Resource.Layout.SessionDetailsPagerLayout);
            SetBackgroundImage();
            GetAgendaData();
        }

        void SetBackgroundImage()
        {
            var rl = FindViewById<LinearLayout>(Resource.Id.sessionDetailsLinearLayout);
            // Without a loaded background image, the layout is filled with the event colour C2
            // instead.
            using (var background = ImageUtil.LoadBackgroundBitmapDrawable(this, AndroidStorage.ImagePathBackground(this, _eventView)))
            {
                if (background != null)
                {
                    rl.Background = background;
                }
                else
                {
                    rl.SetBackgroundColor(EventColors.C2AsColor);
                }
            }
        }

        async void GetAgendaData()
        {
            var agendaPrepared = App.GetAgendaPrepared(_eventView);
            // Prepared agendas are cached per event through App, so the loading dialog appears
            // only when no cached agenda exists and later openings reuse it.
            if (agendaPrepared == null)    // load the data
            {
                var loadingDialog = LoadDataUtil.CreateLoadingDialog(this);
                loadingDialog.Show();
                agendaPrepared = await LoadDataUtil.LoadAgenda(this, _eventView);

                App.SetAgendaPrepared(_eventView, agendaPrepared);

                loadingDialog.Dismiss();
            }

            _sessionView = agendaPrepared.GetSessionView(_sessionToDisplayGuid);

            // When no session matches the Guid, the pager is built from an empty session and an
            // empty event.
            if (_eventView == null || _sessionView == null)
            {
                _sessionView = new fenlarix.shared.Entities.SessionView();
                _pagerAdapter = new SessionDetailsPagerAdapter(this, CreateTabList(), new fenlarix.shared.Entities.EventView(), _sessionView, _evaluateView);
            }
            else
                _pagerAdapter = new SessionDetailsPagerAdapter(this, CreateTabList(), _eventView, _sessionView, _evaluateView);

            Pager = FindViewById<ViewPager>(Resource.Id.viewpager);
            Pager.Adapter = _pagerAdapter;

            Pager.PageSelected += OnNewPageSelected;

            var titleIndicator = FindViewById<TitlePageIndicator>(Resource.Id.indicator);
            titleIndicator.SetTextSize(FontUtil.FontSizeTitlePx(this));
            titleIndicator.SetTypeface(FontUtil.TypefaceTitle(this));
            titleIndicator.SetTextColor(EventColors.T2AsColor);
            titleIndicator.SetSelectedColor(EventColors.T2AsColor);
            titleIndicator.SetSelectedBold(true);
            titleIndicator.SetFooterColor(EventColors.T2AsColor);
            titleIndicator.SetFooterIndicatorStyle(IndicatorStyle.Triangle);
            // The indicator is bound after Pager.Adapter is set, so it can read the page titles
            // from the adapter.
            titleIndicator.SetViewPager(Pager);

            Indicator = titleIndicator;
        }

        // Pager positions match adapter positions, so the fragment at args.Position is the page
        // now on screen; fragments that do not implement IFragmentVisibilityListener are skipped.
        void OnNewPageSelected(object sender, ViewPager.PageSelectedEventArgs args)
        {
            ((_pagerAdapter.GetItem(args.Position)) as IFragmentVisibilityListener)?.OnFragmentBecomesVisible();
        }

        // The details tab always comes first, and each module tab is added only when its
        // conditions hold. For example, if the speaker tab is opened and the session has two
        // speakers, documents are off, evaluation is off and only Q&A is on, the result is
        // [details, speaker title, Q&A title]. The titles go to the adapter in this order.
        string[] CreateTabList()
        {
            // add to list
            List<string> titles = new List<string>();

            // details
            titles.Add(StringConfig.session_details_title_firstpage);

            // speaker
            if (_eventView.Frontend_Speaker_Opened && _sessionView.Speakers.Count > 0)
            {
                titles.Add(_eventView.Module_Speaker_Title);
            }

            // documents
            if (_eventView.Module_BM_Documents && _eventView.Frontend_Documents_Opened && _sessionView.Documents.Count > 0)
            {
                titles.Add(_eventView.Module_Documents_Title);
            }

            // The evaluation tab also needs an evaluation view, taken from the intent or from the
            // database.
            if (_eventView.Module_ZM_Evaluate && _eventView.Frontend_Evaluate_Opened && _evaluateView != null)
            {
                titles.Add(_eventView.Module_Evaluation_Title);
            }

            if (_eventView.Module_ZM_QA && _eventView.Frontend_QandA_Opened)
            {
                titles.Add(_eventView.Module_QandA_Title);
            }

            // live stream
            if (_eventView.Module_ZM_Live && _eventView.Frontend_Live_Opened)
            {
                // The live tab is shown only for sessions that have a video URL.
                if (!string.IsNullOrEmpty(_sessionView.Video_URL))
                {
                    titles.Add(_eventView.Module_Live_Title);
                }
            }

            return titles.ToArray();
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            // Applies the slide-from-left transition as the activity closes.
            OverridePendingTransition(Resource.Animation.slide_from_left_in, Resource.Animation.slide_to_right_out);
        }
    }
}
