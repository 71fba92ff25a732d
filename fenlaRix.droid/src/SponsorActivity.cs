/*
 * Shows an event's sponsors in a searchable grid. OnCreate reads the event from the "Event" JSON
 * extra, styles the screen, and attaches an empty SponsorItemAdapter. It then awaits
 * StartDownloadingSponsors, which loads the list from SQLite on a background thread and hands it
 * to OnDataReady. OnDataReady moves to the UI thread to fill the adapter and reveals the search
 * bar only if there are sponsors. Only then is the waiting overlay hidden. Each search text change
 * filters the adapter and opens a "not found" dialog when nothing matches.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Android.Graphics;
using fenlaRix.droid.data;
using System.Threading.Tasks;
using System.IO;
using Android.Content.Res;
using Android.Support.V4.App;
using Java.Util;

using Newtonsoft.Json;
using Java.Lang;
using fenlarix.shared;
using fenlarix.shared.Entities;
using fenlarix.shared.BusinessLayer;
using fenlaRix.droid;
using Android.Content;

namespace fenlaRix.droid
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait , Theme = "@style/Fenlarix.ThemeDefault")]
    public class SponsorActivity : Activity, View.IOnClickListener
    {

        #region privateObjects
        private GridView _gridview;
        private SponsorManager _sponsorManager;
        private SponsorItemAdapter _adapter;
        private EventView _eventView;
        private TextView _textViewTitle;
        RelativeLayout _searchViewLayout;
        SearchView _searchView;
        private Android.Support.V7.App.AlertDialog.Builder dlgAlert;
        #endregion


        private List<SponsorView> tempList = new List<SponsorView>();


        /// <summary>
        /// async void: Android does not wait for the download, so the rest of the lifecycle can run
        /// while the list is still loading.
        /// </summary>
        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            string eventViewJson = Intent.GetStringExtra("Event");
            _eventView = Newtonsoft.Json.JsonConvert.DeserializeObject<EventView>(eventViewJson);
            SetContentView(Resource.Layout.SponsorLayout);


            _searchViewLayout = FindViewById<RelativeLayout>(Resource.Id.sponsorSearchBar);
            _searchView = FindViewById<SearchView>(Resource.Id.search_bar);

            // Kept invisible, but still taking space, until OnDataReady finds at least one
            // sponsor.
            _searchViewLayout.Visibility = ViewStates.Invisible;

            FindViewById<LinearLayout>(Resource.Id.sponsorLayout).RequestFocus(); //optional, that the EditText looses focus and does not open up the keyboard


            SetBackgroundImage();
            FontUtil.StyleAsSearchLayout(_searchView, StringConfig.sponsor_searchbar_Text, _searchViewLayout, EventColors.C1AsColor);


            _searchView.SetOnClickListener(this);


            // Runs for every keystroke; each change with zero matches opens another not-found
            // dialog.
            _searchView.QueryTextChange += (s, e) =>
            {
                
                _adapter.filter(e.NewText);

                if (_adapter.GetFilteredData(e.NewText).Count == 0)
                {
                    OpenSearchNoFoundAlertDialog();
                };

            };



            _gridview = FindViewById<GridView>(Resource.Id.sponsorGridView);
            // Starts empty so the grid has an adapter before data arrives; OnDataReady fills it
            // later.
            _adapter = new SponsorItemAdapter(this, new List<SponsorView>(), _eventView);

            _gridview.Adapter = _adapter;
            _gridview.FastScrollEnabled = true;

            _textViewTitle = FindViewById<TextView>(Resource.Id.txtSponsorTitle);
            _textViewTitle.Text = _eventView.Module_Sponsor_Title;
            FontUtil.StyleAsActivityTitle(EventColors.T2AsColor, _textViewTitle);
            // The wait overlay stays visible until the load ends, whether it succeeds or fails.
            await StartDownloadingSponsors();
            FindViewById<RelativeLayout>(Resource.Id.wait_layout).Visibility = ViewStates.Gone;
        }

        private void SetBackgroundImage()
        {
            LinearLayout _layout = FindViewById<LinearLayout>(Resource.Id.sponsorLayout);

            using (var bitmapDrawable = ImageUtil.LoadBackgroundBitmapDrawable(
                this, AndroidStorage.ImagePathBackground(this, _eventView)))
            {
                if (bitmapDrawable != null)
                    _layout.Background = bitmapDrawable;
                else
                    _layout.SetBackgroundColor(EventColors.C2AsColor);
            }
        }

        private async Task StartDownloadingSponsors()
        {
            // The database query and list building run on a thread pool thread, so OnDataReady is
            // called off the UI thread.
            await System.Threading.Tasks.Task.Run(async () =>
            {
                try
                {
                    SQLiteConnectionDB _instance = SQLiteConnectionDB.CreateInstance();
                    _sponsorManager = new SponsorManager(_instance.conn);
                    OnDataReady(await _sponsorManager.
                        GetSponsorList(new AndroidRessourceManager(this),_eventView));

                }
                catch (System.Exception ex)
                {

                    // On failure, the exception is only logged; OnDataReady is not called, and the
                    // grid and search bar stay empty and hidden.
                    Console.WriteLine(ex.Message);
                }


            });
        }

        public void OnClick(View v)
        {
            _searchView.OnActionViewExpanded();
        }

        public void hideKeyboard(Activity activity)
        {
            // Reads the focused view of the given activity, so it needs a view in that activity to
            // have focus.
            InputMethodManager imm = (InputMethodManager)GetSystemService(Context.InputMethodService);

            imm.HideSoftInputFromWindow(activity.CurrentFocus.WindowToken, HideSoftInputFlags.None);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Detaches the adapter from the grid and requests a collection of generations 0 and 1.
            if(_adapter != null)
            {
                _gridview.Adapter = null;
                GC.Collect(1);

            }

            Finish();
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            // Coming back to this screen collapses the search view that OnClick expanded.
            _searchView.OnActionViewCollapsed();
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();

            OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);

        }
        public bool OnDataReady(List<SponsorView> list)
        {
            // A null list is treated as empty, so the UI code below always has a list to count.
            if (list != null)
            {
                tempList = list;
            }
            else
            {
                tempList = new List<SponsorView>();
            }

            // The adapter and views may only be touched on the UI thread, and this method is
            // called from the background task.
            RunOnUiThread(() => {
                _adapter.setData(tempList);
                if (tempList.Count != 0)
                {
                    _searchViewLayout.Visibility = ViewStates.Visible;
                }

            });

            return true;
        }

        public void OpenSearchNoFoundAlertDialog()
        {

            dlgAlert = new Android.Support.V7.App.AlertDialog.Builder(this, Resource.Style.Fenlarix_MyAlertDialogTheme);

            dlgAlert.SetMessage(StringConfig.documents_search_notfound_message);

            dlgAlert.SetPositiveButton("Ok", handllerOkButton);

            dlgAlert.Create().Show();
        }

        /// <summary>
        /// Disposes the builder stored by the last dialog and collapses the search view so the user
        /// can start a new search.
        /// </summary>
        private void handllerOkButton(object sender, DialogClickEventArgs e)
        {
            dlgAlert.Dispose();
            _searchView.OnActionViewCollapsed();
        }
    }
}
