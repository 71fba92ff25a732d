/*
 * Shows the documents of one event in a searchable grid. OnCreate reads the event as JSON from the
 * "Event" intent extra and builds the grid with an empty DocumentsListItemAdapter. It then wires
 * the search box to the adapter's filter and starts StartDownloadingDocuments, which asks
 * DocumentManager for the list over a new SQLite connection. OnDocumentDataReady hands the result
 * to the adapter on the UI thread and hides the load indicator. It shows the search bar only when
 * at least one document arrived, so an empty grid is never offered for filtering.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using fenlaRix.droid.data;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using System.Collections.Generic;
using static Android.Views.View;
using View = Android.Views.View;
using Newtonsoft.Json;
using fenlarix.shared;
using Android.Graphics;
using Android.Graphics.Drawables;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace fenlaRix.droid
{
    [Activity(Theme = "@style/Fenlarix.ThemeDefault", ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait)]
    public class DocumentsListActivity : Activity, IOnClickListener
    {
        DocumentManager _docManager;
        DocumentsListItemAdapter _adapter;
        private string _guid;
        private EventView _eventView;
        private GridView gridview;
        private AlertDialog.Builder dlgAlert;
        private TextView _textViewTitle;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The "Event" extra must hold a serialized EventView; a missing extra or unusable JSON
            // fails here, before any view exists, and _guid is then taken from its id.
            string eventViewStr = Intent.GetStringExtra("Event");
            _eventView = JsonConvert.DeserializeObject<EventView>(eventViewStr);
            _guid = _eventView.id.ToString();
            SetContentView(Resource.Layout.documents_grid);
            LinearLayout layout = FindViewById<LinearLayout>(Resource.Id.layoutList);
            _searchViewLayout = FindViewById<RelativeLayout>(Resource.Id.search_view_layout);
            _searchView = FindViewById<SearchView>(Resource.Id.search_view);
            // Invisible rather than Gone, so the search bar keeps its space in the layout while
            // the list loads; OnDocumentDataReady makes it visible.
            _searchViewLayout.Visibility = ViewStates.Invisible;
            linearLayoutHeaderProgress = FindViewById<LinearLayout>(Resource.Id.load_indicator);
            SetBackgroundImage();
            layout.RequestFocus();
            gridview = FindViewById<GridView>(Resource.Id.gridview);
            // The adapter starts with an empty list; OnDocumentDataReady later replaces its data
            // through SetData.
            _adapter = new DocumentsListItemAdapter(this, new List<DocumentView>(), _eventView);
            gridview.Adapter = _adapter;
            gridview.Clickable = true;
            gridview.FastScrollEnabled = true;
            gridview.ScrollingCacheEnabled = false;
            gridview.SmoothScrollbarEnabled = true;
            // Taps go straight to the adapter's handler, so what opening a document does is
            // decided there, not in this activity.
            gridview.ItemClick += _adapter.DocumentItemClickHandler;
            _textViewTitle = FindViewById<TextView>(Resource.Id.activityTitle);
            _textViewTitle.Text = _eventView.Module_Documents_Title;
            FontUtil.StyleAsActivityTitle(EventColors.T2AsColor, _textViewTitle);

            FontUtil.StyleAsSearchLayout(_searchView, StringConfig.documents_searchbar_Text, _searchViewLayout, EventColors.C1AsColor);
            _searchView.SetOnClickListener(this);
            // Every text change filters the adapter and then asks it separately for the matches of
            // the same text; each change with zero matches opens a new alert dialog.
            _searchView.QueryTextChange += (s, e) =>
            {
                _adapter.FilterDocuments(e.NewText);
                if (_adapter.GetFilteredData(e.NewText).Count == 0)
                {
                    OpenSearchNoFoundAlertDialog();
                }
            };
            // StartDownloadingDocuments is async void and is not awaited, so OnCreate returns
            // while the list loads, and its errors are handled inside it.
            StartDownloadingDocuments();
        }

        /// <summary>
        /// Uses the event's stored background image when ImageUtil returns one, otherwise the
        /// event's C2 colour; using accepts a null drawable, in which case the colour branch runs.
        /// </summary>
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
        /// Creates a fresh connection and DocumentManager on each call and keeps the manager in
        /// _docManager. Any exception from connecting or loading is printed to the console and
        /// shown as a long toast, and the load indicator is removed; the search bar then stays
        /// hidden.
        /// </summary>
        private async void StartDownloadingDocuments()
        {
            try
            {
                SQLiteConnectionDB connection = SQLiteConnectionDB.CreateInstance();
                _docManager = new DocumentManager(connection.conn);
                OnDocumentDataReady(await _docManager.GetDocumentList(new AndroidRessourceManager(this), _eventView));
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                RunOnUiThread(() =>
                {
                    linearLayoutHeaderProgress.Visibility = ViewStates.Gone;
                    Toast.MakeText(this, ex.Message, ToastLength.Long).Show();
                });
            }
        }


        /// <summary>
        /// Turns a null list into an empty one, so the adapter never receives null, and keeps it in
        /// tempList. The view updates run through RunOnUiThread. Returns true in every case.
        /// </summary>
        public bool OnDocumentDataReady(List<DocumentView> list)
        {
            if (list != null)
            {
                tempList = list;
            }
            else
            {
                tempList = new List<DocumentView>();
            }
            RunOnUiThread(() =>
            {
                _adapter.SetData(tempList);
                linearLayoutHeaderProgress.Visibility = ViewStates.Gone;
                // With zero documents the search bar stays invisible; for example, an event
                // without documents shows only the empty grid.
                if (tempList.Count != 0)
                {
                    _searchViewLayout.Visibility = ViewStates.Visible;
                }
            });
            return true;
        }

        LinearLayout linearLayoutHeaderProgress;

        /// <summary>
        /// Any click on the search view expands it, so typing can start at once.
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
                gridview.Adapter = null;
                GC.Collect(1);
            }
            Finish();
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            // Returning to this screen, for example from a document, collapses the search view to
            // its idle state.
            _searchView.OnActionViewCollapsed();
        }

        private RelativeLayout _searchViewLayout;
        private SearchView _searchView;

        private List<DocumentView> tempList = new List<DocumentView>();

        public void OpenSearchNoFoundAlertDialog()
        {
            // A new builder is made for each dialog and kept in dlgAlert, so the OK handler can
            // dispose of it.
            dlgAlert = new AlertDialog.Builder(this);
            dlgAlert.SetMessage(StringConfig.documents_search_notfound_message)
                    .SetPositiveButton("Ok", handllerOkButton);
            dlgAlert.Create().Show();
        }

        DocumentView mDocument;
        /// <summary>
        /// The positive button already dismisses the dialog; this disposes of the stored builder
        /// and collapses the search view.
        /// </summary>
        private void handllerOkButton(object sender, DialogClickEventArgs e)
        {
            dlgAlert.Dispose();
            _searchView.OnActionViewCollapsed();
        }

        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }
    }
}
