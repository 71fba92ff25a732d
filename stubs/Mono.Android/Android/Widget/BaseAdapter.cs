// Stand-in for Android's list adapters (IListAdapter, BaseAdapter, BaseAdapter<T>): what a list asks for its rows.
using Android.Views;

namespace Android.Widget
{
    public partial interface IListAdapter
    {
        int Count { get; }

        Java.Lang.Object GetItem(int position);

        long GetItemId(int position);

        View GetView(int position, View convertView, ViewGroup parent);

        int GetItemViewType(int position);

        bool IsEnabled(int position);
    }

    public abstract partial class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual int ViewTypeCount => 1;

        public virtual int GetItemViewType(int position) => 0;

        public virtual bool AreAllItemsEnabled() => true;

        public virtual bool IsEnabled(int position) => true;

        /// <summary>How often the data changed: lists showing the adapter ask it for their rows again.</summary>
        internal int Changes { get; private set; }

        public void NotifyDataSetChanged() => Changes++;
    }

    public abstract partial class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        /// <summary>The item, when it is a Java object itself.</summary>
        public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object;
    }
}
