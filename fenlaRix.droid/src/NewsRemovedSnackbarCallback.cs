/*
 * Carries a news item alongside a snackbar. After the base dismissal handling, it passes the
 * snackbar, its dismiss event code and that item to the delegate given at construction, and a null
 * delegate is skipped.
 */
using Android.Support.Design.Widget;
using fenlarix.shared.Entities;

namespace fenlaRix.droid
{
	public class NewsRemovedSnackbarCallback : Snackbar.Callback
	{
		private readonly OnSnackbarDismissed _onSnackbarDismissedMethod;
		private readonly NewsView _newsView;

		public NewsRemovedSnackbarCallback (
			OnSnackbarDismissed onSnackbarDismissedMethod,
			NewsView newsView)
		{
			_onSnackbarDismissedMethod = onSnackbarDismissedMethod;
			_newsView = newsView;
		}

		public override void OnDismissed (Snackbar snackbar, int evt)
		{
			base.OnDismissed (snackbar, evt);
			_onSnackbarDismissedMethod?.Invoke(snackbar, evt, _newsView);
		}

		public delegate void OnSnackbarDismissed(Snackbar snackbar, int evt, NewsView newsView);
	}
}
