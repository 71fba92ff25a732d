/*
 * Shows an event's exhibitors in a searchable grid and opens a detail screen when one is tapped.
 * OnCreate reads the event from the launching intent as JSON and builds the UI around an adapter
 * that starts empty. It then awaits StartDownloadingExhibitors, which runs
 * ExhibitorManager.GetExhibitorList on a worker thread and passes OnDataReady as the callback for
 * the results. OnDataReady stores the list and hands it to the adapter on the UI thread, and it
 * reveals the search box only when the list is not empty. Search text filters the adapter, and a
 * search that matches nothing opens a not-found dialog.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using fenlaRix.droid.data;
using System.Collections.Generic;
using Android.Support.V7.App;
using Newtonsoft.Json;
using System.Threading.Tasks;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace fenlaRix.droid
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Fenlarix.ThemeDefault")]
    public class ExhibitorActivity : Activity, View.IOnClickListener, View.IOnFocusChangeListener
    {
        /// <summary>
        /// Created inside the background task in StartDownloadingExhibitors, so it stays null until
        /// that task has started.
        /// </summary>
        private ExhibitorManager _exhibitorManager;
        private LinearLayout _rootLayout;
        private GridView _gridview;
        private EventView _eventView;
        private TextView _textViewTitle;
        private RelativeLayout _searchViewLayout;
        private SearchView _searchView;
        private ExhibitorItemAdapter _adapter;

        /// <summary>
        /// Holds the last list given to OnDataReady. Each call replaces it rather than appending,
        /// and a null argument leaves an empty list here.
        /// </summary>
        List<ExhibitorView> tempList = new List<ExhibitorView>();
        /// <summary>
        /// Kept as a field so handllerOkButton can dispose the builder of the most recent not-found
        /// dialog; every new dialog overwrites it.
        /// </summary>
        AlertDialog.Builder dlgAlert;

        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The caller must put the event JSON under the "Event" extra. The resulting _eventView
            // is used by the background, the adapter, the title, item clicks and the download.
            var json = Intent.GetStringExtra("Event");
            _eventView = JsonConvert.DeserializeObject<fenlarix.shared.Entities.EventView>(json);

            SetContentView(Resource.Layout.activity_exhibitorlist);

            _searchViewLayout = (RelativeLayout)FindViewById(Resource.Id.Common_RelativeLayoutSearchView);
            _searchView = (SearchView)FindViewById(Resource.Id.Common_SearchView);

            //hide Searchbox and make it visible later
            _searchViewLayout.Visibility = ViewStates.Invisible;

            _rootLayout = FindViewById<LinearLayout>(2131493250);

            // Must run after _rootLayout is looked up, because it sets that layout's background.
            SetBackgroundImage();
            FontUtil.StyleAsSearchLayout(_searchView, StringConfig.exhibitor_searchbar_Text, _searchViewLayout, EventColors.C1AsColor);
            _rootLayout.RequestFocus();

            _gridview = FindViewById<GridView>(2131493251);
            // Starts with an empty list so the grid can be shown before the download; OnDataReady
            // later replaces the contents through setData.
            _adapter = new ExhibitorItemAdapter(this, new List<ExhibitorView>(), _eventView);
            _gridview.Adapter = _adapter;
            _gridview.FastScrollEnabled = true;
            _gridview.ScrollingCacheEnabled = false;
            _gridview.SmoothScrollbarEnabled = true;
            
            _gridview.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
            {
                var exhibitorView = _adapter.GetExhibitorView(e.Position);
                // The detail screen receives a two-element string array under "Exhibitor": element
                // 0 holds the exhibitor JSON and element 1 holds the event JSON.
                Intent i = new Intent(this, typeof(ExhibitorDetailsActivity));
                string json = JsonConvert.SerializeObject(exhibitorView);
                string jsonEvent = JsonConvert.SerializeObject(_eventView);
                string[] values = { json, jsonEvent };
                i.PutExtra("Exhibitor", values);
                StartActivity(i);
                OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
            };

            _searchView.SetOnClickListener(this);
            _searchView.SetOnQueryTextFocusChangeListener(this);

            // Each text change first filters the adapter and then asks separately for the filtered
            // data of the same text. A not-found dialog opens for every change that matches
            // nothing.
            _searchView.QueryTextChange += (s, e) =>
            {
                _adapter.filter(e.NewText);

                if (_adapter.GetFilteredData(e.NewText).Count == 0)
                {
                    OpenSearchNoFoundAlertDialog();
                }
            };

            _gridview.RequestFocus();

            _textViewTitle = FindViewById<TextView>(Resource.Id.ActivityHeader_TitleTextView);
            _textViewTitle.Text = _eventView.Module_Exhibitor_Title;
            FontUtil.StyleAsActivityTitle(EventColors.T2AsColor, _textViewTitle);

            // The UI above is fully set up before this await. The spinner below is hidden once the
            // task returns, including after a failure, because StartDownloadingExhibitors catches
            // its own exceptions.
            await StartDownloadingExhibitors();

            FindViewById<LinearLayout>(Resource.Id.LoadingSpinnerLayout).Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Uses the event's stored background image and falls back to the event's C2 color when the
        /// loader returns null.
        /// </summary>
        private void SetBackgroundImage()
        {
            using (Android.Graphics.Drawables.BitmapDrawable d = ImageUtil.LoadBackgroundBitmapDrawable(this, AndroidStorage.ImagePathBackground(this, _eventView)))
            {
                if (d != null)
                {
                    _rootLayout.Background = d;
                }
                else
                {
                    _rootLayout.SetBackgroundColor(EventColors.C2AsColor);
                }
            }
        }

        /// <summary>
        /// A tap anywhere on the search view expands it.
        /// </summary>
        public void OnClick(View v)
        {
            _searchView.OnActionViewExpanded();
        }

        /// <summary>
        /// When the search field loses focus, the search view collapses and the query is cleared
        /// without being submitted.
        /// </summary>
        public void OnFocusChange(View v, bool hasFocus)
        {
            if (!hasFocus)
            {
                _searchView.OnActionViewCollapsed();
                _searchView.SetQuery("", false);
            }
        }
        
        /// <summary>
        /// Runs the database lookup on a thread-pool thread. Any exception is only written to the
        /// console, so a failure before the callback leaves the grid empty and the search box
        /// hidden.
        /// </summary>
        private async Task StartDownloadingExhibitors()
        {
            await Task.Run(() =>
            {
                try
                {
                    SQLiteConnectionDB sql = SQLiteConnectionDB.CreateInstance();
                    _exhibitorManager = new ExhibitorManager(sql.conn);
                    // Because OnDataReady can be called from this worker thread, it routes its
                    // adapter and view changes through RunOnUiThread.
                    _exhibitorManager.GetExhibitorList(OnDataReady, new AndroidRessourceManager(this), _eventView);
                }
                catch (System.Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                }
               
            });
        }

        /// <summary>
        /// The action bar's home button finishes the screen without the slide-out transition that
        /// OnBackPressed plays.
        /// </summary>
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

        /// <summary>
        /// Hides the soft keyboard using the window token of the given activity's currently focused
        /// view.
        /// </summary>
        public void hideKeyboard(Activity activity)
        {
            InputMethodManager inputMethodManager = GetSystemService(Activity.InputMethodService) as InputMethodManager;
            inputMethodManager.HideSoftInputFromWindow(activity.CurrentFocus.WindowToken, HideSoftInputFlags.None);
        }

        /// <summary>
        /// When an adapter exists, detaches it from the grid and requests a generation-1 garbage
        /// collection.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (_adapter != null)
            {
                _gridview.Adapter = null;
                System.GC.Collect(1);
            }
           
            Finish();
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            _searchView.OnActionViewCollapsed();
        }

        /// <summary>
        /// Returns true in every case.
        /// </summary>
        bool OnDataReady(List<ExhibitorView> list)
        {
            if (list != null)
            {
                tempList = list;    
            }
            else
            {
                tempList = new List<ExhibitorView>();
            }
            RunOnUiThread(() =>
            {
                // The lambda reads the tempList field when it runs on the UI thread, not at the
                // moment it is queued.
                _adapter.setData(tempList);

                // An empty result keeps the search box invisible, which is how OnCreate left it.
                if (tempList.Count != 0)
                {
                    _searchViewLayout.Visibility = ViewStates.Visible;
                }
            });
            return true;
        }

        public void OpenSearchNoFoundAlertDialog()
        {
            // Creates a new builder on each call and stores it in dlgAlert for the OK handler.
            dlgAlert = new AlertDialog.Builder(this, Resource.Style.Fenlarix_ThemeBlack_Dialog_Alert);
            dlgAlert.SetMessage(StringConfig.exhibitor_search_notfound_message)
            .SetPositiveButton("Ok", handllerOkButton);
            dlgAlert.Create().Show();
        }

        private void handllerOkButton(object sender, DialogClickEventArgs e)
        {
            // Disposes whichever builder dlgAlert holds at this moment, then collapses the search
            // view.
            dlgAlert.Dispose();
            _searchView.OnActionViewCollapsed();
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            // Runs after the default back handling and plays the stay/slide-out-right transition.
            OverridePendingTransition(Resource.Animation.anim_stay, Resource.Animation.anim_slide_out_right);
        }
    }
}
