/*
 * Lists a session's speakers and opens the connect dialog for a tapped speaker when that speaker
 * has any connect option. The constructor receives the data and the activity. OnCreate loads the
 * app user, OnActivityCreated attaches the adapter and click handler, and the handler passes the
 * chosen speaker to ConnectAlertDialogFragment.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using Android.Webkit;

namespace fenlaRix.droid
{
	public class SessionDetailsSpeakerListFragment : ListFragment
	{
		int _num;
		AppUserView _appUserView;
		EventView _eventView;
		List <UserView> _listOfSpeaker;
		FragmentActivity _activity;

		SessionDetailsSpeakerItemAdapter _adapter;

		public SessionDetailsSpeakerListFragment ()
		{

		}
		public SessionDetailsSpeakerListFragment (int num, FragmentActivity activity, EventView eventView, List <UserView> list)
		{
			// Create new fragment and supply our num input as an argument...
			Bundle args = new Bundle ();
			_num = num;
			// Stored in Arguments so that OnCreate reads it back from there.
			args.PutInt ("_num", num);
			this.Arguments = args;

			_activity = activity;
			_eventView = eventView;
			_listOfSpeaker = list;
		}
		public override async void OnCreate (Bundle p0)
		{
			base.OnCreate (p0);
			// Falls back to 1 when the fragment has no arguments.
			_num = Arguments != null ? Arguments.GetInt ("_num") : 1;

			// Loaded asynchronously. OnCreate returns before this completes, and the click handler
			// uses whatever value the field holds at that moment.
			_appUserView = await LoadDataUtil.LoadOfflineAppUser (_activity, "SessionDetailsSpeakerListFragment");
		}
		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate (Resource.Layout.LayoutSessionDetailsSpeakerFragment, container, false);
		}
		public override void OnActivityCreated (Bundle p0)
		{			
			base.OnActivityCreated (p0);
			_adapter = new SessionDetailsSpeakerItemAdapter (Activity, _listOfSpeaker, _eventView);
			this.ListView.Clickable = true;

			this.ListAdapter = _adapter; 
			this.ListView.ItemClick += SpeakerItemClickHandler;
			ListView.SetDrawSelectorOnTop(true);
			this.ListView.Selector = Resources.GetDrawable (Resource.Drawable.SelectorTouch);
		}

		public void SpeakerItemClickHandler (object sender, AdapterView.ItemClickEventArgs e)
		{
			UserView userView = _adapter.GetSpeakerItem (e.Position);
			// The dialog opens only when the speaker has at least one entry besides "Cancel",
			// counting the chat entry.
			if (ConnectAlertDialogFragment.SocialMediaCountOf (userView) > 0) {
				var alert = new ConnectAlertDialogFragment (userView, _appUserView, _eventView, FontUtil.TypefaceTitle (_activity));

				alert.Show (_activity.SupportFragmentManager, ConnectAlertDialogFragment.CONNECT_DIALOG_TAG);
			}
		}
	}	
}
