/*
 * Binds a list of EventView entries to rows that show an event name and a delete icon, for use
 * inside a UserProfileActivity. Rows are recycled through a ViewHolder kept in the view's Tag.
 * Each holder gets one delete click handler, which reads the holder's current Position when
 * tapped, so a recycled row deletes whichever event it shows at that moment. A delete asks the
 * activity to delete the event, removes it from the list, refreshes the list, raises EventRemoved
 * with the event id and removes the push tag for that event's chat.
 */
using System;
using System.Collections.Generic;

using Android.OS;
using Android.App;
using Android.Util;
using Android.Views;
using Android.Content;
using Android.Widget;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Graphics;

using fenlarix.shared;
using fenlarix.shared.Entities;
using fenlarix.shared.BusinessLayer;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace fenlaRix.droid
{
    public class AppUserEventListItemAdapter : BaseAdapter
    {
        Activity _activity;
		/// <summary>
		/// The field is static, so every adapter instance shares one list, and each constructor
		/// call replaces it for all of them.
		/// </summary>
		static List<EventView> _eventviewsAll;
        /// <summary>
        /// This is invoked directly after each delete with the event id as sender, so a handler has
        /// to be attached before the user deletes a row.
        /// </summary>
        public EventHandler EventRemoved;

        public AppUserEventListItemAdapter(Activity activity, List<EventView> eventviews)
        {
            _activity = activity;
			_eventviewsAll = eventviews;
        }

        public override int Count
        {
            get { return _eventviewsAll.Count; }
        }

        public override Java.Lang.Object GetItem(int position)
        {			
            // The item objects are not exposed through the Java adapter API. Callers read entries
            // with GetEventView instead.
            return null;
        }

        public EventView GetEventView(int position)
        {
			// A position outside 0 to Count - 1 throws ArgumentOutOfRangeException.
			return _eventviewsAll[position];
        }

        public override long GetItemId(int position)
        {
            // The position doubles as the item id.
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ViewHolder viewHolder = null;
            // A new row is inflated only when the list has no recycled view to reuse.
            if (convertView == null)
            {
                convertView = _activity.LayoutInflater.Inflate(Resource.Layout.list_item_user_events, parent, false);
                viewHolder = new ViewHolder()
                {
                    EventName = convertView.FindViewById<TextView>(Resource.Id.listItemUserEvents_textViewName),
					DeleteButton = convertView.FindViewById<ImageView>(Resource.Id.listItemUserEvents_imageDelete),
                };
                convertView.Tag = viewHolder;
            }
            else
            {
                viewHolder = (ViewHolder)convertView.Tag;
            }

            // The position is refreshed on every bind, because the single click handler looks it
            // up when tapped.
            viewHolder.Position = position;

            var userevents = GetEventView(position);
            if (userevents != null)
            {
                // Keeping the image unfocusable lets the row itself still receive list item
                // clicks, while the image handles its own taps.
                viewHolder.DeleteButton.Focusable = false;
                viewHolder.DeleteButton.FocusableInTouchMode = false;
                viewHolder.DeleteButton.Clickable = true;

                // Colours come from the current conference theme: C1 tints the delete icon and T2
                // styles the name.
                Color c1 = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.C1);
                Color t2 = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T2);

                viewHolder.EventName.Text = userevents.Name;
                FontUtil.StyleAsStandardText(t2, viewHolder.EventName);

                viewHolder.DeleteButton.SetImageResource (Resource.Drawable.cancel_red);
				viewHolder.DeleteButton.SetColorFilter (c1, PorterDuff.Mode.SrcAtop);
                // The "red" tag marks the button as armed. After a delete it is set to "gray", and
                // the handler ignores taps until the next bind sets it back to "red".
                viewHolder.DeleteButton.Tag = "red";

                // Without this flag, every rebind of a recycled row would add another handler, and
                // one tap would delete several times.
                if (!viewHolder.ClickHandlerAttached)
                {
                    viewHolder.ClickHandlerAttached = true;
                    viewHolder.DeleteButton.Click += (object sender, System.EventArgs e) => {
                        if (((string)viewHolder.DeleteButton.Tag).Equals("red"))
                        {
						    // For example, if the holder is later rebound to position 3, a tap
						    // deletes the event at position 3, not the one shown when the handler
						    // was attached.
						    var uservent = GetEventView (viewHolder.Position);
						    Console.WriteLine ("Delete Event: " + uservent.Name);

						    ((UserProfileActivity)_activity).DeleteEvent(uservent);
						    _eventviewsAll.Remove (uservent);
                            NotifyDataSetChanged();

						    viewHolder.DeleteButton.Tag = "gray";
						    EventRemoved.Invoke(uservent.id, System.EventArgs.Empty);
                            // Remove the tag for the chat of the removed event 
                            RemovePushTag(uservent.id.ToString());
                        }
                    };
                }
                    
            }
            
            return convertView;
        }

        // Removes Push Tag fot the Chat of the given event id
        public void RemovePushTag(String id)
        {
            // Tags are changed only when push is active for the current conference.
            if (AppThemeProperties.CurrentConference.Push.Active) {
                var tags = ElnoNix.UAirship.Shared().PushManager.EditTags();
                tags.RemoveTag(id).Apply();
                // The edited tags are applied locally first, then the registration update sends
                // them to ElnoNix.
                ElnoNix.UAirship.Shared().PushManager.UpdateRegistration();
            }
        }

        /// <summary>
        /// The holder derives from Java.Lang.Object so it can be stored in View.Tag.
        /// </summary>
        class ViewHolder : Java.Lang.Object
        {
            public TextView EventName;
            public ImageView DeleteButton;
            public int Position;
            public bool ClickHandlerAttached;
        }
    }
}
