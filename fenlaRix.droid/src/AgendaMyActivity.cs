/*
 * Shows the user's personal agenda one day at a time, with previous and next buttons, a search
 * filter and an empty state. OnCreate wires the views and handlers, then GetAgendaPrepared takes
 * the stored agenda from App or downloads it behind a loading dialog, wraps it in AgendaMyPrepared
 * and renders through PopulateMyAgendaList. _currentDayIndex is the shared state. The paging
 * buttons move it, UpdateMyAgenda (handed to the list adapter as a callback) finds the shown day
 * again after the agenda changes, and ClampCurrentDayIndex pulls it back into range before each
 * render. Tapping a session row loads its evaluation and opens the session details screen.
 */
using System;
using Android.App;
using Android.OS;
using Android.Content;
using Android.Widget;
using Newtonsoft.Json;
using fenlarix.shared;
using Android.Views;
using StickyListHeaders;
using Android.Views.InputMethods;
using Android.Graphics;
using Android.Graphics.Drawables;
using fenlarix.shared.Entities;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.BusinessLayer.FatEntities;

namespace fenlaRix.droid
{
	[Activity(Theme = "@style/Fenlarix.ThemeDefault", ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait)]
	public class AgendaMyActivity : Activity, AdapterView.IOnItemClickListener, View.IOnClickListener
	{
		/// <summary>
		/// Signature of UpdateMyAgenda, the callback given to the list adapter; true means the
		/// shown day moved and the list was already repopulated.
		/// </summary>
		public delegate bool UpdateMyAgendaMethod();

		private fenlarix.shared.Entities.EventView _eventView;
		/// <summary>
		/// Stays null until GetAgendaPrepared finishes; PopulateMyAgendaList returns early while it
		/// is null.
		/// </summary>
		private AgendaMyPrepared _agendaMyPrepared;
		private AgendaMyListItemAdapter _agendaMyListItemAdapter;

		private Button _buttonAgendaPreviousPage;
		private Button _buttonAgendaNextPage;
		private TextView _textViewAgendaTitle;

		private RelativeLayout _relativeLayoutSearch;
		private SearchView _searchView;

		private LinearLayout _linearLayoutProgress;
		private LinearLayout _linearLayoutEmptyState;
		private TextView _textViewEmptyStateMessage;

		private StickyListHeadersListView _stickyListHeadersListView;

		private Android.App.AlertDialog _alertDialog;
		/// <summary>
		/// Index into _agendaMyPrepared.AgendaDays of the day on screen; paging and updates can
		/// push it one step out of range, and it is clamped before each render.
		/// </summary>
		private int _currentDayIndex;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			string eventViewJSONString = Intent.GetStringExtra("EventViewJSON");
			// A missing or empty extra gives an empty EventView instead of a deserialization
			// failure.
			_eventView = string.IsNullOrEmpty(eventViewJSONString) ? new EventView() : JsonConvert.DeserializeObject<EventView>(eventViewJSONString);

			SetContentView(Resource.Layout.activity_sessions_edit);

			_buttonAgendaPreviousPage = FindViewById<Button>(Resource.Id.buttonAgendaPreviousPage);
			_buttonAgendaNextPage = FindViewById<Button>(Resource.Id.buttonAgendaNextPage);
			_textViewAgendaTitle = FindViewById<TextView>(Resource.Id.textViewAgendaTitle);
			_searchView = (SearchView)FindViewById(Resource.Id.searchview);
			_relativeLayoutSearch = (RelativeLayout)FindViewById(Resource.Id.relativeLayoutSearch);
			_stickyListHeadersListView = FindViewById<StickyListHeadersListView>(Resource.Id.listMyAgenda);
			_linearLayoutProgress = FindViewById<LinearLayout>(Resource.Id.linearLayoutProgress);
			_linearLayoutEmptyState = FindViewById<LinearLayout>(Resource.Id.linearLayoutEmptyState);
			_textViewEmptyStateMessage = FindViewById<TextView>(Resource.Id.textEmptyStateMessage);

			SetBackgroundImage();

			FontUtil.StyleAsSearchLayout(_searchView, StringConfig.myagenda_searchbar_Text, _relativeLayoutSearch, EventColors.C1AsColor);

