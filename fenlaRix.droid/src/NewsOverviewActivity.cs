/*
 * Lists an event's news items, with search filtering and swipe-to-remove with undo. A removal
 * takes the item out of the adapter at once and shows a snackbar. The database delete happens only
 * when the snackbar is dismissed other than through its undo action, while undo reinserts the item
 * at its old position. Tapping an item opens NewsDetailsActivity with both view models serialized
 * as JSON.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Views;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.Entities;
using fenlaRix.droid.Views.News;
using Newtonsoft.Json;
using SQLite.Net;
using SQLite.Net.Async;
using System;

namespace fenlaRix.droid
{
	[Activity(ScreenOrientation = ScreenOrientation.SensorPortrait,
		Theme = "@style/Fenlarix.ThemeDefault")]
	public class NewsOverviewActivity : Activity
	{
		// Maximum number of headline characters shown in the removal snackbar
		const int SNACKBAR_NEWS_TITLE_MAX_CHARS = 25;

		EventView _eventView;
		NewsManager _newsManager;

		RelativeLayout _rootLayout;
		ImageView _backgroundImage;

		CoordinatorLayout _coordinatorLayout;

		TextView _activityTitle;

		RelativeLayout _searchLayout;
		SearchView _searchView;
		RecyclerView _list;
		LinearLayout _progressLayout;

		LinearLayoutManager _layoutManager;

		NewsOverviewRecyclerAdapter _adapter;

		ItemTouchHelper _itemTouchHelper;
		NewsListCallback _itemTouchHelperCallback;


		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			var eventViewJson = Intent.GetStringExtra("EventViewJSON");
			_eventView = !string.IsNullOrEmpty (eventViewJson) ? Newtonsoft.Json.JsonConvert.DeserializeObject<EventView>(eventViewJson) : null;
			if (_eventView == null) {
				LogUtil.Error (this, "JSON data for event view not readable in intent!");
				_eventView = new EventView ();
			}
				
			// The manager uses the connection from SQLiteConnectionDB and serves both loading and
			// deleting news.
			_newsManager = new NewsManager (SQLiteConnectionDB.CreateInstance ().conn);

			SetContentView (Resource.Layout.ActivityNewsOverview);

			_rootLayout = FindViewById<RelativeLayout> (Resource.Id.scrollViewRoot);
			_backgroundImage = FindViewById<ImageView> (Resource.Id.ImageViewNewsBackgroundImage);

			_coordinatorLayout = FindViewById<CoordinatorLayout> (Resource.Id.coordinatorLayout);

			_activityTitle = FindViewById<TextView> (Resource.Id.textViewTitle);

			_searchLayout = FindViewById<RelativeLayout> (Resource.Id.searchRelativeLayout);
			_searchView = FindViewById<SearchView> (Resource.Id.ActionBarSearchView);

			_list = FindViewById<RecyclerView> (Resource.Id.recyclerView);

			_progressLayout = FindViewById<LinearLayout> (Resource.Id.progressLayout);

			SetBackgroundImage (_backgroundImage, _eventView);

			_activityTitle.Text = _eventView.Module_News_Title;
			FontUtil.StyleAsActivityTitle (EventColors.T2AsColor, _activityTitle);
			FontUtil.StyleAsSearchLayout (_searchView, StringConfig.news_searchbar_Text, _searchLayout, EventColors.C1AsColor);

			_layoutManager = new LinearLayoutManager (this);
			_list.SetLayoutManager (_layoutManager);

			// Zero drag directions plus left and right swipe directions send every horizontal
			// swipe to OnItemRemoved.
			_itemTouchHelperCallback = new NewsListCallback (OnItemRemoved, 0, ItemTouchHelper.Left | ItemTouchHelper.Right);
			_itemTouchHelper = new ItemTouchHelper (_itemTouchHelperCallback);

			// The adapter receives AddItemToRemoveQueue as a callback, which is the same entry
			// point that swipes use.
			_adapter = new NewsOverviewRecyclerAdapter (this, _eventView, AddItemToRemoveQueue);
			_list.SetAdapter (_adapter);

			_itemTouchHelper.AttachToRecyclerView (_list);

			_adapter.ItemClick += OnListItemClicked;

			_searchView.QueryTextChange += (object s, SearchView.QueryTextChangeEventArgs e) => {
				RunOnUiThread(() => {
					_adapter.FilterData (e.NewText);
				});
			};

			_list.RequestFocus ();

			LoadNews ();
		}


		private void OnListItemClicked(object sender, NewsOverviewRecyclerItemAdapterClickEventArgs args)
		{
			NewsView nv = _adapter [args.Position];

			Android.Content.Intent intent = new Android.Content.Intent (this, typeof(NewsDetailsActivity));
			intent.PutExtra ("EventViewJSON", JsonConvert.SerializeObject(_eventView));
			intent.PutExtra ("NewsViewJSON", JsonConvert.SerializeObject(nv));
			StartActivity (intent);

			OverridePendingTransition(Resource.Animation.anim_right_in,  Resource.Animation.anim_left_out);
		}

		// Fired when the user swipes a news item out of the list
		public void OnItemRemoved(RecyclerView.ViewHolder viewHolder, int direction)
		{
			AddItemToRemoveQueue (viewHolder.AdapterPosition);
		}

		public void AddItemToRemoveQueue(int position)
		{
			// A null entry at the position ends the method with no removal and no snackbar.
			NewsView newsViewToRemove = _adapter [position];

			if (newsViewToRemove == null) {
				return;
			}
				
			RunOnUiThread(() => {
				_adapter.RemoveItem (position);	
			});

			// Truncate headline for smaller displays by taking the first 25 chars
			string truncatedHeadline;
			if (newsViewToRemove.Headline != null && newsViewToRemove.Headline.Length > SNACKBAR_NEWS_TITLE_MAX_CHARS) {
				truncatedHeadline = newsViewToRemove.Headline.Substring (0, SNACKBAR_NEWS_TITLE_MAX_CHARS)+"...";
			} else {
				truncatedHeadline = newsViewToRemove.Headline ?? "";
			}

			// The undo lambda captures the item and its original position, and the callback
			// carries the item so ProcessItemRemoval knows what to delete. For example, undoing an
			// item taken from position 4 reinserts it at position 4.
			Snackbar
				.Make (_coordinatorLayout, StringConfig.news_successfully_removed + truncatedHeadline, Snackbar.LengthLong)
				.SetAction (StringConfig.news_button_caption_revert, new Action<View>(v => RevertItemRemoval(newsViewToRemove, position)))
				.SetCallback (new NewsRemovedSnackbarCallback (ProcessItemRemoval, newsViewToRemove))
				.Show ();
		}

		private async void ProcessItemRemoval(Snackbar snackbar, int evt, NewsView newsView)
		{
			// If the user didn't click on the undo action button even after the snackbar has timed out
			if (evt != Snackbar.Callback.DismissEventAction) {
				// Any other dismiss event, such as a timeout, a swipe or a newer snackbar
				// replacing this one, deletes the item from the database. Undo only restores the
				// item in the adapter.
				await _newsManager.RemoveNews (newsView);
			}
		}
			
		private void RevertItemRemoval(NewsView newsView, int position)
		{
			// Put the news item back at its former position
			RunOnUiThread (() => {
				_adapter.InsertItem (newsView, position);
			});
		}

		private async void LoadNews()
		{
			// The progress layout replaces the list while the news load is awaited.
			RunOnUiThread(() => {
				_list.Visibility = ViewStates.Gone;
				_progressLayout.Visibility = ViewStates.Visible;
			});
				
			var newsList = await _newsManager.GetNewsList(_eventView);

			// The data reaches the adapter before the list is shown again; both updates are queued
			// in that order on the UI thread.
			RunOnUiThread(() => {
				_adapter.SetData(newsList);
			});

			RunOnUiThread(() => {
				_progressLayout.Visibility = ViewStates.Gone;
				_list.Visibility = ViewStates.Visible;
			});
		}

		void SetBackgroundImage(ImageView imageView, EventView eventView)
		{ 			
			// The background goes into an ImageView here; without a stored image, the view gets
			// the C2 colour instead.
			using (var bitmap = ImageUtil.LoadBackgroundBitmapDrawable(this, AndroidStorage.ImagePathBackground(this, eventView))) {
				if (bitmap != null) {
					imageView.SetImageDrawable(bitmap);
				} else {
					imageView.SetBackgroundColor(EventColors.C2AsColor);
				}
			}
		}

		public override void OnBackPressed ()
		{
			base.OnBackPressed ();
			OverridePendingTransition(Resource.Animation.anim_left_in, Resource.Animation.anim_right_out);
		}
	}
}
