/*
 * Feeds a sticky-header list of agenda tracks, drawing one row per track and grouping rows under
 * day headers. SetTrackData swaps in the list, has ListSectionHeadersUtil build section start
 * indices, headers and titles from each track's long date string, then expands those starts into a
 * per-position header id list. The list library calls GetHeaderId to decide which rows share a
 * header, and GetHeaderView to draw it. The constructor builds no sections, so GetHeaderId and the
 * section lookups need SetTrackData to have run first.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using StickyListHeaders;
using fenlarix.shared.BusinessLayer.FatEntities;
using fenlarix.shared.Entities;
using Android.Graphics;
using Java.Lang;
using System.Linq;

namespace fenlaRix.droid
{
    public class AgendaTrackListItemAdapter : BaseAdapter<AgendaTrack>, IStickyListHeadersAdapter
    {
        private List<AgendaTrack> _agendaTracks;
        private Activity _activity;
        private EventView _eventview;
        private List<int> _headerIdList;

        /// <summary>
        /// Start position of each section within _agendaTracks; the lookups below treat it as
        /// ascending.
        /// </summary>
        private int[] _sectionIndices;
        private Java.Lang.Object[] _sectionHeaders;
        private string[] _sectionHeaderTitles;

        private class ViewHolderWithImage : Java.Lang.Object
        {
            public LinearLayout LinearLayoutRoot;
            public RelativeLayout RelativeLayoutContainer;
            public TextView TrackNameText;
            public TextView TrackButtonSymbol;
        }

        public class HeaderViewHolder : Java.Lang.Object {
            public TextView HeaderText { get; set; }
            public LinearLayout LinearLayoutContainer { get; set; }
        }

        public AgendaTrackListItemAdapter(Activity activity, List<AgendaTrack> agendaTracks, EventView eventV)
        {
            _activity = activity;
            _eventview = eventV;
            _agendaTracks = agendaTracks;
        }

        /// <summary>
        /// Maps every track position to the start index of its section, so rows in one section
        /// return the same header id. For example, starts [0,3,5] with 7 tracks give
        /// [0,0,0,3,3,5,5]. A single section gives one 0 per track, and no sections give an empty
        /// list.
        /// </summary>
        private List<int> ExpandArrayToList()
        {
            var arrayHeaders = _sectionIndices.ToList();

            var ret = new List<int>();

            if (arrayHeaders.Count > 1)
            {
                var i = 1;
                var temp = 0;

                // Each pass fills the gap between this start and the next one with the current
                // start.
                foreach (var row in arrayHeaders)
                {
                    var nextindex = _sectionIndices[i];

                    if (row > nextindex)
                    {
                        temp = row - nextindex;
                    }
                    else
                    {
                        temp = nextindex - row;
                    }

                    for (var u = 0; u < temp; u++)
                    {
                        ret.Add(row);
                    }

                    i++;
                    // Once the next index would run past the array, the last section runs to the
                    // end of the track list, so it is filled from the track count.
                    if (i == arrayHeaders.Count)
                    {
                        var sizeOfSection = _agendaTracks.Count - _sectionIndices[i - 1];
                        for (var u = 0; u < sizeOfSection; u++)
                        {
                            ret.Add(_sectionIndices[i - 1]);
                        }

                        break;
                    }
                }

            }
            else if (arrayHeaders.Count == 1)
            {
                // With one section, every track belongs to section 0.
                foreach (var schedule in _agendaTracks)
                {
                    ret.Add(0);
                }
            }
            else
            {
                return arrayHeaders;
            }
            return ret;
        }

        // create arrays of Sections, Indices and Titles

        void CreateSectionHeaders()
        {
            // The date callback lets the shared util derive section boundaries from each track's
            // day.
            ListSectionHeadersUtil.CreateSections(_activity, _agendaTracks.Count, GetTrackDateStringLong, out _sectionIndices, out _sectionHeaders, out _sectionHeaderTitles);
            _headerIdList = ExpandArrayToList();

        }

        /// <summary>
        /// The header text comes from this string, so tracks in one section show the date of
        /// whichever position the header is requested for.
        /// </summary>
        public  string GetTrackDateStringLong(int i)
        {
            return LocalizationUtil.FormatAsAgendaDate(_agendaTracks[i].TrackView.Day);
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override int Count
        {
            get { return _agendaTracks.Count; }
        }

        public override AgendaTrack this[int position]
        {
            get { return _agendaTracks[position]; }
        }

        public Java.Lang.Object[] GetSections()
        {
            return _sectionHeaders;
        }

        public AgendaTrack GetListItem(int position)
        {
            return _agendaTracks[position];
        }

        /// <summary>
        /// Reuses a recycled row when one is given and only rebinds its text and styling, so every
        /// visible property must be reset here.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ViewHolderWithImage holder;

            var record = this[position];
            // A new row caches its child views in a holder stored on Tag, which saves repeated
            // FindViewById lookups on reuse.
            if (convertView == null)
            {
                convertView = _activity.LayoutInflater.Inflate(Resource.Layout.listItemAgendaTrack, null);

                holder = new ViewHolderWithImage { LinearLayoutRoot = convertView.FindViewById<LinearLayout>(Resource.Id.listItemLinearLayoutRoot), RelativeLayoutContainer = convertView.FindViewById<RelativeLayout>(Resource.Id.trackContainerRelativeLayout), TrackNameText = convertView.FindViewById<TextView>(Resource.Id.trackTextView), TrackButtonSymbol = convertView.FindViewById<TextView>(Resource.Id.trackImageViewButton) };
                convertView.Tag = holder;
            }
            else
            {
                holder = (ViewHolderWithImage)convertView.Tag;
            }


            if (record != null)
            {
                holder.RelativeLayoutContainer.SetBackgroundColor(EventColors.C3AsColor);
                holder.TrackNameText.Text = record.TrackView.Name;
                holder.TrackNameText.SetTypeface(FontUtil.TypefaceSubTitle(_activity), TypefaceStyle.Bold);
                holder.TrackNameText.SetTextColor(EventColors.T3AsColor);
                holder.TrackButtonSymbol.SetTypeface(FontUtil.TypefaceSubTitle(_activity), TypefaceStyle.Normal);
                holder.TrackButtonSymbol.SetTextColor(EventColors.T3AsColor);
                // The button symbol is styled but always hidden.
                holder.TrackButtonSymbol.Visibility = ViewStates.Invisible;
            }



            return convertView;
        }

        /// <summary>
        /// Same recycle-and-holder pattern as GetView. The header is inflated against parent
        /// without attaching, so the layout's parameters apply.
        /// </summary>
        public View GetHeaderView(int position, View convertView, ViewGroup parent)
        {
            HeaderViewHolder holder = null;
            View header = convertView;
            if (convertView == null)
            {
                holder = new HeaderViewHolder();
                header = _activity.LayoutInflater.Inflate(Resource.Layout.listHeaderAgendaTrack, parent, false);
                holder.HeaderText = header.FindViewById<TextView>(Resource.Id.agendaTrackListHeaderTextViewDay);
                holder.LinearLayoutContainer = header.FindViewById<LinearLayout>(Resource.Id.agendaTrackListLinearLayoutContainer);
                header.Tag = holder;
            }
            else
            {
                // A recycled header is expected to carry the holder set above.
                holder = header.Tag as HeaderViewHolder;
            }


            holder.HeaderText.Text = GetTrackDateStringLong(position);
            holder.HeaderText.SetTextColor(EventColors.T1AsColor);
            holder.HeaderText.SetTypeface(FontUtil.TypefaceTitle(_activity), TypefaceStyle.Normal);
            holder.LinearLayoutContainer.SetBackgroundColor(EventColors.C1AsColor);

            return header;
        }

        /// <summary>
        /// Returns the section start for the position, and equal ids merge rows under one header.
        /// This depends on _headerIdList, which only CreateSectionHeaders builds.
        /// </summary>
        public long GetHeaderId(int position)
        {
            return _headerIdList[position];
        }

        /// <summary>
        /// Out-of-range sections are clamped. With starts [0,3,5], section 5 becomes 2 and returns
        /// 5, while -1 becomes 0 and returns 0.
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
        /// Finds the first start beyond the position and returns the section before it. With starts
        /// [0,3,5], position 4 stops at index 2 and returns 1. Position 6 passes every start and
        /// gets the last section, 2.
        /// </summary>
        public int GetSectionForPosition(int position)
        {

            for (int i = 0; i < _sectionIndices.Length; i++)
            {
                if (position < _sectionIndices[i])
                {

                    return i - 1;
                }

            }
            return _sectionIndices.Length - 1;
        }

        /// <summary>
        /// A null list is ignored and keeps the current data. Otherwise the sections are rebuilt
        /// before NotifyDataSetChanged, so that redrawn headers read fresh ids.
        /// </summary>
        public void SetTrackData(List<AgendaTrack> agendaTracks)
        {
            if (agendaTracks != null)
            {
                _agendaTracks = agendaTracks;
                CreateSectionHeaders();
                NotifyDataSetChanged();
            }
        }

    }
}
