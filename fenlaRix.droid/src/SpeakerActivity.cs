/*
 * Lists an event's speakers in a list with sticky headers, filters the list by search text, and
 * opens a connect dialog for speakers who have social media entries. OnCreate reads the event from
 * the intent and sets up the views around an adapter with no data. It then awaits the offline app
 * user and StartDownloadingSpeaker, which awaits SpeakerManager.GetSpeakerList and passes the
 * result to OnDataReady. OnDataReady stores the list in _speakers, sets it on the adapter on the
 * UI thread, and reveals the search box only when there are speakers.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.Entities;
using fenlaRix.droid.data;
using fenlarix.shared.DataAccessLayer;
using Android.Graphics.Drawables;
using Newtonsoft.Json;
using StickyListHeaders;
using System.Collections.Generic;
using System.Threading.Tasks;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace fenlaRix.droid
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Fenlarix.ThemeDefault")]
    public class SpeakerActivity : FragmentActivity, View.IOnClickListener
    {
        private AppUserView _appUserView;
        private SpeakerManager _speakerManager;
        private SpeakerItemAdapter _adapter;
        private EventView _eventView;
        private TextView _textViewTitle;

        private SearchView _searchView;
        private StickyListHeadersListView _listView;
        private List<UserView> _speakers;
        private AlertDialog.Builder _dialogAlertBuilder;
        private RelativeLayout _relativeLayoutSearchViewLayout;

        protected override async void OnCreate(Bundle bundle)
        {
            // The connect dialog keeps its person only in fields, so it is not restored after a
            // restart; the user opens it again.
            base.OnCreate(null);

            var json = Intent.GetStringExtra("Event");
            // The caller must put the event JSON under the "Event" extra. The title, the
            // background, the adapter, the download and tap handling all rely on _eventView.
            _eventView = JsonConvert.DeserializeObject<fenlarix.shared.Entities.EventView>(json);

            SetContentView(Resource.Layout.activity_speakerlist);

            //Searchbar stuff
            _relativeLayoutSearchViewLayout = (RelativeLayout)FindViewById(Resource.Id.Common_RelativeLayoutSearchView);
            _searchView = (SearchView)FindViewById(Resource.Id.Common_SearchView);

            //hide Searchbox and make it visible later
            _relativeLayoutSearchViewLayout.Visibility = ViewStates.Invisible;

            SetBackgroundImage();

            _listView = FindViewById<StickyListHeadersListView>(Resource.Id.SpeakerActivity_ListView);
            _listView.Clickable = true;

            // The adapter starts without data; OnDataReady fills it once the download completes.
            _adapter = new SpeakerItemAdapter(this, _eventView);
            _listView.Adapter = _adapter;
            
            _listView.ItemClick += SpeakerItemClickHandler;
            FontUtil.StyleAsSearchLayout(_searchView, StringConfig.speaker_searchbar_Text, _relativeLayoutSearchViewLayout, EventColors.C1AsColor);

            _searchView.SetOnClickListener(this);

            _searchView.QueryTextChange += (s, e) =>
            {
                // Each text change filters the adapter, then asks separately for the filtered data
                // of the same text. A not-found dialog opens for every change that matches
                // nothing.
                _adapter.FilterSpeaker(e.NewText);

                if (_adapter.GetFilteredData(e.NewText).Count == 0)
                {
                    OpenSearchNoFoundAlertDialog();
                }
            };

            _listView.RequestFocus();

            _textViewTitle = FindViewById<TextView>(Resource.Id.ActivityHeader_TitleTextView);
            _textViewTitle.Text = _eventView.Module_Speaker_Title;
            FontUtil.StyleAsActivityTitle(EventColors.T2AsColor, _textViewTitle);

            // The app user loads before the speakers. The list has no rows until
            // StartDownloadingSpeaker finishes, so _appUserView is already set by the time a
            // speaker can be tapped.
            _appUserView = await LoadDataUtil.LoadOfflineAppUser(this, "SpeakerActivity");
            await StartDownloadingSpeaker();

            FindViewById<LinearLayout>(Resource.Id.LoadingSpinnerLayout).Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Uses the event's stored background image and falls back to the event's C2 color when the
        /// loader returns null.
        /// </summary>
        private void SetBackgroundImage()
        {
            LinearLayout layout = FindViewById<LinearLayout>(2131493250);

            using (BitmapDrawable d = ImageUtil.LoadBackgroundBitmapDrawable(this, AndroidStorage.ImagePathBackground(this, _eventView)))
            {
                if (d != null)
                {
                    layout.Background = d;
                }
                else
                {
                    layout.SetBackgroundColor(EventColors.C2AsColor);
                }
            }
        }

        /// <summary>
        /// No exceptions are caught here, so a failure propagates to the awaiting OnCreate and the
        /// spinner line there does not run.
        /// </summary>
        private async Task StartDownloadingSpeaker()
        {
           
                SQLiteConnectionDB sql = SQLiteConnectionDB.CreateInstance();
                _speakerManager = new SpeakerManager(sql.conn);
                OnDataReady(await _speakerManager.GetSpeakerList(_eventView, new AndroidRessourceManager(this)));
            
        }

        /// <summary>
        /// A null list becomes an empty one, and the method returns true in every case.
        /// </summary>
        public bool OnDataReady(List<UserView> list)
        {
            if (list != null)
            {
                _speakers = list;
            }
            else
            {
                _speakers = new List<UserView>();
            }

            // Adapter and view changes go through RunOnUiThread, so they run on the UI thread
            // whichever thread calls this method.
            RunOnUiThread(() =>
            {
                _adapter.SetData(_speakers);

                if (_speakers.Count != 0)
                {
                    _relativeLayoutSearchViewLayout.Visibility = ViewStates.Visible;
                }
            });
            return true;
        }

        public void SpeakerItemClickHandler(object sender, AdapterView.ItemClickEventArgs e)
        {
            var speakerView = _adapter.GetSpeakerItem(e.Position);
            // A tap does nothing when the speaker has no social media entries or when the event
            // hides speaker details.
            if (ConnectAlertDialogFragment.SocialMediaCountOf(speakerView) <= 0 || !_eventView.ShowSpeakersDetails)
            {
                return;
            }

            // The dialog is created from the tapped speaker, the app user loaded in OnCreate, the
            // event and the title typeface, and it is shown under CONNECT_DIALOG_TAG.
            new ConnectAlertDialogFragment(speakerView, _appUserView, _eventView, FontUtil.TypefaceTitle(this)).Show(SupportFragmentManager, ConnectAlertDialogFragment.CONNECT_DIALOG_TAG);
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            // Collapses the search view when the screen comes back from the stopped state.
            _searchView.OnActionViewCollapsed();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    Finish();
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        public void OnClick(View v)
        {
            _searchView.OnActionViewExpanded();
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            this.OverridePendingTransition(Resource.Animation.anim_stay, Resource.Animation.anim_slide_out_right);
        }

        public void OpenSearchNoFoundAlertDialog()
        {
            // Creates a new builder on each call and keeps it in _dialogAlertBuilder for
            // HandlerOkButton.
            _dialogAlertBuilder = new AlertDialog.Builder(this, Resource.Style.Fenlarix_ThemeBlack_Dialog_Alert);
            _dialogAlertBuilder.SetMessage(StringConfig.speaker_search_notfound_message)
                .SetPositiveButton("Ok", HandlerOkButton);
            _dialogAlertBuilder.Create().Show();
        }

        private void HandlerOkButton(object sender, Android.Content.DialogClickEventArgs e)
        {
            // Disposes whichever builder the field holds at this moment, then collapses the search
            // view.
            _dialogAlertBuilder.Dispose();
            _searchView.OnActionViewCollapsed();
        }
    }
}
