/*
 * Supplies one fragment per tab on the session-details pager. Each fragment is chosen by comparing
 * the tab's title with the event's module titles, and it is created on first request and then
 * cached by position. GetTitle returns the same titles for the tab strip.
 */
using Android.OS;
using Android.Support.V4.App;
using fenlarix.shared.Entities;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared;
using Newtonsoft.Json;
using fenlarix.shared.DataAccessLayer;
using Android.Webkit;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Util;
using fenlarix.shared.ServiceLayer;
using Android.Views.InputMethods;

namespace fenlaRix.droid
{
	public class SessionDetailsPagerAdapter : FragmentPagerAdapter, TitleProvider
	{
		FragmentActivity _fragmentActivity;
		EventView _eventView;
		SessionView _sessionView;
		EvaluateView _evaluateView;

		string[] _tabList;
		/// <summary>
		/// Cache parallel to _tabList, so later GetItem calls for a position return the same
		/// instance.
		/// </summary>
		Fragment[] _fragments;

		public SessionDetailsPagerAdapter (FragmentActivity fragmentActivity, string [] tabList, EventView eventView, SessionView sessionView, EvaluateView evaluateView) : base (fragmentActivity.SupportFragmentManager)
		{
			_fragmentActivity = fragmentActivity;
			_tabList = tabList;

			_eventView = eventView;
			_sessionView = sessionView;
			_evaluateView = evaluateView;

			_fragments = new Fragment [tabList.Length];
		}
		public override Fragment GetItem (int position)
		{
			if (_fragments [position] != null)
				return _fragments [position];

			string item = _tabList [position];

			// Checks run in order and the first equal title wins. A title matching none of them
			// leaves the slot null, and null is returned.
			if (item == StringConfig.session_details_title_firstpage)
				_fragments [position] = new SessionDetailsDescriptionFragment (_fragmentActivity, _eventView, _sessionView);
			else if (item == _eventView.Module_Speaker_Title)
				_fragments [position] = new SessionDetailsSpeakerListFragment (position, _fragmentActivity, _eventView, _sessionView.Speakers);
			else if (item == _eventView.Module_Documents_Title)
				_fragments [position] = new SessionDetailsDocumentListFragment (_fragmentActivity, position, _eventView, _sessionView.Documents);
			else if (item == _eventView.Module_Evaluation_Title)
				_fragments [position] = new SessionDetailsEvaluationFragment (_fragmentActivity, _eventView, _evaluateView);
			else if (item == _eventView.Module_Live_Title)
				_fragments [position] = new SessionDetailsLiveFragment (_fragmentActivity, _eventView, _sessionView.Video_URL);
			else if (item == _eventView.Module_QandA_Title) {
				// The Q&A page URL combines the conference backend URL, the event id and the
				// current app user's id as client id, with a mobile flag and the Q&A route
				// fragment.
				string qandaURL = AppThemeProperties.CurrentConference.BackendURL +
				                  "/frontend/" + _eventView.id + "/InteractiveV2?clientid=" +
				                  GenericService.CurrentAppUser.id + "&mobile=true#/qandaGroup";

				_fragments [position] = new SessionDetailsQandAFragment (_fragmentActivity, _eventView, qandaURL);
			}
			return _fragments [position];

		}
		public override int Count {
			get { return _tabList.Length; }
		}
		public string GetTitle (int position)
		{
			// The modulo wraps any position into range. Example: with 4 tabs, position 5 gives
			// _tabList[1].
			return _tabList [position % Count];
		}

	}
}