			_buttonAgendaPreviousPage.SetBackgroundResource(Resource.Drawable.btn_agenda_prev);
			_buttonAgendaPreviousPage.Background.SetColorFilter(EventColors.T2AsColor, PorterDuff.Mode.SrcAtop);
			_buttonAgendaNextPage.SetBackgroundResource(Resource.Drawable.btn_agenda_next);
			_buttonAgendaNextPage.Background.SetColorFilter(EventColors.T2AsColor, PorterDuff.Mode.SrcAtop);
			FontUtil.StyleAsActivityTitle(EventColors.T2AsColor, _textViewAgendaTitle);
			_textViewAgendaTitle.Gravity = GravityFlags.Center;
			_textViewAgendaTitle.Text = "";

			FontUtil.StyleAsInlineSubTitleMedium(EventColors.T2AsColor, _textViewEmptyStateMessage);

			// Paging, search and the empty state stay hidden until data arrives;
			// PopulateMyAgendaList then decides their visibility.
			_buttonAgendaPreviousPage.Visibility = ViewStates.Gone;
			_buttonAgendaNextPage.Visibility = ViewStates.Gone;
			_relativeLayoutSearch.Visibility = ViewStates.Gone;
			_linearLayoutEmptyState.Visibility = ViewStates.Gone;

			// The handlers only move the index; PopulateMyAgendaList clamps it, so an extra tap at
			// either end cannot index outside AgendaDays.
			_buttonAgendaNextPage.Click += delegate {
				_currentDayIndex++;
				PopulateMyAgendaList();
			};

			_buttonAgendaPreviousPage.Click += delegate {
				_currentDayIndex--;
				PopulateMyAgendaList();
			};

			_stickyListHeadersListView.Clickable = true;
			_stickyListHeadersListView.SetOnItemClickListener(this);
			_searchView.SetOnClickListener(this);
			// This event occurs every time the text has changed
			_searchView.QueryTextChange += delegate(object s, SearchView.QueryTextChangeEventArgs e) {
				// Runs on every keystroke, so the not-found dialog opens again for each text that
				// has zero matches. It relies on the adapter assigned below, which exists before
				// the user can type.
				_agendaMyListItemAdapter.Filter(e.NewText);
				if (_agendaMyListItemAdapter.GetFilteredData(e.NewText).Count == 0)
				{
					OpenSearchNoFoundAlertDialog();
				}
			};
				
			// The adapter receives UpdateMyAgenda so it can have the screen re-rendered after it
			// changes the agenda.
			_agendaMyListItemAdapter = new AgendaMyListItemAdapter(this, _eventView, UpdateMyAgenda);
			_stickyListHeadersListView.Adapter = _agendaMyListItemAdapter;

			// async void, so OnCreate returns before the agenda is loaded and the progress layout
			// stays visible meanwhile.
			GetAgendaPrepared();
		}

		private void SetBackgroundImage()
		{
			var background = FindViewById<LinearLayout>(Resource.Id.linearLayout);
			using (var backgroundBitmapDrawable = ImageUtil.LoadBackgroundBitmapDrawable(this, AndroidStorage.ImagePathBackground(this, _eventView)))
			{
				// Falls back to the C2 event color when no background image could be loaded.
				if (backgroundBitmapDrawable != null)
					background.Background = backgroundBitmapDrawable;
				else
					background.SetBackgroundColor(EventColors.C2AsColor);
			}		
		}

		private async void GetAgendaPrepared()
		{
			// No client side storage => We need to present loading indication and download
			AgendaPrepared agendaPrepared = App.GetAgendaPrepared(_eventView);
			// Null means no stored copy, so the agenda is downloaded while a loading dialog is
			// shown.
			if (agendaPrepared == null)
			{
				var progressDialog = LoadDataUtil.CreateLoadingDialog(this);
				progressDialog.Show();
				agendaPrepared = await LoadDataUtil.LoadAgenda(this, _eventView);
				// Stored so later calls, such as the one from OnRestart, skip the download.
				App.SetAgendaPrepared(_eventView, agendaPrepared);
				progressDialog.Dismiss();
			}

			_agendaMyPrepared = new AgendaMyPrepared(agendaPrepared);

			// We have all we need now =>
			_linearLayoutProgress.Visibility = ViewStates.Gone;
			PopulateMyAgendaList();
		}

