/*
 * Lists an event's participants in a sticky-header list sorted by last name, with search and a
 * connect dialog. OnCreate builds the views, loads the offline app user, and then awaits
 * StartDownloadingParticipants. That method queries ParticipantManager and hands the list to
 * OnDataReady; the load indicator hides afterwards. Because the list fills only after the user
 * load, _appUserView is already assigned by the time a tap can reach the dialog. A tap opens
 * ConnectAlertDialogFragment only for a person with at least one social media entry, and only when
 * the event shows participant details.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using fenlaRix.droid.data;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using Newtonsoft.Json;
using StickyListHeaders;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static Android.Views.View;
using Android.Widget;
using View = Android.Views.View;
using Android.Support.V7.App;
using fenlarix.shared;
using Android.Graphics;
using Android.Graphics.Drawables;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace fenlaRix.droid
{
    [Activity(Theme = "@style/Fenlarix.ThemeDefault", ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait)]
    public class ParticipantsActivity : FragmentActivity, IOnClickListener
    {
        AppUserView _appUserView;
        ParticipantManager _participantManager;
        private PersonView _selectedItemPersonView;
        private EventView _eventView;
        private List<string> _selectedItemSocialMediaList;
        /// <summary>
        /// async void: OnCreate returns at the first await, and the user load, download and
        /// indicator hiding continue afterwards.
        /// </summary>
        protected async override void OnCreate(Bundle bundle)
        {
            // The connect dialog keeps its person only in fields, so it is not restored after a
            // restart; the user opens it again.
            base.OnCreate(null);
            var eventViewStr = Intent.GetStringExtra("Event");
            // The "Event" extra must hold a serialized EventView; its title, colours and
            // ShowParticipantsDetails flag drive this screen.
            _eventView = JsonConvert.DeserializeObject<EventView>(eventViewStr);

            SetContentView(Resource.Layout.participants);
            _searchLayout = FindViewById<RelativeLayout>(Resource.Id.search_view_layout);
            _searchView = FindViewById<SearchView>(Resource.Id.search_view);
            // Invisible until OnDataReady receives at least one participant.
            _searchLayout.Visibility = ViewStates.Invisible;

            FindViewById<LinearLayout>(Resource.Id.layoutList).RequestFocus();

            SetBackgroundImage();

            FontUtil.StyleAsSearchLayout(_searchView, StringConfig.participants_searchbar_Text, _searchLayout, EventColors.C1AsColor);

            _listView = FindViewById<StickyListHeadersListView>(Resource.Id.listView);
            _listView.Clickable = true;
            _adapter = new ParticipantsItemAdapter(this, _eventView);
            _listView.Adapter = _adapter;
            _listView.ItemClick += ParticipantItemClickHandler;

            _searchView.SetOnClickListener(this);

            // Each text change filters the adapter, and when the same text yields no matches a new
            // alert dialog opens.
            _searchView.QueryTextChange += (s, e) =>
            {
                _adapter.filter(e.NewText);
                if (_adapter.GetFilteredData(e.NewText).Count == 0)
                {
                    OpenSearchNoFoundAlertDialog();
                }
            };
            _listView.RequestFocus();
            _activityTitle = FindViewById<TextView>(Resource.Id.activityTitle);
            _activityTitle.Text = _eventView.Module_Participant_Title;
            FontUtil.StyleAsActivityTitle(EventColors.T2AsColor, _activityTitle);

            _appUserView = await LoadDataUtil.LoadOfflineAppUser(this, nameof(ParticipantsActivity));
            await StartDownloadingParticipants();

            var loadIndicator = FindViewById<LinearLayout>(Resource.Id.load_indicator);
            loadIndicator.Visibility = ViewStates.Gone;
        }

        public void ParticipantItemClickHandler(object sender, AdapterView.ItemClickEventArgs e)
        {
            var selectedItemPersonView = _adapter.GetParticipantItem(e.Position);
            // Taps are ignored when SocialMediaCountOf returns 0 or less, or when the event hides
            // participant details; in either case nothing opens.
            if (ConnectAlertDialogFragment.SocialMediaCountOf(selectedItemPersonView) <= 0 || !_eventView.ShowParticipantsDetails)
            {
                return;
            }
            // A new fragment is created for every tap; the person, user, event and title typeface
            // are passed in its constructor.
            ConnectAlertDialogFragment dialog = new ConnectAlertDialogFragment(selectedItemPersonView, _appUserView, _eventView, FontUtil.TypefaceTitle(this));
            dialog.Show(SupportFragmentManager, ConnectAlertDialogFragment.CONNECT_DIALOG_TAG);
        }

        private ParticipantsItemAdapter _adapter;

        /// <summary>
        /// Kept so the OK handler can dismiss the dialog that Show returned.
        /// </summary>
        private AlertDialog _openSearchNoFoundAlertDialog;
        private void SetBackgroundImage()
        {
            var layout = FindViewById<LinearLayout>(Resource.Id.layoutList);
            using (BitmapDrawable drawable = ImageUtil.LoadBackgroundBitmapDrawable(this, AndroidStorage.ImagePathBackground(this, _eventView)))
                if (drawable != null)
                    layout.Background = drawable;
                else
                    layout.SetBackgroundColor(EventColors.C2AsColor);
        }

        /// <summary>
        /// Opens a new connection and ParticipantManager each time. Any exception is only written
        /// to the console, which leaves the list empty and the search bar hidden.
        /// </summary>
        public async Task StartDownloadingParticipants()
        {
            try
            {
                SQLiteConnectionDB connection = SQLiteConnectionDB.CreateInstance();
                _participantManager = new ParticipantManager(connection.conn);
                OnDataReady(await _participantManager.GetParticipantList(new AndroidRessourceManager(this), _eventView));
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// The last list given to the adapter, sorted by LastName.
        /// </summary>
        private List<PersonView> SortedList;
        private TextView _activityTitle;
        private StickyListHeadersListView _listView;
        private RelativeLayout _searchLayout;
        private SearchView _searchView;

        public bool OnDataReady(List<PersonView> list)
        {
            if (list != null)
            {
                // OrderBy is stable and uses the default string comparer, so null last names come
                // first and equal names keep their loaded sequence; for example, B, A1, A2 becomes
                // A1, A2, B.
                SortedList = list.OrderBy(x => x.LastName).ToList();
            }
            else
            {
                SortedList = new List<PersonView>();
            }
            // The adapter and views are changed only through RunOnUiThread; returns true in every
            // case.
            RunOnUiThread(() =>
            {
                _adapter.SetData(SortedList);
                if (SortedList.Count != 0)
                {
                    _searchLayout.Visibility = ViewStates.Visible;
                }
            });
            return true;
        }

        public void hideKeyboard(Activity activity)
        {
            var iMethodManager = GetSystemService(
                InputMethodService) as Android.Views.InputMethods.InputMethodManager;

            iMethodManager.HideSoftInputFromWindow(activity.CurrentFocus.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            // The exit slides the screen out to the bottom, while the revealed screen uses the
            // "nothing" animation.
            OverridePendingTransition(Resource.Animation.nothing, Resource.Animation.slide_out_bottom);
        }

        /// <summary>
        /// Detaches the adapter when one exists; unlike the grid screens, the collection of
        /// generations 0 and 1 is requested even without an adapter, and then Finish is called.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (_adapter != null)
            {
                _listView.Adapter = null;
            }
            GC.Collect(1);
            Finish();
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            // Coming back to this screen collapses the search view.
            _searchView.OnActionViewCollapsed();
        }

        public void OnClick(View v)
        {
            // Any click on the search view expands it for typing.
            _searchView.OnActionViewExpanded();
        }

        public void OpenSearchNoFoundAlertDialog()
        {
            AlertDialog.Builder alertBuilder = new AlertDialog.Builder(this);
            alertBuilder.SetMessage(StringConfig.participants_search_notfound_message)
                        .SetPositiveButton("Ok", OpenSearchNoFoundDialofOkButtonHandle);

            // Show builds and displays the dialog in one call; the returned dialog is kept for the
            // OK handler.
            _openSearchNoFoundAlertDialog = alertBuilder.Show();
        }

        private void OpenSearchNoFoundDialofOkButtonHandle(object sender, DialogClickEventArgs e)
        {
            // Dismisses the stored dialog explicitly and then collapses the search view.
            _openSearchNoFoundAlertDialog.Dismiss();
            _searchView.OnActionViewCollapsed();
        }
    }
}
