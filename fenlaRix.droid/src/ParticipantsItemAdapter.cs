/*
 * Backs a sticky-header participant list: SetData takes the people, keeps them in the caller's
 * order if any has a nonzero SortNumber, otherwise sorts them by last name, and keeps that full
 * list apart from the displayed list. filter and GetFilteredData narrow the displayed list with a
 * full-text search over the full list. Each change to the displayed list rebuilds the section
 * tables used for letter headers and the fast-scroll index, except in GetFilteredData. GetView and
 * GetHeaderView bind recycled rows and headers through holder objects stored in each view's Tag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using fenlarix.shared.Entities;
using StickyListHeaders;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using fenlaRix.droid.Shared.Utilities;
using fenlarix.shared;

namespace fenlaRix.droid
{
	public class ParticipantsItemAdapter : BaseAdapter<PersonView>, IStickyListHeadersAdapter
	{
		private readonly Activity _activity;
		private EventView _eventView;
		/// <summary>
		/// Full list as set by SetData; searches always run against this, never against the
		/// displayed list.
		/// </summary>
		private List<PersonView> _participantViewsAll;
		/// <summary>
		/// Displayed list; Count, the indexer and the header methods all read from it.
		/// </summary>
		private List<PersonView> _participantNames;
		private bool _manuallySorted;

		/// <summary>
		/// Start position of each section in the displayed list, parallel to _sectionLettersJava by
		/// index.
		/// </summary>
		private int[] _sectionIndices;
		private Java.Lang.Object[] _sectionLettersJava;

		public ParticipantsItemAdapter(Activity activity, EventView eventV)
		{
			_activity = activity;
			_eventView = eventV;

			_participantNames = new List<PersonView>();
			_participantViewsAll = new List<PersonView>();

			_manuallySorted = false;
		}

		/// <summary>
		/// Walks the displayed list once and starts a new section wherever the first letter
		/// changes, e.g. Adams, Allen, Brown, Cole gives indices [0, 2, 3] and letters [A, B, C];
		/// an empty list yields two empty arrays.
		/// </summary>
		private void CreateSections()
		{
			var sectionIndices = new List<int>();
			var sectionLetters = new List<char>();
			var lastFirstLetter = ' ';
			if (_participantNames.Count >= 1)
			{
				lastFirstLetter = ListSectionHeadersUtil.ExtractFirstLetter(_participantNames[0]);
				sectionIndices.Add(0);
				sectionLetters.Add(lastFirstLetter);
			}

			for (var i = 1; i < _participantNames.Count; i++)
			{
				var firstLetter = ListSectionHeadersUtil.ExtractFirstLetter(_participantNames[i]);
				if (firstLetter != lastFirstLetter)
				{
					sectionIndices.Add(i);
					sectionLetters.Add(firstLetter);
					lastFirstLetter = firstLetter;
				}
			}

			var sectionIndicesArray = new int[sectionIndices.Count];
			// Letters are stored as Java objects so GetSections can hand them straight to the
			// Android section indexer.
			var sectionLettersJava = new Java.Lang.Object[sectionLetters.Count];

			for (var i = 0; i < sectionIndices.Count; i++)
			{
				sectionIndicesArray[i] = sectionIndices[i];
				sectionLettersJava[i] = sectionLetters[i];
			}

			_sectionIndices = sectionIndicesArray;
			_sectionLettersJava = sectionLettersJava;
		}

		/// <summary>
		/// Scans the full list rather than the displayed one, so a search result still counts as
		/// manually sorted when any person has a SortNumber.
		/// </summary>
		private void InitAlphaIndex()
		{
			foreach (var item in _participantViewsAll)
			{
				if(item.SortNumber != 0)
				{
					_manuallySorted = true;
					break;
				}
			}
			if (!_manuallySorted)
			{
				CreateSections();
			}
			else
			{
				// A manual order has no alphabetical grouping, so a single blank section starting
				// at position 0 is used.
				_sectionIndices = new int[1];
				_sectionLettersJava = new Java.Lang.Object[1];
				_sectionLettersJava[0] = " ";
			}
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		/// <summary>
		/// Always null; rows are read through the typed indexer instead.
		/// </summary>
		public override Java.Lang.Object GetItem(int position)
		{
			return null;
		}

		public override int Count
		{
			get { return _participantNames.Count; }
		}

		public override PersonView this[int position]
		{
			get { return _participantNames[position]; }
		}

		public Java.Lang.Object[] GetSections()
		{
			return _sectionLettersJava;
		}

		public PersonView GetParticipantItem(int position)
		{
			return _participantNames[position];
		}

		//This will disable the pressed color e.g. when clicking an item in the list
		public override bool AreAllItemsEnabled()
		{
			// Returning false makes the list ask IsEnabled for each row, so only rows with a
			// connect option respond to taps.
			return false;
		}
		public override bool IsEnabled(int position)
		{
			return ConnectAlertDialogFragment.SocialMediaCountOf(this[position]) > 0;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var currentItem = this[position];
			ViewHolder holder;
			// A new row is inflated only when none is recycled; its looked-up child views are
			// cached in the Tag so reuse skips FindViewById.
			if (convertView == null)
			{
				convertView = _activity.LayoutInflater.Inflate(Resource.Layout.cell_participant_list, null);
				holder = new ViewHolder
				{
					LinearLayoutContainer = convertView.FindViewById<LinearLayout>(Resource.Id.linearLayout_container),
					TextViewParticipantName = convertView.FindViewById<TextView>(Resource.Id.textView_name),
					TextViewDescription = convertView.FindViewById<TextView>(Resource.Id.textView_description),
					ImageViewParticipantImage = convertView.FindViewById<ImageView>(Resource.Id.imageView_participant_image),
					TextViewCompany = convertView.FindViewById<TextView>(Resource.Id.textView_company),
					ImageViewConnect = convertView.FindViewById<ImageView>(Resource.Id.imageView_connect),
				};
				convertView.Tag = holder;
			}
			else
			{
				holder = (ViewHolder)convertView.Tag;
			}

			// A null person leaves the recycled row showing whatever it last held.
			if (currentItem == null)
			{
				return convertView;
			}

			FontUtil.StyleAsInlineTitleMedium(EventColors.T3AsColor,new[] {holder.TextViewParticipantName});
			holder.TextViewParticipantName.Text = currentItem.FullName;

			FontUtil.StyleAsInlineSubTitleSmall(EventColors.T3AsColor,new[] { holder.TextViewCompany});
			holder.TextViewCompany.Text = currentItem.Company;

			// Without a description the view is hidden with Gone, so it takes no space in the row.
			if (!String.IsNullOrEmpty(currentItem.Description))
			{
				FontUtil.StyleAsStandardText(EventColors.T3AsColor,new[] { holder.TextViewDescription});
				holder.TextViewDescription.Text = currentItem.Description;
				holder.TextViewDescription.Visibility = ViewStates.Visible;
			}
			else
			{
				holder.TextViewDescription.Visibility = ViewStates.Gone;
			}

			//stop flicker
			if (holder.ImageViewParticipantImage.Drawable != null) //this eliminates glitch in development, but this if is good to have anyway
			{
				var drawableToDelete = holder.ImageViewParticipantImage.Drawable;
				holder.ImageViewParticipantImage.SetImageDrawable(null);
				drawableToDelete.Dispose();
			}

			//load from the local path
			var filename = AndroidStorage.ImagePathParticipant(_activity, _eventView, currentItem);
			// Any exception while loading is written to the console and the row keeps the cleared
			// image.
			try
			{
				// The person's own picture is used only when ShowPicture is set and the file is on
				// disk; otherwise the bundled default image is shown.
				if (currentItem.ShowPicture && File.Exists(filename))
				{
					// Both branches load the bitmap scaled to 64 by 64 dp.
					using (var profileBitmap = ImageUtil.LoadBitmapScaledDp(_activity, filename, 64, 64))
					{
						holder.ImageViewParticipantImage.SetImageBitmap(profileBitmap);
						holder.ImageViewParticipantImage.Visibility = ViewStates.Visible;
					}
				}
				else
				{
					using (var defaultProfilePictureBitmap = ImageUtil.LoadBitmapScaledDp(_activity, _activity.Resources, Resource.Drawable.profile_image, 64, 64))
					{
						holder.ImageViewParticipantImage.SetImageBitmap(defaultProfilePictureBitmap);
						holder.ImageViewParticipantImage.Visibility = ViewStates.Visible;
					}
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}

			//bind na ikonu za spajanje
			if (ConnectAlertDialogFragment.SocialMediaCountOf(currentItem) > 0)
			{
				holder.ImageViewConnect.SetBackgroundResource(Resource.Drawable.button_rounded_borderless);
				holder.ImageViewConnect.Background.SetColorFilter(EventColors.T3AsColor, PorterDuff.Mode.SrcAtop);
				holder.ImageViewConnect.Visibility = ViewStates.Visible;
			}
			else
			{
				holder.ImageViewConnect.Visibility = ViewStates.Gone;
			}

			holder.LinearLayoutContainer.SetBackgroundColor(EventColors.C3AsColor);
			holder.TextViewParticipantName.SetTextColor(EventColors.T3AsColor);
			holder.TextViewCompany.SetTextColor(EventColors.T3AsColor);
			holder.TextViewDescription.SetTextColor(EventColors.T3AsColor);

			return convertView;
		}

		public View GetHeaderView(int position, View convertView, ViewGroup parent)
		{
			// Manually sorted lists get a zero-height header with a null Tag, which hides the
			// sticky headers.
			if (_manuallySorted)
			{
				var headerWithSizeZero = new View(_activity)
				{
					LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, 0)
				};
				headerWithSizeZero.RequestLayout();
				headerWithSizeZero.Tag = null;
				return headerWithSizeZero;
			}

			HeaderViewHolder holder;
			// A recycled zero-height header has a null Tag, so it is replaced by a freshly
			// inflated header instead of being cast.
			if (convertView == null || convertView.Tag == null)
			{
				holder = new HeaderViewHolder();
				convertView = _activity.LayoutInflater.Inflate(Resource.Layout.cell_event_list_header, parent, false);
				holder.Text1 = convertView.FindViewById<TextView>(Resource.Id.text1);
				holder.LinearLayoutContainer = convertView.FindViewById<LinearLayout>(Resource.Id.linearLayout_listHeader);
				convertView.Tag = holder;
			}
			else
			{
				holder = convertView.Tag as HeaderViewHolder;
			}

			// The header text is the first letter of the person at this position, matching the
			// letter used by GetHeaderId.
			holder.Text1.Text = ListSectionHeadersUtil.ExtractFirstLetter(_participantNames[position]).ToString();

			holder.Text1.SetTextColor(EventColors.T1AsColor);
			holder.Text1.SetTypeface(FontUtil.TypefaceTitle(_activity), TypefaceStyle.Bold);
			holder.LinearLayoutContainer.SetBackgroundColor(EventColors.C1AsColor);

			return convertView;
		}



		public long GetHeaderId(int position)
		{
			// The letter's character code serves as the id, so neighbours with the same first
			// letter share one header, e.g. A gives 65.
			return ListSectionHeadersUtil.ExtractFirstLetter(_participantNames[position]);
		}

		/// <summary>
		/// Out-of-range sections are clamped to the first or last section before the lookup.
		/// </summary>
		public int GetPositionForSection(int section)
		{
			if (section >= _sectionIndices.Length)
			{
				section = _sectionIndices.Length - 1;
			}
			else if (section < 0)
			{
				section = 0;
			}
			return _sectionIndices[section];
		}

		/// <summary>
		/// Returns the section before the first start past the position, e.g. with starts [0, 3, 7]
		/// position 5 gives 1 and position 9 gives 2.
		/// </summary>
		public int GetSectionForPosition(int position)
		{
			for (var i = 0; i < _sectionIndices.Length; i++)
			{
				if (position < _sectionIndices[i])
				{
					return i - 1;
				}
			}
			return _sectionIndices.Length - 1;
		}


		private class ViewHolder : Java.Lang.Object
		{
			public LinearLayout LinearLayoutContainer;
			public TextView TextViewParticipantName;
			public TextView TextViewCompany;
			public TextView TextViewDescription;
			public ImageView ImageViewParticipantImage;
			public ImageView ImageViewConnect;
		}

		public class HeaderViewHolder : Java.Lang.Object
		{
			public TextView Text1 { get; set; }
			public LinearLayout LinearLayoutContainer { get; set; }
		}

		/// <summary>
		/// True as soon as one person has a nonzero SortNumber; an empty list gives false.
		/// </summary>
		private bool CheckManuallySorted(List<PersonView> list)
		{
			foreach (var item in list)
			{
				if (item.SortNumber != 0)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// A null list is ignored and leaves the current data unchanged.
		/// </summary>
		public void SetData(List<PersonView> users)
		{
			if (users == null)
			{
				return;
			}

			_manuallySorted = CheckManuallySorted(users);
			if (!_manuallySorted)
			{
				// The full list and the displayed list are separate lists, so filtering never
				// changes the full list.
				var orderedUsers = users.OrderByLastNameFallbackFirstNameThenFirstName();
				_participantViewsAll = orderedUsers;
				_participantNames = new List<PersonView>(orderedUsers);
			}
			else
			{
				_participantViewsAll = users;
				_participantNames = new List<PersonView>(users);
			}
			// Sections are rebuilt before NotifyDataSetChanged so the redrawn list reads header
			// and index data that match the new rows.
			InitAlphaIndex();
			NotifyDataSetChanged();
		}

		/// <summary>
		/// An empty or null search restores a copy of the full list; either way the sections are
		/// rebuilt and the list view is told to redraw.
		/// </summary>
		public void filter(string search)
		{
			if (!string.IsNullOrEmpty(search))
			{

				_participantNames = PerformSearchManager.GetFilteredListFullText(search, _participantViewsAll, true);
				InitAlphaIndex();
				NotifyDataSetChanged();
			}
			else
			{
				_participantNames = new List<PersonView>(_participantViewsAll);
				InitAlphaIndex();
				NotifyDataSetChanged();
			}
		}

		/// <summary>
		/// Replaces the displayed list the same way as filter and returns it, but rebuilds no
		/// sections and does not notify the list view.
		/// </summary>
		public List<PersonView> GetFilteredData(string search)
		{
			if (!string.IsNullOrEmpty(search))
			{
				_participantNames = PerformSearchManager.GetFilteredListFullText(search, _participantViewsAll, true);
				
			}
			else
			{
				_participantNames = new List<PersonView>(_participantViewsAll);
			}
			return _participantNames;
		}
	}
}