		/// <summary>
		/// Remembers the date of the shown day, calls Update, and then checks whether the index
		/// still points to that date. If not, it searches for that date; if the date is gone, it
		/// steps back one day and clamps. Example: showing index 2 of 3 days, the last day becomes
		/// empty and 2 days remain, so the index becomes 1. Returns true only on this repositioning
		/// path. It returns false when the day is unchanged, without repopulating, and also when
		/// the index was invalid, after resetting to 0 and repopulating.
		/// </summary>
		public bool UpdateMyAgenda()
		{
			if (_currentDayIndex >= 0 && _currentDayIndex < _agendaMyPrepared.NumberOfDays)
			{
				DateTime showingDay = _agendaMyPrepared.AgendaDays[_currentDayIndex].DateTime;

				_agendaMyPrepared.Update();

				// If course of the day is empty we need up update the day
				if (_currentDayIndex >= _agendaMyPrepared.NumberOfDays || _agendaMyPrepared.AgendaDays[_currentDayIndex].DateTime != showingDay)
				{
					// Reset _currentDayIndex
					bool dayFounded = false;
					for (int d = 0; d < _agendaMyPrepared.NumberOfDays; d++)
					{
						if (_agendaMyPrepared.AgendaDays[d].DateTime == showingDay)
						{
							dayFounded = true;
							_currentDayIndex = d;
							break;
						}
					}

					if (!dayFounded)
					{
						_currentDayIndex--;
						ClampCurrentDayIndex();
					}

					PopulateMyAgendaList();
					return true;
				}

				return false;
			}

			// else
			_currentDayIndex = 0;
			_agendaMyPrepared.Update();
			PopulateMyAgendaList();
			return false;
		}

		/// <summary>
		/// Raises a negative index to 0 and lowers an index equal to NumberOfDays to the last day
		/// (3 days, index 3 gives 2). With zero days, index 0 becomes -1, but PopulateMyAgendaList
		/// only indexes AgendaDays when NumberOfDays &gt; 0.
		/// </summary>
		private void ClampCurrentDayIndex()
		{
			if (_currentDayIndex < 0)
			{
				_currentDayIndex = 0;
			}

			if (_currentDayIndex == _agendaMyPrepared.NumberOfDays)
			{
				_currentDayIndex = _agendaMyPrepared.NumberOfDays - 1;
			}
		}

		private void PopulateMyAgendaList()
		{
			if (_agendaMyPrepared == null)
			{
				return;
			}

			ClampCurrentDayIndex();

			// With 0 or 1 day there is no paging. Otherwise previous hides on the first day and
			// next hides on the last: with 3 days, index 1 shows both and index 2 shows only
			// previous.
			if (_agendaMyPrepared.NumberOfDays <= 1)
			{
				_buttonAgendaPreviousPage.Visibility = ViewStates.Gone;
				_buttonAgendaNextPage.Visibility = ViewStates.Gone;
			}
			else
			{
				_buttonAgendaPreviousPage.Visibility = (_currentDayIndex > 0) ? ViewStates.Visible : ViewStates.Gone;
				_buttonAgendaNextPage.Visibility = (_currentDayIndex < _agendaMyPrepared.NumberOfDays - 1) ? ViewStates.Visible : ViewStates.Gone;
			}

			if (_agendaMyPrepared.NumberOfDays > 0)
			{
				var agendaDay = _agendaMyPrepared.AgendaDays[_currentDayIndex];
				_textViewAgendaTitle.Text = LocalizationUtil.FormatAsAgendaDate(agendaDay.DateTime);
				_relativeLayoutSearch.Visibility = ViewStates.Visible;
				_stickyListHeadersListView.Visibility = ViewStates.Visible;
				_linearLayoutEmptyState.Visibility = ViewStates.Gone;
				_agendaMyListItemAdapter.SetDayData(agendaDay);
			}
			else
			{
				// No days at all: shows the module title and the not-added message, and hides the
				// list and the search bar.
				_buttonAgendaPreviousPage.Visibility = ViewStates.Invisible;
				_buttonAgendaNextPage.Visibility = ViewStates.Invisible;
				_textViewAgendaTitle.Text = _eventView.Module_MyAgenda_Title;
				_textViewEmptyStateMessage.Text = StringConfig.myagenda_notadded_message;
				_linearLayoutEmptyState.Visibility = ViewStates.Visible;
				_stickyListHeadersListView.Visibility = ViewStates.Gone;
				_relativeLayoutSearch.Visibility = ViewStates.Gone;
			}
		}
			
