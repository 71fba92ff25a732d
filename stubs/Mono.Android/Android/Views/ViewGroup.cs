// Stand-in for Android's ViewGroup: a view holding child views in order, with the layout size each child asks for.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public abstract partial class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();

        protected ViewGroup(Context context) : base(context)
        {
        }

        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs)
        {
        }

        protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs)
        {
        }

        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int ChildCount => Children.Count;

        public View GetChildAt(int index) => index >= 0 && index < Children.Count ? Children[index] : null;

        public void AddView(View child) => AddView(child, -1);

        public void AddView(View child, LayoutParams layoutParams)
        {
            child.LayoutParameters = layoutParams;
            AddView(child, -1);
        }

        public virtual void AddView(View child, int index)
        {
            if (child.parent != null)
                throw new InvalidOperationException("The specified child already has a parent. You must call RemoveView() on the child's parent first.");
            child.parent = this;
            // Any negative index, or one past the child count, appends here; Android appends only
            // for -1 and throws for an index beyond the count.
            Children.Insert(index < 0 || index > Children.Count ? Children.Count : index, child);
        }

        public virtual void RemoveView(View view)
        {
            if (Children.Remove(view)) view.parent = null;
        }

        public void RemoveAllViews()
        {
            foreach (var child in Children) child.parent = null;
            Children.Clear();
        }

        internal override IEnumerable<View> Shown() => Children;

        public partial class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int FillParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }
    }
}
