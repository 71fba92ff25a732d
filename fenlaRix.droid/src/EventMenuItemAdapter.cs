/*
 * Turns one event's enabled modules into a grid of menu tiles, each with a title, an icon and an
 * optional action that opens the module's screen. The constructor builds the tile list at once
 * through CreateMenuData, and tiles are added in a fixed order. A module gets a tile only when the
 * event sets both its module flag and its frontend-opened flag, with extra conditions for Q&A and
 * Live. Until SetAgendaReady receives prepared agenda data, the Agenda and My Agenda tiles have no
 * action and GetView draws them with a translucent background. SetAgendaReady then rebuilds the
 * list with working actions. Each action builds an Intent, usually carrying the event as JSON, and
 * starts it from the stored activity.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer.FatEntities;
using fenlarix.shared.Entities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace fenlaRix.droid
{
	public class EventMenuItemAdapter : BaseAdapter
	{
		//Event
		private bool _agendaReady = false;
		/// <summary>
		/// Set together with the ready flag by SetAgendaReady. CreateMenuData reads it only when
		/// that flag is true, so it can be null before then.
		/// </summary>
		private AgendaPrepared _agendaPrepared;
		private Activity _activity;
		private EventView _eventView;
		private AppUserView _appUserView;

		private class ViewHolder : Java.Lang.Object
		{
			public TextView ModuleTitle { get; set; }
			public ImageView ModuleIcon { get; set; }
		}

		/// <summary>
		/// With no app user, the Q&amp;A tile is never added. The Interactive and Live tiles still
		/// are, and open their pages without a user id.
		/// </summary>
		public EventMenuItemAdapter(Activity activity, EventView eventView) : this(activity, eventView, null)
		{
		}

		/// <summary>
		/// Rebuilt in place by CreateMenuData, and the list's order is the order of tiles in the
		/// grid.
		/// </summary>
		private IList<MenuItem> _menuItems = new List<MenuItem>();

		/// <summary>
		/// A null ClickAction marks a tile that is shown but not ready, and GetView draws such a
		/// tile faded.
		/// </summary>
		public class MenuItem
		{
			public string Titel { get; set; }
			public int IconResId { get; set; }
			public Action ClickAction { get; set; }

			public MenuItem (string titel, int iconResId, Action action = null)
			{
				Titel = titel;
				IconResId = iconResId;
				ClickAction = action;
			}
		}

		/// <summary>
		/// CreateMenuData runs here and reads _eventView at once, so the event must not be null.
		/// The user may be null.
		/// </summary>
		public EventMenuItemAdapter (Activity activity, EventView eventView, AppUserView appUserView)
		{
			_activity = activity;
			_eventView = eventView;
			_appUserView = appUserView;
			CreateMenuData();
		}

		public override int Count
		{
			get { return _menuItems.Count; }
		}

		/// <summary>
		/// The position indexes _menuItems directly. GetItem returns no Java object, so callers use
		/// this to reach a tile and its ClickAction.
		/// </summary>
		public MenuItem GetItemAt(int position)
		{
			return _menuItems[position];
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return null;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			ViewHolder viewHolder = null;
			// Rows use the same pattern as a list: inflate once and cache the child views in the
			// Tag, then read them back when a view is recycled.
			if (convertView == null)
			{
				convertView = _activity.LayoutInflater.Inflate(Resource.Layout.EventMenuItemFragmentLayout, parent, false);
				// The custom layout gets a 1:1 ratio in its Width mode. This is set only when the
				// view is first inflated, and it is skipped if the root is some other view type.
				FixedRatioRelativeLayout fixedRatioRelativeLayout = convertView as FixedRatioRelativeLayout;
				if (fixedRatioRelativeLayout != null)
				{
					fixedRatioRelativeLayout.SetAspectRatio(1f, 1f); // Width
					fixedRatioRelativeLayout.SetAspectRatioMode(FixedRatioRelativeLayout.AspectRatioMode.Width);
				}
				viewHolder = new ViewHolder()
				{
					ModuleTitle = convertView.FindViewById<TextView>(Resource.Id.md_tv_title),
					ModuleIcon = convertView.FindViewById<ImageView>(Resource.Id.md_iv_logo)
				};
				convertView.Tag = viewHolder;
			}
			else
			{
				viewHolder = convertView.Tag as ViewHolder;
			}
			// A new layout pass is requested on every bind, recycled views included.
			convertView.RequestLayout();
			if (GetItemAt(position) != null)
			{
				// The icon is decoded and scaled again on every bind. The using block disposes the
				// managed Bitmap wrapper after the ImageView has been given the bitmap.
				using (Bitmap b = ResizeImage(_menuItems[position].IconResId)) {
					viewHolder.ModuleIcon.SetImageBitmap(b);
					viewHolder.ModuleIcon.SetColorFilter(EventColors.T3AsColor, PorterDuff.Mode.SrcAtop);
				}
				viewHolder.ModuleTitle.Text = _menuItems[position].Titel;
				FontUtil.StyleAsInlineSubTitleMedium(EventColors.T3AsColor, viewHolder.ModuleTitle);

				Color backgroundColor = EventColors.C3AsColor;
                // A tile with no action gets alpha 90 of 255, about 35% opaque. In CreateMenuData
                // only the Agenda and My Agenda tiles can lack an action, before the agenda is
                // ready. Tiles with an action keep the C3 color unchanged.
                if (_menuItems[position].ClickAction == null)
                {
                    backgroundColor.A = 90;
                    convertView.SetBackgroundColor(backgroundColor);
                } else
                {
                    convertView.SetBackgroundColor(backgroundColor);
                }
			}
			return convertView;
		}

		private void CreateMenuData()
		{
			// Clearing first lets this run again from SetAgendaReady without duplicating tiles.
			_menuItems.Clear();

			// News comes first, and its screen receives the event as JSON under "EventViewJSON".
			if (_eventView.Module_ZM_News && _eventView.Frontend_News_Opened)
			{
				_menuItems.Add(new MenuItem(_eventView.Module_News_Title, Resource.Drawable.news_btn, () =>
				{
					Intent newsIntent = new Intent(_activity, typeof(NewsOverviewActivity));
					string jsonEventViewAsString = JsonConvert.SerializeObject(_eventView);
					newsIntent.PutExtra("EventViewJSON", jsonEventViewAsString);
					_activity.StartActivity(newsIntent);
				}));
			}
			if (!_agendaReady)
			{
				// Before the agenda data arrives, the Agenda tile is added without an action,
				// which is what GetView draws faded.
				if (_eventView.Module_BM_Agenda && _eventView.Frontend_Agenda_Opened)
				{
					_menuItems.Add(new MenuItem(_eventView.Module_Agenda_Title, Resource.Drawable.agenda_btn));
				}
			} else if (_eventView.Module_BM_Agenda && _eventView.Frontend_Agenda_Opened)
			{
				// The agenda screen depends on the track count. With 3 tracks it opens the track
				// list, and with 1 it opens that track's session list directly. With 0 it opens an
				// empty-state page with the configured no-data message.
				if (_agendaPrepared.NumberOfTracks > 1)
				{
					_menuItems.Add(new MenuItem(_eventView.Module_Agenda_Title, Resource.Drawable.agenda_btn, () =>
					{
						Intent agendaIntent = new Intent(_activity, typeof(AgendaTrackListActvity));
						string jsonEventViewAsString = JsonConvert.SerializeObject(_eventView);
						agendaIntent.PutExtra("EventViewJSON", jsonEventViewAsString);
						_activity.StartActivity(agendaIntent);
						_activity.OverridePendingTransition(Resource.Animation.in_from_right,Resource.Animation.out_to_left);
					}));
				} else if (_agendaPrepared.NumberOfTracks == 1)
				{
					_menuItems.Add(new MenuItem(_eventView.Module_Agenda_Title, Resource.Drawable.agenda_btn, () =>
					{
						Intent agendaIntent = new Intent(_activity, typeof(AgendaSessionListActivity));
						string jsonEventViewAsString = JsonConvert.SerializeObject(_eventView);
						agendaIntent.PutExtra("EventViewJSON", jsonEventViewAsString);

						// The single track is passed as its id string, so the session list opens
						// for that track without a track list step.
						agendaIntent.PutExtra("TrackViewGuidString", _agendaPrepared.AgendaTracks[0].TrackView.id.ToString());
						_activity.StartActivity(agendaIntent);
					}));
				} else
				{
					_menuItems.Add(new MenuItem(_eventView.Module_Agenda_Title, Resource.Drawable.agenda_btn, () => {
						Intent intentSharedEmptyStateActivity = new Intent(_activity, typeof(SharedEmptyStateActivity));
						intentSharedEmptyStateActivity.PutExtra("ForegroundColorString", EventColors.T2);
						intentSharedEmptyStateActivity.PutExtra("Title", _eventView.Module_Agenda_Title);
						// The empty-state screen receives its message text under the "URL" key,
						// the same key the web-view tiles use for their address.
						intentSharedEmptyStateActivity.PutExtra("URL", StringConfig.agenda_nodata_message);
						intentSharedEmptyStateActivity.PutExtra("BackgroundImagePath", AndroidStorage.ImagePathBackground(_activity, _eventView));
						_activity.StartActivity(intentSharedEmptyStateActivity);
						_activity.OverridePendingTransition(Resource.Animation.in_from_right, Resource.Animation.out_to_left);
					}));
				}
			}
			if (!_agendaReady)
			{
				// My Agenda follows the same rule and has no action until the agenda is ready.
				// Once ready, it opens AgendaMyActivity whatever the track count.
				if (_eventView.Module_BM_MyAgenda && _eventView.Frontend_MyAgenda_Opened)
				{
					_menuItems.Add(new MenuItem(_eventView.Module_MyAgenda_Title, Resource.Drawable.myagenda_btn));
				}
			} else if (_eventView.Module_BM_MyAgenda && _eventView.Frontend_MyAgenda_Opened)
			{
				_menuItems.Add(new MenuItem(_eventView.Module_MyAgenda_Title, Resource.Drawable.myagenda_btn, () =>
				{
					Intent myAgendaIntent = new Intent(_activity, typeof(AgendaMyActivity));
					string jsonEventViewAsString = JsonConvert.SerializeObject(_eventView);
					myAgendaIntent.PutExtra("EventViewJSON", jsonEventViewAsString);
					_activity.StartActivity(myAgendaIntent);
				}));
			}

			// The Speaker tile is gated on the agenda module flag together with the speaker
			// frontend flag. Its screen, like those of the native tiles below, takes the event
			// JSON under the key "Event" rather than "EventViewJSON".
			if (_eventView.Module_BM_Agenda && _eventView.Frontend_Speaker_Opened)
			{
				_menuItems.Add(new MenuItem(_eventView.Module_Speaker_Title, Resource.Drawable.speaker_btn, () =>
				{
					Intent speakerIntent = new Intent(_activity, typeof(SpeakerActivity));
					string eventViewAsJsonString = JsonConvert.SerializeObject(_eventView);
					speakerIntent.PutExtra("Event", eventViewAsJsonString);
					_activity.StartActivity(speakerIntent);
				}));
			}
			if (_eventView.Module_ZM_Interactive && _eventView.Frontend_Interactive_Opened)
			{
				_menuItems.Add(new MenuItem(_eventView.Module_Interactive_Title, Resource.Drawable.voting_btn, () =>
				{
					Intent sharedWebViewActivity = new Intent(_activity, typeof(SharedWebViewActivity));
					sharedWebViewActivity.PutExtra("Title", _eventView.Module_Interactive_Title);
					sharedWebViewActivity.PutExtra("ForegroundColorString", EventColors.T2);
					// With no app user, _appUserView?.id gives null, which string.Format writes as
					// an empty string. The URL then reads "clientid=&mobile=true" before the
					// "#/votingGroup" fragment.
					string uriString = string.Format("{0}frontend/{1}/InteractiveV2?clientid={2}&mobile=true#/votingGroup", AppThemeProperties.CurrentConference.BackendURL, _eventView.id, _appUserView?.id);
					sharedWebViewActivity.PutExtra("URL", uriString);
					sharedWebViewActivity.PutExtra("BackgroundImagePath", AndroidStorage.ImagePathBackground(_activity, _eventView));
					sharedWebViewActivity.PutExtra("BackgroundColorFallbackString", EventColors.C2);
					// The web-view tiles here and below pass FinishOnNoInternet as true, along
					// with the event's background image path and C2 as a fallback color.
					sharedWebViewActivity.PutExtra("FinishOnNoInternet", true);
					_activity.StartActivity(sharedWebViewActivity);
				}));
			}
			// The user null check is part of this condition, so the action below can read
			// _appUserView.id without a null-conditional.
			if (_eventView.Module_ZM_QA && _eventView.Frontend_QandA_Opened && _appUserView != null)
			{
				_menuItems.Add(new MenuItem(_eventView.Module_QandA_Title, Resource.Drawable.qa_btn, () =>
				{
					Intent sharedWebViewActivity = new Intent(_activity, typeof(SharedWebViewActivity));
					sharedWebViewActivity.PutExtra("Title", _eventView.Module_QandA_Title);
					sharedWebViewActivity.PutExtra("ForegroundColorString", EventColors.T2);
					string uriString = string.Format("{0}frontend/{1}/InteractiveV2?clientid={2}&mobile=true#/qandaGroup", AppThemeProperties.CurrentConference.BackendURL, _eventView.id, _appUserView.id);
					sharedWebViewActivity.PutExtra("URL", uriString);
					sharedWebViewActivity.PutExtra("BackgroundImagePath", AndroidStorage.ImagePathBackground(_activity, _eventView));
					sharedWebViewActivity.PutExtra("BackgroundColorFallbackString", EventColors.C2);
					sharedWebViewActivity.PutExtra("FinishOnNoInternet", true);
					_activity.StartActivity(sharedWebViewActivity);
				}));
			}
			if (_eventView.Module_BM_Locations && _eventView.Frontend_Locations_Opened)
			{
				_menuItems.Add(new MenuItem(_eventView.Module_Location_Title, Resource.Drawable.location_btn, () =>
				{
					Intent locationIntent = new Intent(_activity, typeof(LocationListActivity));
					string eventViewAsJsonString = JsonConvert.SerializeObject(_eventView);
					locationIntent.PutExtra("Event", eventViewAsJsonString);
					_activity.StartActivity(locationIntent);
				}));
			}
			if (_eventView.Module_BM_BasicInfos && _eventView.Frontend_BasicInfos_Opened)
			{
				_menuItems.Add(new MenuItem(_eventView.Module_Information_Title, Resource.Drawable.information_btn, () =>
				{
					Intent informtionIntent = new Intent(_activity, typeof(InformationActivity));
					string eventViewAsJsonString = JsonConvert.SerializeObject(_eventView);
					informtionIntent.PutExtra("Event", eventViewAsJsonString);
					_activity.StartActivity(informtionIntent);
				}));
			}
			if (_eventView.Module_BM_Participants && _eventView.Frontend_Participant_Opened)
			{
				_menuItems.Add(new MenuItem(_eventView.Module_Participant_Title, Resource.Drawable.participant_btn, () =>
				{
					Intent participantIntent = new Intent(_activity, typeof(ParticipantsActivity));
					string eventViewAsJsonString = JsonConvert.SerializeObject(_eventView);
					participantIntent.PutExtra("Event", eventViewAsJsonString);
					_activity.StartActivity(participantIntent);
				}));
			}
			if (_eventView.Module_BM_Documents && _eventView.Frontend_Documents_Opened)
			{
				_menuItems.Add(new MenuItem(_eventView.Module_Documents_Title, Resource.Drawable.documents_btn, () =>
				{
					Intent documentIntent = new Intent(_activity, typeof(DocumentsListActivity));
					string eventViewAsJsonString = JsonConvert.SerializeObject(_eventView);
					documentIntent.PutExtra("Event", eventViewAsJsonString);
					_activity.StartActivity(documentIntent);
				}));
			}
			if (_eventView.Module_ZM_Exhibitor && _eventView.Frontend_Exhibitors_Opened)
			{
				_menuItems.Add(new MenuItem(_eventView.Module_Exhibitor_Title, Resource.Drawable.exhibitor_btn, () =>
				{
					Intent exhibitorIntent = new Intent(_activity, typeof(ExhibitorActivity));
					string eventViewAsJsonString = JsonConvert.SerializeObject(_eventView);
					exhibitorIntent.PutExtra("Event", eventViewAsJsonString);
					_activity.StartActivity(exhibitorIntent);
				}));
			}
			if (_eventView.Module_ZM_Sponsorship && _eventView.Frontend_Sponsors_Opened)
			{
				_menuItems.Add(new MenuItem(_eventView.Module_Sponsor_Title, Resource.Drawable.sponsor_btn, () =>
				{
					Intent sponsorIntent = new Intent(_activity, typeof(SponsorActivity));
					string eventViewAsJsonString = JsonConvert.SerializeObject(_eventView);
					sponsorIntent.PutExtra("Event", eventViewAsJsonString);
					_activity.StartActivity(sponsorIntent);
				}));
			}
			if (_eventView.Module_ZM_Evaluate && _eventView.Frontend_Evaluate_Opened)
			{
				_menuItems.Add(new MenuItem(_eventView.Module_Evaluation_Title, Resource.Drawable.feedback_btn, () =>
				{
					Intent sharedWebViewActivity = new Intent(_activity, typeof(SharedWebViewActivity));
					sharedWebViewActivity.PutExtra("Title", _eventView.Module_Evaluation_Title);
					sharedWebViewActivity.PutExtra("ForegroundColorString", EventColors.T2);
					// Unlike the Interactive and Q&A tiles, the evaluation URL carries no client
					// id.
					string uriString = string.Format("{0}frontend/{1}/Evaluation?mobile=True", AppThemeProperties.CurrentConference.BackendURL, _eventView.id);
					sharedWebViewActivity.PutExtra("URL", uriString);
					sharedWebViewActivity.PutExtra("BackgroundImagePath", AndroidStorage.ImagePathBackground(_activity, _eventView));
					sharedWebViewActivity.PutExtra("BackgroundColorFallbackString", EventColors.C2);
					sharedWebViewActivity.PutExtra("FinishOnNoInternet", true);
					_activity.StartActivity(sharedWebViewActivity);
				}));
			}
			if (_eventView.Module_ZM_Media && _eventView.Frontend_Impressions_Opened)
			{
				_menuItems.Add(new MenuItem(_eventView.Module_Media_Title, Resource.Drawable.impressions_btn, () =>
				{
					Intent sharedWebViewActivity = new Intent(_activity, typeof(SharedWebViewActivity));
					// Only the media tile passes AllowFullSensor.
					sharedWebViewActivity.PutExtra("AllowFullSensor", true);
					sharedWebViewActivity.PutExtra("Title", _eventView.Module_Media_Title);
					sharedWebViewActivity.PutExtra("ForegroundColorString", EventColors.T2);
					sharedWebViewActivity.PutExtra("URL", string.Format("{0}/frontend/{1}/Impressions/indexiPhone", AppThemeProperties.CurrentConference.BackendURL, _eventView.id));
					sharedWebViewActivity.PutExtra("BackgroundImagePath", AndroidStorage.ImagePathBackground(_activity, _eventView));
					sharedWebViewActivity.PutExtra("BackgroundColorFallbackString", EventColors.C2);
					sharedWebViewActivity.PutExtra("FinishOnNoInternet", true);
					_activity.StartActivity(sharedWebViewActivity);
				}));
			}
			if (_eventView.Module_ZM_Live && _eventView.Frontend_Live_Opened)
			{
				// With the module on, a Live tile is added even without a video URL. A null, empty
				// or whitespace-only URL leads to an empty-state page with the no-URL message
				// instead of the web view.
				if (!string.IsNullOrWhiteSpace(_eventView.VideoURL))
				{
					_menuItems.Add(new MenuItem(_eventView.Module_Live_Title, Resource.Drawable.live_btn, () =>
					{
						Intent sharedWebViewActivity = new Intent(_activity, typeof(SharedWebViewActivity));
						sharedWebViewActivity.PutExtra("Title", _eventView.Module_Live_Title);
						sharedWebViewActivity.PutExtra("ForegroundColorString", EventColors.T2);
						// Every "{USER_ID}" placeholder in the configured video URL is replaced
						// with the app user's id (removed when there is none) before the page loads.
						string urlWithUserId = _eventView.VideoURL.Replace("{USER_ID}", _appUserView?.id.ToString());
						sharedWebViewActivity.PutExtra("URL", urlWithUserId);
						sharedWebViewActivity.PutExtra("BackgroundImagePath", AndroidStorage.ImagePathBackground(_activity, _eventView));
						sharedWebViewActivity.PutExtra("BackgroundColorFallbackString", EventColors.C2);
						sharedWebViewActivity.PutExtra("FinishOnNoInternet", true);
						_activity.StartActivity(sharedWebViewActivity);
					}));
				} else
				{
					_menuItems.Add(new MenuItem(_eventView.Module_Live_Title, Resource.Drawable.live_btn, () => {
						Intent intentSharedEmptyStateActivity = new Intent(_activity, typeof(SharedEmptyStateActivity));
						intentSharedEmptyStateActivity.PutExtra("ForegroundColorString", EventColors.T2);
						intentSharedEmptyStateActivity.PutExtra("Title", _eventView.Module_Live_Title);
						intentSharedEmptyStateActivity.PutExtra("URL", StringConfig.live_no_url);
						intentSharedEmptyStateActivity.PutExtra("BackgroundImagePath", AndroidStorage.ImagePathBackground(_activity, _eventView));
						_activity.StartActivity(intentSharedEmptyStateActivity);
					}));
				}
			}
			// A bound grid is told to redraw, which matters when this runs again from
			// SetAgendaReady.
			NotifyDataSetChanged();
		}

		/// <summary>
		/// A null argument is ignored and leaves the actionless agenda tiles in place. A non-null
		/// one switches the adapter to the ready state for good, and a later call replaces the data
		/// and rebuilds again.
		/// </summary>
		public void SetAgendaReady(AgendaPrepared agendaPrepared)
		{
			if(agendaPrepared != null)
			{
				_agendaPrepared = agendaPrepared;
				_agendaReady = true;
				CreateMenuData();
			}
		}

		/// <summary>
		/// Decodes a drawable resource and scales it to a 150-pixel side, keeping the aspect ratio,
		/// with the other side truncated to an int.
		/// </summary>
		public Bitmap ResizeImage(int imageResId)
		{
			int originalWidth;
			int originalHeight; 
			double newWidth = 150;
			double newHeight = 150;
			double ratio;

			Bitmap originalB = BitmapFactory.DecodeResource(_activity.Resources, imageResId);
			originalHeight = originalB.Height;
			originalWidth = originalB.Width;

			// If width is the larger side and over 100, width becomes 150: 300×200 gives ratio 0.5
			// and a 150×100 bitmap. If height is larger and over 100, height becomes 150. Every
			// other case scales height to 150: 100×100 becomes 150×150, and 80×60 becomes 200×150.
			if (originalWidth > originalHeight && originalWidth > 100) {
				ratio = newWidth / originalWidth;
				originalWidth = 150;
				originalHeight = (int)(ratio*originalHeight);
			} else if (originalHeight > originalWidth && originalHeight > 100) {
				ratio = newHeight / originalHeight;
				originalHeight = 150;
				originalWidth = (int)(ratio*originalWidth);
            } else {
				ratio = newHeight / originalHeight;
				originalHeight = 150;
				originalWidth = (int)(ratio * originalWidth);
			}


			// The decoded original is recycled right after scaling, because only the scaled copy
			// is used, unless scaling returned the original itself. Callers own the returned bitmap.
			Bitmap resized = Bitmap.CreateScaledBitmap(originalB, originalWidth, originalHeight, true);
			if (!resized.Equals(originalB))
				originalB.Recycle();
			return resized;
		}
	}
}
