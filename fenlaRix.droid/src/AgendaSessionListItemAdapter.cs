/*
 * Feeds an Android list with sticky headers. It keeps the rows plus two parallel lists of equal
 * length holding each row's header title and header id, and the header library asks for these by
 * row position. SetSessionData fills the three lists from one track and tells the list to redraw;
 * GetView and GetHeaderView then bind recycled views from them. GetView ends by calling
 * BindMyAgendaButton, the hook through which AgendaMyListItemAdapter shows its remove button while
 * the track list hides it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer.FatEntities;
using fenlarix.shared.Entities;
using StickyListHeaders;

namespace fenlaRix.droid
{
    /// <summary>
    /// Sessions of one track in start order, under sticky headers that show the start time.
    /// AgendaMyListItemAdapter reuses the rows with other headers.
    /// </summary>
    public class AgendaSessionListItemAdapter : BaseAdapter<SessionView>, IStickyListHeadersAdapter
    {
        /// <summary>
        /// Used to inflate layouts and as the Android context for image loading and storage paths;
        /// the subclass also uses it for toasts.
        /// </summary>
        protected readonly Activity _activity;
        /// <summary>
        /// Passed to the storage helper to find speaker images; the subclass also passes it when
        /// saving a session.
        /// </summary>
        protected readonly EventView _eventView;

        /// <summary>
        /// Parallel lists: a row's header title and id; rows sharing an id share one header.
        /// </summary>
        protected List<SessionView> _sessionViews = new List<SessionView>();
        /// <summary>
        /// Must stay the same length as _sessionViews, because headers are looked up by row
        /// position.
        /// </summary>
        protected List<string> _headerTitles = new List<string>();
        /// <summary>
        /// Here the ids are start ticks; in the subclass they are track indexes.
        /// </summary>
        protected List<long> _headerIds = new List<long>();

        /// <summary>
        /// Derives from Java.Lang.Object so it can be stored in View.Tag; it caches the row's child
        /// views so recycling skips FindViewById.
        /// </summary>
        protected class ViewHolder : Java.Lang.Object
        {
            public LinearLayout LinearLayoutRoot;
            public TextView TextViewTime;
            public ImageView ImageViewSpeaker;
            public TextView TextViewTitle;
            public TextView TextViewRoom;
            public TextView TextViewSpeakers;
            /// <summary>
            /// Shown or hidden by BindMyAgendaButton on each bind.
            /// </summary>
            public ImageButton ButtonMyAgenda;
        }

        /// <summary>
        /// Header counterpart of ViewHolder, stored in the header view's Tag.
        /// </summary>
        private class HeaderViewHolder : Java.Lang.Object
        {
            public TextView HeaderText;
            public LinearLayout LinearLayoutContainer;
        }

        public AgendaSessionListItemAdapter(Activity activity, EventView eventView)
        {
            _activity = activity;
            _eventView = eventView;
        }

        public override int Count
        {
            // The row count follows _sessionViews, which the header lists must match.
            get { return _sessionViews.Count; }
        }

        public override SessionView this[int position]
        {
            // Throws for a position outside the list.
            get { return _sessionViews[position]; }
        }

        public override long GetItemId(int position)
        {
            // Ids are positions, so they change when the list is rebuilt or filtered.
            return position;
        }

        public SessionView GetListItem(int position)
        {
            // Unlike the indexer, returns null for an out-of-range position.
            return position >= 0 && position < _sessionViews.Count ? _sessionViews[position] : null;
        }

        /// <summary>
        /// A null track (no session matched a search) empties the list.
        /// </summary>
        public void SetSessionData(AgendaTrack agendaTrack)
        {
            // OrderBy is stable, so sessions with the same start keep their track order.
            _sessionViews = agendaTrack?.SessionViews.OrderBy(x => x.Startdate).ToList() ?? new List<SessionView>();
            _headerTitles = _sessionViews.Select(x => x.Startdate.ToShortTimeString()).ToList();
            // Example: sessions at 9:00, 9:00 and 10:30 get ids T, T and T plus 90 minutes of
            // ticks, so the list shows two headers. Starts that differ only by seconds get
            // different ids. Where the short time pattern omits seconds, they get the same title,
            // giving two headers with equal text.
            _headerIds = _sessionViews.Select(x => x.Startdate.Ticks).ToList();
            // All three lists are replaced before this notice, so the list reads a consistent set.
            NotifyDataSetChanged();
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ViewHolder holder;
            // With no recycled view, a row is inflated and its children cached; otherwise the
            // holder stored in Tag is reused.
            if (convertView == null)
            {
                // attachToRoot is false because the list attaches the row itself.
                convertView = _activity.LayoutInflater.Inflate(Resource.Layout.listItemAgendaSession, parent, false);
                holder = new ViewHolder
                {
                    LinearLayoutRoot = convertView.FindViewById<LinearLayout>(Resource.Id.listItemAgendaSessionRoot),
                    TextViewTime = convertView.FindViewById<TextView>(Resource.Id.agendaSessionTime),
                    ImageViewSpeaker = convertView.FindViewById<ImageView>(Resource.Id.agendaSessionSpeakerImage),
                    TextViewTitle = convertView.FindViewById<TextView>(Resource.Id.agendaSessionTitle),
                    TextViewRoom = convertView.FindViewById<TextView>(Resource.Id.agendaSessionRoom),
                    TextViewSpeakers = convertView.FindViewById<TextView>(Resource.Id.agendaSessionSpeakers),
                    ButtonMyAgenda = convertView.FindViewById<ImageButton>(Resource.Id.agendaSessionMyAgendaButton)
                };
                convertView.Tag = holder;
            }
            else
            {
                holder = (ViewHolder)convertView.Tag;
            }

            var sessionView = this[position];
            // Colors and fonts are reapplied on every bind, since a recycled row may come from any
            // position.
            holder.LinearLayoutRoot.SetBackgroundColor(EventColors.C3AsColor);

            FontUtil.StyleAsInlineSubTitleSmall(EventColors.T3AsColor, holder.TextViewTime, holder.TextViewRoom, holder.TextViewSpeakers);
            FontUtil.StyleAsInlineTitleMedium(EventColors.T3AsColor, holder.TextViewTitle);
            // Example: a session from 9:00 to 10:30 shows both short times joined by " - ", in the
            // current culture's short time format.
            holder.TextViewTime.Text = sessionView.Startdate.ToShortTimeString() + " - " + sessionView.Enddate.ToShortTimeString();
            holder.TextViewTitle.Text = sessionView.Title;
            // A missing location or speaker list sets empty text, so the previous row's text never
            // remains.
            holder.TextViewRoom.Text = sessionView.LocationObj?.RoomName ?? "";
            holder.TextViewSpeakers.Text = sessionView.Speakers != null ? string.Join(", ", sessionView.Speakers.Select(x => x.FullName)) : "";

            // The first speaker's downloaded picture, when the conference shows pictures in the
            // agenda.
            var imagePath = AndroidStorage.ImagePathSessionSpeaker(_activity, _eventView, sessionView);
            // Both branches set the visibility, so a recycled row never keeps the previous
            // session's picture visible.
            if (AppThemeProperties.CurrentConference.ShowSpeakerPicturesInAgenda && File.Exists(imagePath))
            {
                // The bitmap is read from disk and scaled to 48 by 48 dp during each bind.
                holder.ImageViewSpeaker.SetImageBitmap(ImageUtil.LoadBitmapScaledDp(_activity, imagePath, 48, 48));
                holder.ImageViewSpeaker.Visibility = ViewStates.Visible;
            }
            else
            {
                holder.ImageViewSpeaker.Visibility = ViewStates.Gone;
            }

            // Called on every bind so an override can reset the button and its listener for this
            // row's session.
            BindMyAgendaButton(holder.ButtonMyAgenda, sessionView);
            return convertView;
        }

        /// <summary>
        /// The track list has no per-row action; sessions are added to my agenda on the details
        /// screen.
        /// </summary>
        protected virtual void BindMyAgendaButton(ImageButton button, SessionView sessionView)
        {
            // Hidden on each bind, so a recycled row never shows the button.
            button.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Takes a row position, so the title shown is that row's entry in _headerTitles.
        /// </summary>
        public View GetHeaderView(int position, View convertView, ViewGroup parent)
        {
            HeaderViewHolder holder;
            if (convertView == null)
            {
                convertView = _activity.LayoutInflater.Inflate(Resource.Layout.listHeaderAgendaTrack, parent, false);
                holder = new HeaderViewHolder
                {
                    HeaderText = convertView.FindViewById<TextView>(Resource.Id.agendaTrackListHeaderTextViewDay),
                    LinearLayoutContainer = convertView.FindViewById<LinearLayout>(Resource.Id.agendaTrackListLinearLayoutContainer)
                };
                convertView.Tag = holder;
            }
            else
            {
                holder = (HeaderViewHolder)convertView.Tag;
            }

            // Throws if position is past the end of the lists.
            holder.HeaderText.Text = _headerTitles[position];
            holder.HeaderText.SetTextColor(EventColors.T1AsColor);
            holder.HeaderText.SetTypeface(FontUtil.TypefaceTitle(_activity), TypefaceStyle.Normal);
            // Headers use the C1 and T1 colors, while rows use C3 and T3.
            holder.LinearLayoutContainer.SetBackgroundColor(EventColors.C1AsColor);
            return convertView;
        }

        public long GetHeaderId(int position)
        {
            // Read by the header library to decide which rows share a header.
            return _headerIds[position];
        }
    }
}
