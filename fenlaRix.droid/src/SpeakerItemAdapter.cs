/*
 * Backs a sticky-header list of speakers with two lists: the full list that SetData sorts and
 * stores, and the shown list that filtering rebuilds from it. Count, the indexer, row views,
 * header views and header ids all read the shown list, so every position refers to the current
 * filter result. FilterSpeaker narrows the shown list and tells the list view to refresh, while
 * GetFilteredData only swaps it. Row and header views are recycled, with their child views cached
 * in a holder kept on the view's Tag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.Entities;
using fenlaRix.droid.Shared.Utilities;
using StickyListHeaders;

namespace fenlaRix.droid
{
    /// <summary>
    /// Speakers in alphabetical order under sticky first-letter headers. The search filter works
    /// on a copy, so the full list is kept.
    /// </summary>
    public class SpeakerItemAdapter : BaseAdapter<UserView>, IStickyListHeadersAdapter
    {
        private readonly Activity _activity;
        private readonly EventView _eventView;
        /// <summary>
        /// Sorted source for every search; only SetData replaces it, and filtering never changes
        /// it.
        /// </summary>
        private List<UserView> _speakerViewsAll;
        /// <summary>
        /// The rows on screen; every position-based member indexes into this list.
        /// </summary>
        private List<UserView> _speakerViews;

        public SpeakerItemAdapter(Activity activity, EventView eventView)
        {
            _activity = activity;
            _eventView = eventView;
            // Both lists start empty, so Count is 0 and a search yields an empty list until
            // SetData supplies speakers.
            _speakerViewsAll = new List<UserView>();
            _speakerViews = new List<UserView>();
        }

        public override long GetItemId(int position)
        {
            // The id is the position in the shown list, so the same speaker gets another id once a
            // filter changes the list.
            return position;
        }

        public override int Count
        {
            get { return _speakerViews.Count; }
        }

        public override UserView this[int position]
        {
            get { return _speakerViews[position]; }
        }

        public UserView GetSpeakerItem(int position)
        {
            return _speakerViews[position];
        }

        /// <summary>
        /// Only rows with a way to connect can be tapped, which matches the connect icon.
        /// </summary>
        public override bool IsEnabled(int position)
        {
            return ConnectAlertDialogFragment.SocialMediaCountOf(this[position]) > 0;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var speaker = this[position];
            ViewHolder holder;
            // A fresh row: inflate it once and keep its child views in a holder on the Tag, so a
            // recycled row skips the lookups.
            if (convertView == null)
            {
                convertView = _activity.LayoutInflater.Inflate(Resource.Layout.cell_participant_list, parent, false);
                holder = new ViewHolder
                {
                    LinearLayoutContainer = convertView.FindViewById<LinearLayout>(Resource.Id.linearLayout_container),
                    TextViewName = convertView.FindViewById<TextView>(Resource.Id.textView_name),
                    TextViewDescription = convertView.FindViewById<TextView>(Resource.Id.textView_description),
                    ImageViewSpeakerImage = convertView.FindViewById<ImageView>(Resource.Id.imageView_participant_image),
                    TextViewCompany = convertView.FindViewById<TextView>(Resource.Id.textView_company),
                    ImageViewConnect = convertView.FindViewById<ImageView>(Resource.Id.imageView_connect),
                };
                convertView.Tag = holder;
            }
            else
            {
                // A recycled row still shows the previous speaker, so every field below is set
                // again, with visibility set in both branches.
                holder = (ViewHolder)convertView.Tag;
            }

            FontUtil.StyleAsInlineTitleMedium(EventColors.T3AsColor, holder.TextViewName);
            holder.TextViewName.Text = speaker.FullName;
            FontUtil.StyleAsInlineSubTitleSmall(EventColors.T3AsColor, holder.TextViewCompany);
            holder.TextViewCompany.Text = speaker.Company;

            if (!string.IsNullOrEmpty(speaker.Description))
            {
                FontUtil.StyleAsStandardText(EventColors.T3AsColor, holder.TextViewDescription);
                holder.TextViewDescription.Text = speaker.Description;
                holder.TextViewDescription.Visibility = ViewStates.Visible;
            }
            else
            {
                holder.TextViewDescription.Visibility = ViewStates.Gone;
            }

            // The downloaded picture, or the default profile image when there is none.
            var filename = AndroidStorage.ImagePathSpeaker(_activity, _eventView, speaker);
            try
            {
                // The stored file and the default drawable are both loaded at 64 by 64 through the
                // same scaling helper.
                holder.ImageViewSpeakerImage.SetImageBitmap(File.Exists(filename)
                    ? ImageUtil.LoadBitmapScaledDp(_activity, filename, 64, 64)
                    : ImageUtil.LoadBitmapScaledDp(_activity, _activity.Resources, Resource.Drawable.profile_image, 64, 64));
            }
            catch (Exception e)
            {
                // A failed load is only logged; the row is still returned and the image view keeps
                // whatever bitmap it held before.
                Console.WriteLine(e.Message);
            }

            if (ConnectAlertDialogFragment.SocialMediaCountOf(speaker) > 0)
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
            return convertView;
        }

        public View GetHeaderView(int position, View convertView, ViewGroup parent)
        {
            HeaderViewHolder holder;
            if (convertView == null)
            {
                // Headers use the event-list header layout and are recycled with the same holder
                // pattern as rows.
                convertView = _activity.LayoutInflater.Inflate(Resource.Layout.cell_event_list_header, parent, false);
                holder = new HeaderViewHolder
                {
                    Text1 = convertView.FindViewById<TextView>(Resource.Id.text1),
                    LinearLayoutContainer = convertView.FindViewById<LinearLayout>(Resource.Id.linearLayout_listHeader)
                };
                convertView.Tag = holder;
            }
            else
            {
                holder = (HeaderViewHolder)convertView.Tag;
            }

            // Uses the same first-letter helper as GetHeaderId, so the header text matches the
            // group it stands for.
            holder.Text1.Text = ListSectionHeadersUtil.ExtractFirstLetter(_speakerViews[position]).ToString();
            holder.Text1.SetTextColor(EventColors.T1AsColor);
            holder.Text1.SetTypeface(FontUtil.TypefaceTitle(_activity), TypefaceStyle.Bold);
            holder.LinearLayoutContainer.SetBackgroundColor(EventColors.C1AsColor);
            return convertView;
        }

        /// <summary>
        /// Rows with the same first letter share one sticky header.
        /// </summary>
        public long GetHeaderId(int position)
        {
            // Neighbouring rows with equal letters get equal ids, which merges them under one
            // header; the list has to be sorted for each letter to form one block.
            return ListSectionHeadersUtil.ExtractFirstLetter(_speakerViews[position]);
        }

        /// <summary>
        /// Holders derive from Java.Lang.Object because View.Tag stores Java objects.
        /// </summary>
        private class ViewHolder : Java.Lang.Object
        {
            public LinearLayout LinearLayoutContainer;
            public TextView TextViewName;
            public TextView TextViewCompany;
            public TextView TextViewDescription;
            public ImageView ImageViewSpeakerImage;
            public ImageView ImageViewConnect;
        }

        private class HeaderViewHolder : Java.Lang.Object
        {
            public TextView Text1;
            public LinearLayout LinearLayoutContainer;
        }

        /// <summary>
        /// A null list is ignored. The list is sorted by name so the letter headers group
        /// correctly, and any filter is reset.
        /// </summary>
        public void SetData(List<UserView> speakers)
        {
            // A null list leaves both lists and the displayed rows as they are.
            if (speakers == null)
            {
                return;
            }

            _speakerViewsAll = speakers.OrderByLastNameFallbackFirstNameThenFirstName();
            // The shown list is a separate copy, so narrowing it by a search never removes
            // speakers from the full list.
            _speakerViews = new List<UserView>(_speakerViewsAll);
            NotifyDataSetChanged();
        }

        public void FilterSpeaker(string search)
        {
            // GetFilteredData only swaps the list, so the notify here is what makes the list view
            // redraw.
            GetFilteredData(search);
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Replaces the shown list without notifying the list view. The full-text search keeps the
        /// alphabetical order.
        /// </summary>
        public List<UserView> GetFilteredData(string search)
        {
            // A null or empty search shows a fresh copy of all speakers; any other text is matched
            // against the full list, not the current result, so a shorter search widens the list
            // again.
            _speakerViews = !string.IsNullOrEmpty(search)
                ? PerformSearchManager.GetFilteredListFullText(search, _speakerViewsAll, true)
                : new List<UserView>(_speakerViewsAll);
            // The returned list is the same instance the adapter now shows, so a caller that
            // changes it changes the rows.
            return _speakerViews;
        }
    }
}
