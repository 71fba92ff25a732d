/*
 * Adapts ItemTouchHelper's callback to a delegate. It always refuses moves and forwards each
 * swipe, with its view holder and direction, to the OnItemRemoved method given at construction.
 */
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;

namespace fenlaRix.droid
{
	public class NewsListCallback : ItemTouchHelper.SimpleCallback
	{
		private readonly OnItemRemoved _itemRemovedMethod;

		private NewsListCallback(int dragDirs, int swipeDirs) : base(dragDirs, swipeDirs) {}

		public NewsListCallback (
			OnItemRemoved method,
			int dragDirs, 
			int swipeDirs) : this(dragDirs, swipeDirs)
		{
			_itemRemovedMethod = method;
		}

		public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target)
		{
			// we don't want anything regarding the drag function, so just return false
			return false;
		}

		public override void OnSwiped (RecyclerView.ViewHolder viewHolder, int direction)
		{
			// With a null delegate, a swipe does nothing here.
			_itemRemovedMethod?.Invoke(viewHolder, direction);
		}

		public delegate void OnItemRemoved(RecyclerView.ViewHolder viewHolder, int direction);
	}
}
