// Stand-in for the support library's ItemTouchHelper: lets the user swipe recycler view rows away in the directions its callback allows.
namespace Android.Support.V7.Widget.Helper
{
    public partial class ItemTouchHelper : Java.Lang.Object
    {
        public const int Left = 4;
        public const int Right = 8;

        public ItemTouchHelper(Callback callback)
        {
            TouchCallback = callback;
        }

        internal Callback TouchCallback { get; }

        public void AttachToRecyclerView(RecyclerView recyclerView) => recyclerView.TouchHelper = this;

        public abstract partial class Callback : Java.Lang.Object
        {
            internal virtual int SwipeDirs => 0;

            public abstract bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target);

            public abstract void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction);
        }

        public abstract partial class SimpleCallback : Callback
        {
            readonly int _swipeDirs;

            /// <summary>
            /// dragDirs is dropped here, unlike Android, which keeps it for drag-to-move through
            /// OnMove.
            /// </summary>
            protected SimpleCallback(int dragDirs, int swipeDirs)
            {
                _swipeDirs = swipeDirs;
            }

            internal override int SwipeDirs => _swipeDirs;
        }
    }
}
