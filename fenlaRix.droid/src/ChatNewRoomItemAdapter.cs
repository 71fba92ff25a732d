/*
 * Backs a sticky-header list of users for picking chat participants. SetData keeps the full list
 * and a displayed copy, and Filter swaps the displayed list for a search result; both rebuild the
 * section tables through CreateSection before notifying the list. GetView and GetHeaderView draw
 * rows and letter headers from the displayed list, using colors read from the current conference
 * theme in the constructor. The section arrays stay null until SetData or Filter runs, so the
 * fast-scroll methods need one of those calls first. GetFilteredData changes the displayed list
 * without touching the section tables.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.Interfaces;
using StickyListHeaders;
using Object = Java.Lang.Object;
using System.Linq;

namespace fenlaRix.droid
{
    public class ChatNewRoomItemAdapter : BaseAdapter<IUser>, IStickyListHeadersAdapter
    {
        /// <summary>
        /// Cached in a row view's Tag so that a recycled row skips the FindViewById lookups.
        /// </summary>
        class ViewHolder : Object
        {
            public LinearLayout ContainerLayout;
            public TextView PersonName;
        }

        class ViewHolderExtended : Object
        {
            public LinearLayout ContainerLayout;
            public TextView PersonName;
            public TextView PersonCompany;
            public TextView PersonDescription;
            public ImageView PersonImage;
            public ImageButton ButtonConnect;
        }

        /// <summary>
        /// Cached in the header view's Tag; GetHeaderView inflates a new header when that tag is
        /// missing.
        /// </summary>
        public class HeaderViewHolder : Object
        {
            public TextView Text1 { get; set; }
            public LinearLayout LinearLayoutContainer { get; set; }
        }

        private Activity _activity;
		/// <summary>
		/// Read by GetView, Count and the header methods; it is set to a new copy of _contactsAll
		/// or to a search result.
		/// </summary>
		private List<IUser> _contactsDisplayed = null;
        /// <summary>
        /// Unfiltered source for every search; Filter and GetFilteredData only read it.
        /// </summary>
        private List<IUser> _contactsAll = null;

        private Android.Graphics.Color _itemForegroundColor;
        private Android.Graphics.Color _itemBackgroundColor;

        private Android.Graphics.Color _headerForegroundColor;
        private Android.Graphics.Color _headerBackgroundColor;

		/// <summary>
		/// Maps a section index to the first displayed row of that section; CreateSection fills it.
		/// </summary>
		private int[] _translateSectionIntoPosition;
		/// <summary>
		/// Maps a displayed row to its section index, with one entry per row.
		/// </summary>
		private int[] _translatePositionIntoSection;
        private Object[] _sectionLettersJava;

        public ChatNewRoomItemAdapter(ChatNewRoomActivity activity)
        {
            _activity = activity;
            _contactsDisplayed = new List<IUser>();
			_contactsAll = new List<IUser>();

			// Theme colors are read once here, so a later theme change does not recolor this
			// adapter's rows.
			_itemForegroundColor = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T3);
			_itemBackgroundColor = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.C3);

			_headerForegroundColor = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T1);
			_headerBackgroundColor = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.C1);
        }

		public override Int64 GetItemId(int position)
		{
			// The id is the row position, so ids shift whenever the displayed list changes.
			return position;
		}

		public override Java.Lang.Object GetItem(int position)
		{
			// could wrap a Contact in a Java.Lang.Object
			// to return it here if needed
			return null;
		}

		public override int Count
		{
			get { return _contactsDisplayed.Count; }
		}

		public override IUser this[int position]
		{
			get { return _contactsDisplayed[position]; }
		}


		public IUser GetParticipantItem(int position)
		{
			return this[position];
		}

		public Int64 GetHeaderId(int position)
		{
			// The id is the numeric value of the row's section char, and StickyListHeaders shows
			// one header for each run of rows with the same id.
			return ListSectionHeadersUtil.ExtractFirstLetter(_contactsDisplayed[position]);
		}

		public View GetHeaderView(int position, View convertView, ViewGroup parent)
		{
			HeaderViewHolder holder;
			// A view without a HeaderViewHolder tag is not reused, and a new header is inflated.
			if (convertView == null || convertView.Tag == null)
			{
				holder = new HeaderViewHolder();
				convertView = _activity.LayoutInflater.Inflate(Resource.Layout.BasicHeaderLayout, parent, false);

				holder.Text1 = convertView.FindViewById<TextView>(Resource.Id.header);
				holder.LinearLayoutContainer = convertView.FindViewById<LinearLayout>(Resource.Id.headerLayout);

				convertView.Tag = holder;
			}
			else
			{
				holder = convertView.Tag as HeaderViewHolder;
			}

			// The header text uses the same char that GetHeaderId uses, so the visible letter and
			// the grouping agree.
			holder.Text1.Text = (ListSectionHeadersUtil.ExtractFirstLetter(_contactsDisplayed[position])).ToString();
			holder.Text1.SetTextColor(_headerForegroundColor);
			holder.Text1.SetTypeface(FontUtil.TypefaceTitle(_activity), TypefaceStyle.Bold);
			holder.LinearLayoutContainer.SetBackgroundColor(_headerBackgroundColor);

			return convertView;
		}

		public Java.Lang.Object[] GetSections()
		{
			return _sectionLettersJava;
		}

		public int GetPositionForSection(int section)
		{
			// Out-of-range indexes are clamped. A negative section gives 0, and one past the end
			// gives the last index of the section table. A valid section gives the first row of
			// that section.
			if (section >= _translateSectionIntoPosition.Length)
			{
				return _translateSectionIntoPosition.Length - 1;
			}

			if (section < 0)
			{
				return 0;
			}

			return _translateSectionIntoPosition[section];
		}

		public int GetSectionForPosition(int position)
		{
			// A position past the row table returns the section table's last index, and a negative
			// one returns 0.
			if (position >= _translatePositionIntoSection.Length)
			{
				return _translateSectionIntoPosition.Length - 1;
			}

			if (position < 0)
			{
				return 0;
			}

			return _translatePositionIntoSection[position];
		}

		/// <summary>
		/// Walks the displayed list once and starts a new section whenever a row's char differs
		/// from the previous row's. Example: the chars A, A, B, C, C give letters [A, B, C],
		/// section-to-position [0, 2, 3] and position-to-section [0, 0, 1, 2, 2]. If a char
		/// reappears after another one, it opens a second section with the same letter. An empty
		/// list leaves all three arrays empty.
		/// </summary>
		private void CreateSection()
		{
			List<int> translateSectionIntoPosition = new List<int>();
			List<int> translatePositionIntoSection = new List<int>();
			List<char> sectionLetters = new List<char>();

			int numSections = 0;
			char sectionChar = (char)0;

			// The first row always opens section 0 at position 0, which is why the loop starts at
			// index 1.
			if (_contactsDisplayed.Count >= 1)
			{
				sectionChar = ListSectionHeadersUtil.ExtractFirstLetter(_contactsDisplayed[0]);
				sectionLetters.Add(sectionChar);
				translateSectionIntoPosition.Add(numSections);
				translatePositionIntoSection.Add(numSections);
			}

			for (int i = 1; i < _contactsDisplayed.Count; i++)
			{
				char curSectionChar = ListSectionHeadersUtil.ExtractFirstLetter(_contactsDisplayed[i]);
				if (curSectionChar != sectionChar)
				{
					translateSectionIntoPosition.Add(i);
					sectionLetters.Add(curSectionChar);
					numSections = numSections + 1;
					sectionChar = curSectionChar;
				}
				// Added for every row, whether or not that row opened a section, so this table
				// ends with one entry per row.
				translatePositionIntoSection.Add(numSections);
			}

			_translateSectionIntoPosition = translateSectionIntoPosition.ToArray();
			_translatePositionIntoSection = translatePositionIntoSection.ToArray();

			Object[] sectionLettersJava = new Object[sectionLetters.Count];
			for (int i = 0; i < sectionLetters.Count; i++)
			{
				// Each char is converted to a Java object so the section array can be handed to
				// the Java list view.
				sectionLettersJava[i] = sectionLetters[i];
			}
			_sectionLettersJava = sectionLettersJava;
		}

		/// <summary>
		/// A null list is ignored and the previous data is kept. The section tables are rebuilt
		/// here and in Filter.
		/// </summary>
		public void SetData(List<IUser> persons)
		{
			if (persons == null)
			{
				return;
			}

            // The caller's list is stored as is, while the displayed list is a separate copy, so
            // replacing or copying the displayed list never alters the caller's list.
            _contactsAll = persons;
            _contactsDisplayed = new List<IUser>(persons);

			CreateSection();
			NotifyDataSetChanged();
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			// The indexer throws if the position lies outside the displayed list.
			var item = this[position];

			ViewHolder holder;

			if (convertView == null)
			{
				// Inflated without a parent, so the layout parameters on the layout's root are not
				// applied.
				convertView = _activity.LayoutInflater.Inflate(Resource.Layout.ChatNewRoomItem, null);

				holder = new ViewHolder()
				{
					ContainerLayout = convertView.FindViewById<LinearLayout>(Resource.Id.ChatNewRoomItemContainerLayout),
					PersonName = convertView.FindViewById<TextView>(Resource.Id.ChatNewRoomItemNameTextview),
				};

				convertView.Tag = holder;
			}
			else
			{
				holder = (ViewHolder)convertView.Tag;
			}

			// A null entry leaves a recycled row showing its previous content.
			if (item != null)
			{
				holder.ContainerLayout.SetBackgroundColor(_itemBackgroundColor);
				FontUtil.StyleAsInlineTitleMedium(_itemForegroundColor, holder.PersonName);
				holder.PersonName.Text = item.FullName;
			}

			return convertView;
		}

		/// <summary>
		/// Filtering replaces the displayed list and rebuilds the sections, so the section
		/// tables describe the filtered list.
		/// </summary>
		public void Filter(String search)
		{
			// A null or empty search shows a fresh copy of the full list; any other search shows
			// the result filtered from _contactsAll.
			if (!String.IsNullOrEmpty(search))
			{
				_contactsDisplayed = PerformSearchManager.GetFilteredList(search, _contactsAll, true);
				// The sections are rebuilt before NotifyDataSetChanged, so the header and
				// fast-scroll calls made during the redraw see tables that match the new list.
				CreateSection();
				NotifyDataSetChanged();
			}
			else
			{
				_contactsDisplayed = new List<IUser>(_contactsAll);
				CreateSection();
				NotifyDataSetChanged();
			}
		}

		/// <summary>
		/// Same as Filter, but it neither rebuilds the sections nor notifies the list view; the caller
		/// has to refresh the list itself.
		/// </summary>
		public List<IUser> GetFilteredData(String search)
		{
			// Returns the very list the adapter now displays, so a caller who modifies it also
			// changes the adapter's rows.
			if (!String.IsNullOrEmpty(search))
			{
				_contactsDisplayed = PerformSearchManager.GetFilteredList(search, _contactsAll, true);
			}
			else
			{
				_contactsDisplayed = new List<IUser>(_contactsAll);
			}

			return _contactsDisplayed;
		}
    }
}
