/*
 * Backs a list of events with a BaseAdapter that binds each event to a recycled row showing its
 * name, city, date range and a downloaded marker. The rows are tinted with the current
 * conference's T3 and C3 colors. The adapter keeps the full list it was given and a separate
 * filtered copy, and Count, GetEventView and GetView read only the filtered copy. Each filter
 * method rebuilds the filtered copy from the full list, so filters never stack, and then calls
 * NotifyDataSetChanged so the list redraws. SetData swaps in a new full list and drops any filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using fenlarix.shared.Entities;
using Java.Util;
using fenlarix.shared;
using Android.Content.Res;
using Android.Graphics;

namespace fenlaRix.droid
{
	public class EventListItemAdapter : BaseAdapter
	{
		private Activity _activity;
		/// <summary>
		/// The caller's list is kept by reference, not copied, and every filter starts again from
		/// it.
		/// </summary>
		private List<EventView> _eventviewsAll;
		/// <summary>
		/// This is always a new list, so filtering never changes the full list. Positions passed to
		/// GetView and GetEventView index into this list.
		/// </summary>
		private List<EventView> _eventviewsFiltered;

		private class ViewHolder : Java.Lang.Object
		{
			public ImageView ImageViewEventDownloaded;
			public TextView TextViewEventTitle;
			public TextView TextViewEventLocation;
			public TextView TextViewEventDate;
			public TextView TextViewEventDescription;
		}

		public EventListItemAdapter(Activity activity, List<EventView> eventviews)
		{
			_activity = activity;
			_eventviewsAll = eventviews;
			_eventviewsFiltered = new List<EventView>(_eventviewsAll);
		}

		public override int Count
		{
			get { return _eventviewsFiltered.Count; }
		}

		/// <summary>
		/// No Java object is returned, so callers reach the event for a row through GetEventView.
		/// </summary>
		public override Java.Lang.Object GetItem(int position)
		{
			return null;
		}

		/// <summary>
		/// A position outside the filtered list throws, as the List indexer does.
		/// </summary>
		public EventView GetEventView(int position)
		{
			return _eventviewsFiltered[position];
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			ViewHolder viewHolder = null;
			// Rows are recycled. On first use the layout is inflated, its child views are looked
			// up once and cached in the Tag, and later binds read them back from the Tag.
			if (convertView == null)
			{
				convertView = _activity.LayoutInflater.Inflate(Resource.Layout.EventListContentItemFragmentLayout, parent, false);
				viewHolder = new ViewHolder()
				{
					ImageViewEventDownloaded = convertView.FindViewById<ImageView>(Resource.Id.cli_iv_downloaded),
					TextViewEventTitle = convertView.FindViewById<TextView>(Resource.Id.cli_tv_event_title),
					TextViewEventLocation = convertView.FindViewById<TextView>(Resource.Id.cli_tv_event_location),
					TextViewEventDate = convertView.FindViewById<TextView>(Resource.Id.cli_tv_event_date),
					TextViewEventDescription = convertView.FindViewById<TextView>(Resource.Id.cli_tv_event_description)
				};
				convertView.Tag = viewHolder;
			}
			else
			{
				viewHolder = convertView.Tag as ViewHolder;
			}

			// A recycled row still shows its previous event, so every property below is set on
			// each bind, in both branches of each choice.
			EventView eventView = GetEventView(position);
			if (eventView != null)
			{
				Color T3 = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T3);
				Color C3 = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.C3);
				// Colors are read from the current conference on every bind, so rows drawn after a
				// theme change pick up the new colors.
				ShapeUtil.ApplyRectBorderBackground(0, T3, C3, convertView);

				FontUtil.StyleAsEventListTitleLarge(T3, viewHolder.TextViewEventTitle);
				viewHolder.TextViewEventTitle.Text = eventView.Name;

				FontUtil.StyleAsEventListSubTitleMedium(T3, viewHolder.TextViewEventLocation);
				viewHolder.TextViewEventLocation.Text = eventView.City;
				// The location view is hidden for events with an empty city and shown otherwise.
				if(string.IsNullOrEmpty(eventView.City)) viewHolder.TextViewEventLocation.Visibility = ViewStates.Gone;
				else viewHolder.TextViewEventLocation.Visibility = ViewStates.Visible;

				FontUtil.StyleAsEventListSubTitleLarge(T3, viewHolder.TextViewEventDate);
				viewHolder.TextViewEventDate.Text = LocalizationUtil.FormatAsRangeEventListDate(eventView.Startdate, eventView.Enddate);

				FontUtil.StyleAsInlineSubTitleMedium(T3, viewHolder.TextViewEventDescription);

				// The description view is never shown in this list.
				viewHolder.TextViewEventDescription.Visibility = ViewStates.Gone;

				// A focusable child in a list row takes focus from the row and stops the list's
				// item click. Turning focus off keeps the row clickable while the icon still takes
				// its own touches.
				viewHolder.ImageViewEventDownloaded.Focusable = false;
				viewHolder.ImageViewEventDownloaded.FocusableInTouchMode = false;
				viewHolder.ImageViewEventDownloaded.Clickable = true;

				if (eventView.IsDownloaded)
				{
					viewHolder.ImageViewEventDownloaded.SetBackgroundResource(Resource.Drawable.downloaded_btn);
					viewHolder.ImageViewEventDownloaded.Background.SetColorFilter(T3, PorterDuff.Mode.SrcAtop);

					viewHolder.ImageViewEventDownloaded.Visibility = ViewStates.Visible;
				} else
				{
					// Invisible rather than Gone keeps the space the icon takes, so the rest of
					// the row does not shift between downloaded and other events.
					viewHolder.ImageViewEventDownloaded.Visibility = ViewStates.Invisible;
				}
			}

			return convertView;
		}

		public void FilterEvents(String search)
		{
			if(!string.IsNullOrEmpty(search))
			{
				// Matching is a case-insensitive substring test on the name: a search of "berl"
				// keeps an event named "Berlin Summit".
				_eventviewsFiltered = _eventviewsAll.Where(x => x.Name.ToLower().Contains(search.ToLower())).ToList();
				NotifyDataSetChanged();
			} else
			{
				_eventviewsFiltered = new List<EventView>(_eventviewsAll);
				NotifyDataSetChanged();
			}
		}

		public void FilterByNameAndCity(String search, String city)
		{
			// Filters by name and city when both values are non-empty. If the city is "Select All",
			// only the name filter applies. If the search is empty, only the city filter applies.
			// If only the city is empty, the full list is shown.
			if (!string.IsNullOrEmpty(search) && !string.IsNullOrEmpty(city))
			{
				if (!city.Equals("Select All"))
				{
					// Both tests are case-insensitive substring matches, so a city of "ham" keeps
					// both "Hamburg" and "Birmingham".
					_eventviewsFiltered = _eventviewsAll.Where(x => x.Name.ToLower().Contains(search.ToLower()) && x.City.ToLower().Contains(city.ToLower())).ToList();
					NotifyDataSetChanged();
				}
				else
				{
					FilterByName(search);
				}
			} else if (string.IsNullOrEmpty(search))
			{
				// This branch is reached for an empty search with any city, including an empty
				// one, which FilterByCity turns into the full list.
				FilterByCity(city);
			} else
			{
				_eventviewsFiltered = new List<EventView>(_eventviewsAll);
                NotifyDataSetChanged();
            }
		}

		public void FilterByName(String search)
		{
			if (!string.IsNullOrEmpty(search))
			{
				_eventviewsFiltered = _eventviewsAll.Where(x => x.Name.ToLower().Contains(search.ToLower())).ToList();
				NotifyDataSetChanged();
			} else
			{
				_eventviewsFiltered = new List<EventView>(_eventviewsAll);
                NotifyDataSetChanged();
			}
		}

		public void FilterByCity(String city)
		{
			if (!string.IsNullOrEmpty(city))
			{
				// "Select All" must match exactly, case included. Any other text is matched as a
				// substring of each event's city.
				if (!city.Equals("Select All"))
				{
					_eventviewsFiltered = _eventviewsAll.Where(x => x.City.ToLower().Contains(city.ToLower())).ToList();
					NotifyDataSetChanged();
				} else 
				{
					_eventviewsFiltered = new List<EventView>(_eventviewsAll);
					NotifyDataSetChanged();
				}
			} else
			{
				_eventviewsFiltered = new List<EventView>(_eventviewsAll);
                NotifyDataSetChanged();
			}
		}

		public void SetData(List<EventView> eventviews)
		{
			// Both lists are replaced, so any active search or city filter is dropped and the
			// caller must filter again.
			_eventviewsAll = eventviews;
			_eventviewsFiltered = new List<EventView>(_eventviewsAll);
			NotifyDataSetChanged();
		}
	}
}