		#region Search support

		public void OnClick(View v)
		{
			// A tap on the search view expands it so typing can start at once.
			_searchView.OnActionViewExpanded();
		}

		public void HideSoftKeyboard(Activity activity)
		{
			InputMethodManager inputMethodManager = (InputMethodManager)this.GetSystemService(Context.InputMethodService);
			// Needs a focused view in the given activity, since its CurrentFocus supplies the
			// window token.
			inputMethodManager.HideSoftInputFromWindow(activity.CurrentFocus.WindowToken, HideSoftInputFlags.None);
		}

		#endregion

		protected override void OnDestroy()
		{
			base.OnDestroy();

			if (_agendaMyListItemAdapter != null)
			{
				// Detaching the adapter drops the list's reference to it before a collection of
				// generations 0 and 1 is requested.
				_stickyListHeadersListView.Adapter = null;

				GC.Collect(1);
			}

			this.Finish();
		}

		protected override void OnRestart()
		{
			base.OnRestart();

			// Coming back resets search and paging to the first day and reloads, which uses the
			// stored agenda when App has one.
			_searchView.OnActionViewCollapsed();
			_currentDayIndex = 0;
			GetAgendaPrepared();
		}

		public async void OnItemClick(AdapterView parent, View view, int position, long id)
		{
			SessionView sessionView = _agendaMyListItemAdapter.GetListItem(position);
			// Rows that yield no session are ignored.
			if (sessionView != null)
			{
				// The evaluation is loaded before navigation and passed as JSON, together with the
				// event and the session id.
				EvaluateView evaluateView = await new EvaluateManager(SQLiteConnectionDB.CreateInstance().conn).GetSessionEvaluation(_eventView, false);

				var intent = new Intent(this, typeof(SessionDetailsPagerActivity));
				intent.PutExtra("EventViewJSON", JsonConvert.SerializeObject(_eventView));
				intent.PutExtra("SessionViewGuidString", sessionView.id.ToString());
				intent.PutExtra("EvaluateViewJSON", JsonConvert.SerializeObject(evaluateView));
				StartActivity(intent);
				OverridePendingTransition(Resource.Animation.right_to_left_in, Resource.Animation.nothing_here);
			}
		}

		public override void OnBackPressed()
		{
			base.OnBackPressed();
			// The back animation is applied after base.OnBackPressed has finished the activity.
			OverridePendingTransition(Resource.Animation.left_to_right_in, Resource.Animation.right_to_left_out);
		}

		public void OpenSearchNoFoundAlertDialog()
		{
			// Creates a new dialog on each call; _alertDialog keeps the latest one so
			// OkButtonHandler can dismiss it.
			_alertDialog = new Android.App.AlertDialog.Builder(this, Android.App.AlertDialog.ThemeHoloLight).Create();

			TextView alertText = new TextView(this);
			alertText.Text = StringConfig.agenda_search_notfound_message;
			alertText.TextSize = 18;
			alertText.SetTextColor(Color.Black);
			alertText.SetTypeface(FontUtil.TypefaceSubTitle(this), TypefaceStyle.Bold);
			alertText.SetPadding(0, 30, 0, 20);
			alertText.Gravity = GravityFlags.CenterHorizontal;

			_alertDialog.SetView(alertText);
			_alertDialog.SetButton("OK", OkButtonHandler);
			_alertDialog.SetCancelable(true);
			_alertDialog.Window.Attributes.WindowAnimations = Resource.Style.fade_in_fade_out_animation;
			_alertDialog.Show();
		}

		public void OkButtonHandler(object sender, DialogClickEventArgs e)
		{
			// OK closes the dialog and collapses the search view.
			_alertDialog.Dismiss();
			_searchView.OnActionViewCollapsed();
		}
	}

}
