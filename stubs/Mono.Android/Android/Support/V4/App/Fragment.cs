// Stand-in for the support library's fragments: Fragment, ListFragment and DialogFragment, attached by a FragmentManager.
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    public partial class Fragment : Java.Lang.Object
    {
        public Bundle Arguments { get; set; }

        public FragmentActivity Activity { get; private set; }

        public View View { get; private set; }

        /// <summary>
        /// Gives null before the fragment is attached, unlike Android, which throws
        /// IllegalStateException.
        /// </summary>
        public Android.Content.Res.Resources Resources => Activity?.Resources;

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        /// <summary>Attaches the fragment to the activity once: OnCreate, OnCreateView, OnActivityCreated; returns its view.</summary>
        internal View Attach(FragmentActivity activity, ViewGroup container)
        {
            if (Activity != null) return View;
            Activity = activity;
            OnCreate(null);
            View = OnCreateView(LayoutInflater.From(activity), container, null);
            OnActivityCreated(null);
            return View;
        }
    }

    public partial class ListFragment : Fragment
    {
        /// <summary>The list in the fragment's view (Android's @android:id/list: the first list view).</summary>
        public ListView ListView => View == null ? null : View.Walk(View).OfType<ListView>().FirstOrDefault();

        public IListAdapter ListAdapter
        {
            get => ListView?.Adapter;
            // Setting this before the view exists throws here, unlike Android, which keeps the
            // adapter until the list is made.
            set => ListView.Adapter = value;
        }
    }

    public partial class DialogFragment : Fragment
    {
        public virtual Android.App.Dialog OnCreateDialog(Bundle savedInstanceState) => new Android.App.Dialog(Activity);

        /// <summary>
        /// The tag is ignored and the manager is not told of the fragment, unlike Android, which
        /// adds it under that tag.
        /// </summary>
        public void Show(FragmentManager manager, string tag)
        {
            Attach(manager.Activity, null);
            OnCreateDialog(null).Show();
        }
    }

    public partial class FragmentManager : Java.Lang.Object
    {
        internal FragmentManager(FragmentActivity activity)
        {
            Activity = activity;
        }

        internal FragmentActivity Activity { get; }
    }

    /// <summary>Gives the view pager one fragment per page; the fragment's view becomes the page.</summary>
    public abstract partial class FragmentPagerAdapter : V4.View.PagerAdapter
    {
        readonly FragmentManager _manager;

        protected FragmentPagerAdapter(FragmentManager fm)
        {
            _manager = fm;
        }

        public abstract Fragment GetItem(int position);

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var fragment = GetItem(position);
            var view = fragment.Attach(_manager.Activity, container);
            if (view != null && view.parent == null) container.AddView(view);
            return fragment;
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object) => (@object as Fragment)?.View == view;
    }

    public partial class FragmentActivity : Android.App.Activity
    {
        FragmentManager _fragmentManager;

        public FragmentManager SupportFragmentManager => _fragmentManager ?? (_fragmentManager = new FragmentManager(this));
    }
}
