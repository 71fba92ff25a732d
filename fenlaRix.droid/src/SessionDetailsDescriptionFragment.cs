/*
 * Renders one session's title, time range, room, HTML description and a My Agenda toggle button as
 * a page of a view pager. The three-argument constructor supplies the activity, event and session.
 * With the empty constructor the session is null, and OnCreateView then only inflates the layout.
 * _eventView and _sessionManager are static so the nested click listener can reach them, and each
 * three-argument construction replaces them for every instance. The button's Tag holds the toggle
 * state ("gray" means not in the agenda, "red" means in it). OnClick flips that state and then
 * persists the session through SessionManager.UpdateSession.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.Entities;

namespace fenlaRix.droid
{
    /*
        This fragment shows the description of a given session.
        Each viewPager fragment requires an empty constructor
        In order to use the fragment inside the viewPager, you need to call a different constructor.
    */
    public class SessionDetailsDescriptionFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Passed on to the click listener as the context for its toasts.
        /// </summary>
        private Activity _activity;
        private SessionView _sessionView;
        /// <summary>
        /// Static and shared with ButtonClickRemoveFromDatabase; the most recently constructed
        /// fragment's event wins.
        /// </summary>
        private static EventView _eventView;
        private static SessionManager _sessionManager;

        //Pager required empty constructor
        public SessionDetailsDescriptionFragment() {}

        public SessionDetailsDescriptionFragment(Activity activity, EventView eventView, SessionView sessionView) : base()
        {
            _activity = activity;
            _sessionView = sessionView;
            // Each three-argument construction creates a fresh manager on the connection from
            // SQLiteConnectionDB.CreateInstance() and overwrites the shared one.
            _sessionManager = new SessionManager(SQLiteConnectionDB.CreateInstance().conn);
            _eventView = eventView;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            ViewHolder holder = null;
            View view = inflater.Inflate(Resource.Layout.SessionDetailsDescriptionFragment_Layout, container, false);
			holder = new ViewHolder()
			{
                LinearLayoutSessionTitle = view.FindViewById<LinearLayout>(Resource.Id.linearLayoutSessionDetailsDescriptionTitle),
                LinearLayoutSessionDetails = view.FindViewById<LinearLayout>(Resource.Id.linearLayoutSessionDetailsDescriptionDetails),
                TextViewSessionTitle = view.FindViewById<TextView>(Resource.Id.textViewSessionDescriptionTitle),
                TextViewSessionTime = view.FindViewById<TextView>(Resource.Id.textViewSessionDescriptionTime),
				TextViewSessionLocation = view.FindViewById<TextView>(Resource.Id.textViewSessionDescriptionLocation),
				WebViewSessionDescription = view.FindViewById<WebView>(Resource.Id.WebViewSessionDescriptionDescription),
                ButtonMyAgenda = view.FindViewById<Button>(Resource.Id.buttonSessionDescriptionMyAgenda)
			};
			// Storing the holder on the view works because ViewHolder derives from
			// Java.Lang.Object, the type that View.Tag accepts.
			view.Tag = holder;
            if (_sessionView != null)
            {
				FontUtil.StyleAsInlineTitleLarge(EventColors.T3AsColor, holder.TextViewSessionTitle);
				holder.TextViewSessionTitle.Text = _sessionView.Title;
				FontUtil.StyleAsInlineSubTitleMedium(EventColors.T3AsColor, holder.TextViewSessionTime);
				// Formatted with the current culture; for example, a session from 9:00 to 10:30
				// shows "9:00 AM - 10:30 AM" under en-US.
				holder.TextViewSessionTime.Text = _sessionView.Startdate.ToShortTimeString() + " - " + _sessionView.Enddate.ToShortTimeString();
				FontUtil.StyleAsInlineSubTitleMedium(EventColors.T3AsColor, holder.TextViewSessionLocation);
                // Sessions without a location object show an empty room line rather than failing
                // on the null.
                holder.TextViewSessionLocation.Text = _sessionView.LocationObj != null ? _sessionView.LocationObj.RoomName : "";
				holder.LinearLayoutSessionTitle.SetBackgroundColor(EventColors.C3AsColor);
                holder.LinearLayoutSessionDetails.SetBackgroundColor(EventColors.C3AsColor);

                // A null description becomes an empty string, so unlike the location screen the
                // web view is never hidden here.
                WebViewUtil.LoadContentIntoWebView(holder.WebViewSessionDescription, _sessionView.Description ?? "", EventColors.T3HexRgb);
                holder.WebViewSessionDescription.SetBackgroundColor(Android.Graphics.Color.Transparent);

                // The button appears only when all three event flags are true; if any is false it
                // is removed from the layout.
                if (_eventView.Module_BM_MyAgenda && _eventView.Frontend_MyAgenda_Opened && _eventView.AllowMyAgendaCustomization)
                {
                    if (_sessionView.IsInMyAgenda)
                    {
                        holder.ButtonMyAgenda.Text = StringConfig.session_details_remove_from_my_agenda;
                        // The Tag records the current state that OnClick reads: "red" means the
                        // session is already in the agenda, so the button offers removal.
                        holder.ButtonMyAgenda.Tag = "red";
                    }
                    else
                    {
                        holder.ButtonMyAgenda.Text = StringConfig.session_details_add_to_my_agenda;
                        holder.ButtonMyAgenda.Tag = "gray";
                    }

                    // This listener handles both adding and removing, choosing by the Tag on each
                    // click.
                    holder.ButtonMyAgenda.SetOnClickListener(new ButtonClickRemoveFromDatabase(_activity, _sessionView, holder.ButtonMyAgenda));
                    FontUtil.StyleAsButtonText(EventColors.T3AsColor, holder.ButtonMyAgenda);
                    holder.ButtonMyAgenda.SetBackgroundColor(EventColors.C3AsColor);
                }
                else
                {
                    holder.ButtonMyAgenda.Visibility = ViewStates.Gone;
                }
            }
            return view;
        }

		private class ViewHolder : Java.Lang.Object
		{
			public LinearLayout LinearLayoutSessionTitle;
            public LinearLayout LinearLayoutSessionDetails;
			public TextView TextViewSessionTitle;
			public TextView TextViewSessionTime;
			public TextView TextViewSessionLocation;
            public WebView WebViewSessionDescription;
            public Button ButtonMyAgenda;
		}

        private class ButtonClickRemoveFromDatabase : Java.Lang.Object, Android.Views.View.IOnClickListener
        {
            private Context activity;
            private SessionView _sessionView;
            private Button btnAgenda;

            public ButtonClickRemoveFromDatabase(Context activity, SessionView sessionView, Button btnAgenda)
            {
                this.activity = activity;
                _sessionView = sessionView;
                this.btnAgenda = btnAgenda;
            }

            /// <summary>
            /// The button's tag and text change before the await, so the UI flips at once; the
            /// toast appears only after UpdateSession finishes.
            /// </summary>
            public async void OnClick(View v)
            {
                // The cast relies on OnCreateView having set the Tag to "gray" or "red"; any other
                // string is treated as "red".
                if (((string)v.Tag).Equals("gray"))
                {
                    v.Tag = "red";
                    btnAgenda.Text = StringConfig.session_details_remove_from_my_agenda;
                    // The flag is set on the same SessionView shown by the fragment before saving,
                    // so UpdateSession stores the new state.
                    _sessionView.IsInMyAgenda = true;
                    await _sessionManager.UpdateSession(_sessionView, _eventView);
                    Toast.MakeText(activity, StringConfig.session_details_added_to_my_agenda, ToastLength.Short).Show();
                }
                else
                {
                    v.Tag = "gray";
                    btnAgenda.Text = StringConfig.session_details_add_to_my_agenda;
                    _sessionView.IsInMyAgenda = false;
                    await _sessionManager.UpdateSession(_sessionView, _eventView);
                    Toast.MakeText(activity, StringConfig.session_details_removed_from_my_agenda, ToastLength.Short).Show();
                }
            }
        }
    }
}
