/*
 * Shows a session's documents in a list fragment; DocumentsListItemAdapter supplies the rows and
 * handles item clicks. The constructor with arguments stores only the number in the fragment's
 * argument bundle. The event, documents and context live in fields, so a fragment recreated
 * through the empty constructor passes null data to the adapter.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.Entities;
using Object = Java.Lang.Object;

namespace fenlaRix.droid
{
	public class SessionDetailsDocumentListFragment : Android.Support.V4.App.ListFragment
	{
		private int _num;
		private EventView _eventView;
		private List<DocumentView> _listOfDocuments;
		private Context _context;

		public SessionDetailsDocumentListFragment()
		{
		}

		public SessionDetailsDocumentListFragment(Context context, int num, EventView eventView, List<DocumentView> list)
		{
			Bundle args = new Bundle();
			_num = num;
			args.PutInt("_num", num);
			Arguments = args;
			_eventView = eventView;
			_listOfDocuments = list;
			_context = context;
		}

		public override void OnCreate(Bundle p0)
		{
			base.OnCreate(p0);
			// Read back from Arguments so the number survives recreation; without arguments it
			// defaults to 1.
			_num = Arguments != null ? Arguments.GetInt("_num") : 1;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.SessionDetailsDocumentListLayout, container, false);
		}

		public override void OnActivityCreated(Bundle p0)
		{
			base.OnActivityCreated(p0);
			DocumentsListItemAdapter adapter = new DocumentsListItemAdapter(this.Activity, _listOfDocuments, _eventView);
			this.ListView.Clickable = true;

			ListAdapter = adapter;
			// Taps on list items go straight to the adapter's handler.
			this.ListView.ItemClick += adapter.DocumentItemClickHandler;

			ListView.SetDrawSelectorOnTop(true);
			ListView.Selector = Resources.GetDrawable(Resource.Drawable.RoundedRectangle);
		}
	}
}
