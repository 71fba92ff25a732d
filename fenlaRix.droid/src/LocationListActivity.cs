/*
 * Shows an event's locations in a searchable grid, sorted by each location's Order value. OnCreate
 * parses the "Event" extra and sets up the grid, search and title. It then awaits
 * StartDownloadingAppLocation, which loads the list through AppLocationManager and passes it to
 * OnDataReady; only after that await does the load indicator disappear. Tapping a cell opens
 * LocationDetailsActivity with the location and the event as two JSON strings. The search bar
 * becomes visible only once at least one location has arrived.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using fenlaRix.droid.data;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static Android.Views.View;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace fenlaRix.droid
{
    [Activity(Theme = "@style/Fenlarix.ThemeDefault", ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait)]
    public class LocationListActivity : Activity, IOnClickListener
    {
        AppLocationManager _locationManager;
        private GridView _gridview;
        LocationListItemAdapter _adapter;
        private EventView _eventView;
        private TextView _textViewTitle;

        /// <summary>
        /// async void: the method returns to Android at the await below, and the remaining lines,
        /// including hiding the load indicator, run once the download completes.
        /// </summary>
        protected async override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            string eventViewStr = Intent.GetStringExtra("Event");
            // The "Event" extra must hold a serialized EventView; its colours, title and
            // background are used throughout.
            _eventView = JsonConvert.DeserializeObject<EventView>(eventViewStr);
            SetContentView(Resource.Layout.location_grid);
            _searchViewLayout = FindViewById<RelativeLayout>(Resource.Id.search_view_layout);
            _searchView = FindViewById<SearchView>(Resource.Id.search_view);
            // Invisible until OnDataReady sees a non-empty list.
            _searchViewLayout.Visibility = ViewStates.Invisible;
            _gridview = FindViewById<GridView>(Resource.Id.gridview);
            FindViewById<LinearLayout>(Resource.Id.layoutList).RequestFocus();

            SetBackgroundImage();

            FontUtil.StyleAsSearchLayout(_searchView, StringConfig.locations_searchbar_Text, _searchViewLayout, EventColors.C1AsColor);
            _adapter = new LocationListItemAdapter(this, new List<AppLocationView>(), _eventView);
            _gridview.Adapter = _adapter;
            _gridview.Clickable = true;
            _gridview.FastScrollEnabled = true;
            _gridview.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
            {
                // The location comes from the adapter by the tapped cell's position.
                var tempView = _adapter.GetLocationItem(e.Position);
                Intent intent = new Intent(this, typeof(LocationDetailsActivity));

                string locationViewJSON = JsonConvert.SerializeObject(tempView);
                string eventViewJSON = JsonConvert.SerializeObject(_eventView);
                // The "Location" extra is a string array in fixed order: index 0 is the location
                // JSON and index 1 the event JSON; LocationDetailsActivity must read it in that
                // order.
                string[] dataArr = new string[2] { locationViewJSON, eventViewJSON };
                intent.PutExtra("Location", dataArr);
                StartActivity(intent);
                OverridePendingTransition(Resource.Animation.slide_in_top, Resource.Animation.slide_out_bottom);
            };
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
            _textViewTitle = FindViewById<TextView>(Resource.Id.activityTitle);
            _textViewTitle.Text = _eventView.Module_Location_Title;
            FontUtil.StyleAsActivityTitle(EventColors.T2AsColor, _textViewTitle);
            // StartDownloadingAppLocation catches its own exceptions, so the indicator below is
            // hidden even when loading failed.
            await StartDownloadingAppLocation();

            var loadIndicator = FindViewById<LinearLayout>(Resource.Id.load_indicator);
            loadIndicator.Visibility = ViewStates.Gone;
        }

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
        /// Returns a Task, so OnCreate can await it. Opens a new connection and AppLocationManager
        /// each time. An exception is only written to the console, which leaves the grid empty and
        /// the search bar hidden.
        /// </summary>
        private async Task StartDownloadingAppLocation()
        {
            try
            {
                SQLiteConnectionDB connection = SQLiteConnectionDB.CreateInstance();
                _locationManager = new AppLocationManager(connection.conn);
                OnDataReady(await _locationManager.GetAppLocationList(new AndroidRessourceManager(this), _eventView));
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Any click on the search view expands it for typing.
        /// </summary>
        public void OnClick(View v)
        {
            _searchView.OnActionViewExpanded();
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
        /// When an adapter exists, detaches it from the grid and requests a collection of
        /// generations 0 and 1, then calls Finish.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (_adapter != null)
            {
                _gridview.Adapter = null;
                GC.Collect(1);
            }
            Finish();
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            // Coming back to this screen, for example from a location's details, collapses the
            // search view.
            _searchView.OnActionViewCollapsed();
        }

        private RelativeLayout _searchViewLayout;
        private SearchView _searchView;
        private AlertDialog.Builder dlgAlert;

        /// <summary>
        /// The last list given to the adapter, in ascending Order.
        /// </summary>
        List<AppLocationView> orderedList;
        public void OnDataReady(List<AppLocationView> list)
        {
            if (list != null)
            {
                // OrderBy is stable, so locations with equal Order keep their loaded sequence; for
                // example, Orders 3, 1a, 1b become 1a, 1b, 3. A null list becomes an empty one.
                orderedList = list.OrderBy(x => x.Order).ToList();
            }
            else
            {
                orderedList = new List<AppLocationView>();
            }
            RunOnUiThread(() =>
            {
                _adapter.setData(orderedList);
                if (orderedList.Count != 0)
                {
                    _searchViewLayout.Visibility = ViewStates.Visible;
                }
            });
        }

        public void OpenSearchNoFoundAlertDialog()
        {
            // A new builder is made for each dialog and kept in dlgAlert for the OK handler.
            dlgAlert = new AlertDialog.Builder(this);
            dlgAlert.SetMessage(StringConfig.locations_search_notfound_message)
                    .SetPositiveButton("Ok", handllerOkButton);
            dlgAlert.Create().Show();
        }

        private void handllerOkButton(object sender, DialogClickEventArgs e)
        {
            // The button press already dismisses the dialog; this disposes of the builder and
            // collapses the search view.
            dlgAlert.Dispose();
            _searchView.OnActionViewCollapsed();
        }
    }
}
