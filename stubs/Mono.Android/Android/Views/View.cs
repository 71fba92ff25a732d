// Stand-in for Android's View: keeps its state (id, visibility, focus, size...), raises its events and writes itself as a text line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public partial class View : Java.Lang.Object
    {
        public const int NoId = -1;

        internal ViewGroup parent;
        View focused;
        IOnClickListener onClick;
        ClickHandlers clickHandlers;
        internal IOnFocusChangeListener focusListener;
        ViewPropertyAnimator animator;

        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
            ApplyAttributes(attrs as XmlAttributeSet);
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs)
        {
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Context Context { get; }

        public int Id { get; set; } = NoId;

        /// <summary>The resource name of <see cref="Id"/> (null when the view has none).</summary>
        public string IdName => ResourceNames.IdName(Id);

        public Java.Lang.Object Tag { get; set; }

        public virtual ViewStates Visibility { get; set; }

        public virtual bool Enabled { get; set; } = true;

        public bool Clickable { get; set; }

        public bool Focusable { get; set; }

        public bool FocusableInTouchMode { get; set; }

        public virtual bool Selected { get; set; }

        public float Alpha { get; set; } = 1;

        public Drawable Background { get; set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        internal LayerType LayerType { get; private set; }

        public int PaddingLeft { get; private set; }

        public int PaddingTop { get; private set; }

        public int PaddingRight { get; private set; }

        public int PaddingBottom { get; private set; }

        public int PaddingStart => PaddingLeft;

        public int PaddingEnd => PaddingRight;

        public int MeasuredWidth { get; private set; }

        public int MeasuredHeight { get; private set; }

        /// <summary>No layout pass runs here, so the size is the last measured one.</summary>
        public int Width => MeasuredWidth;

        public int Height => MeasuredHeight;

        /// <summary>A token for the window the view is shown in.</summary>
        public IBinder WindowToken => WindowBinder.Instance;

        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        public void SetBackgroundResource(int resid) => Background = resid == 0 ? null : Resources.Current.GetDrawable(resid);

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public void SetLayerType(LayerType layerType, Paint paint) => LayerType = layerType;

        public ViewPropertyAnimator Animate() => animator ?? (animator = new ViewPropertyAnimator(this));

        public void RequestLayout()
        {
        }

        public void Invalidate()
        {
        }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(GetDefaultSize(0, widthMeasureSpec), GetDefaultSize(0, heightMeasureSpec));
        }

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }

        static int GetDefaultSize(int size, int measureSpec) => MeasureSpec.GetMode(measureSpec) == MeasureSpecMode.Unspecified ? size : MeasureSpec.GetSize(measureSpec);

        public View FindViewById(int id) => id == NoId ? null : Descendants().FirstOrDefault(v => v.Id == id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        IEnumerable<View> Descendants() => new[] { this }.Concat((this as ViewGroup)?.Children.SelectMany(c => c.Descendants()) ?? Enumerable.Empty<View>());

        // ---- clicks ----

        public event EventHandler Click
        {
            add
            {
                if (clickHandlers == null || onClick != clickHandlers)
                    SetOnClickListener(clickHandlers = new ClickHandlers());
                clickHandlers.Handler += value;
            }
            remove
            {
                if (clickHandlers != null)
                    clickHandlers.Handler -= value;
            }
        }

        public event EventHandler<LongClickEventArgs> LongClick;

        /// <summary>Replaces the click listener (and so the handlers added through <see cref="Click"/>), as Android does.</summary>
        public void SetOnClickListener(IOnClickListener l)
        {
            onClick = l;
            Clickable |= l != null;
        }

        /// <summary>Runs the click listener; true when there was one.</summary>
        public virtual bool PerformClick()
        {
            if (onClick == null) return false;
            onClick.OnClick(this);
            return true;
        }

        /// <summary>A tap by the user: the nearest enabled view that takes clicks gets it, a list row becomes an item click.</summary>
        internal bool Tap()
        {
            for (View v = this; v != null; v = v.parent)
            {
                if (v.onClick != null || v.Clickable)
                {
                    if (!v.Enabled) return false;
                    v.PerformClick();
                    return true;
                }
                if (v.parent is Widget.AdapterView list && list.PositionOf(v) >= 0)
                    return list.ClickRow(list.PositionOf(v));
            }
            return false;
        }

        // ---- focus ----

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        View Root
        {
            get
            {
                var v = this;
                while (v.parent != null) v = v.parent;
                return v;
            }
        }

        public bool IsFocused => Root.focused == this;

        /// <summary>The focused view in this view's subtree, or null.</summary>
        public View FindFocus()
        {
            for (var v = Root.focused; v != null; v = v.parent)
                if (v == this) return Root.focused;
            return null;
        }

        public bool RequestFocus()
        {
            if (!Shows) return false;
            var root = Root;
            var old = root.focused;
            if (old == this) return true;
            root.focused = this;
            old?.RaiseFocusChange(false);
            RaiseFocusChange(true);
            return true;
        }

        public void ClearFocus()
        {
            var root = Root;
            if (root.focused != this) return;
            root.focused = null;
            RaiseFocusChange(false);
        }

        void RaiseFocusChange(bool hasFocus)
        {
            FocusChange?.Invoke(this, new FocusChangeEventArgs(hasFocus));
            focusListener?.OnFocusChange(this, hasFocus);
        }

        // ---- inflation ----

        /// <summary>The android: attribute of the layout element the view is built from, or null.</summary>
        internal static string Attr(IAttributeSet attrs, string name) => (attrs as XmlAttributeSet)?[name];

        /// <summary>Applies the layout attributes every view understands.</summary>
        internal void ApplyAttributes(XmlAttributeSet a)
        {
            if (a == null) return;
            if (a["id"] is string id) Id = ResourceNames.Reference(id);
            Visibility = a["visibility"] == "gone" ? ViewStates.Gone : a["visibility"] == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            if (a["background"] is string background) Background = Resources.Current.LoadDrawable(background);
            if (a["enabled"] == "false") Enabled = false;
            if (a["clickable"] is string clickable) Clickable = clickable == "true";
            if (a["focusable"] is string focusable) Focusable = focusable == "true";
            LayoutParameters = new ViewGroup.LayoutParams(Resources.Current.Dimension(a["layout_width"]), Resources.Current.Dimension(a["layout_height"]));
        }

        // ---- the text screen ----

        /// <summary>Whether the user can see the view itself (its parents aside).</summary>
        internal bool Shows => Visibility == ViewStates.Visible && Alpha > 0;

        /// <summary>The children as the screen shows them (list rows through the adapter, the current pager page).</summary>
        internal virtual IEnumerable<View> Shown() => Enumerable.Empty<View>();

        /// <summary>What follows type and id on the view's screen line (text, state, image size...).</summary>
        internal virtual string Describe() => null;

        /// <summary>Whether the view shows the given text (matched exactly or ignoring case).</summary>
        internal virtual bool ShowsText(string text, StringComparison comparison) => false;

        /// <summary>Writes the visible subtree as text lines, one per view, children indented.</summary>
        internal virtual void Render(StringBuilder sb, string indent) => Render(sb, indent, "");

        internal void Render(StringBuilder sb, string indent, string label)
        {
            sb.Append(indent).Append(label).Append(GetType().Name);
            if (IdName != null) sb.Append(" #").Append(IdName);
            var details = Describe();
            if (!string.IsNullOrEmpty(details)) sb.Append(' ').Append(details);
            if (!Enabled) sb.Append(" (disabled)");
            sb.AppendLine();
            RenderChildren(sb, indent + "  ");
        }

        internal virtual void RenderChildren(StringBuilder sb, string indent)
        {
            foreach (var child in Shown())
                if (child.Shows) child.Render(sb, indent);
        }

        /// <summary>The visible views of the subtree, depth first, as the screen shows them.</summary>
        internal static IEnumerable<View> Walk(View root)
        {
            if (root == null || !root.Shows) yield break;
            yield return root;
            foreach (var child in root.Shown().ToList())
                foreach (var v in Walk(child))
                    yield return v;
        }

        /// <summary>Finds a visible view by id name or visible text (exact first, then ignoring case).</summary>
        internal static View Find(View root, string key)
        {
            return Walk(root).FirstOrDefault(v => v.IdName == key || v.ShowsText(key, StringComparison.Ordinal))
                ?? Walk(root).FirstOrDefault(v => string.Equals(v.IdName, key, StringComparison.OrdinalIgnoreCase) || v.ShowsText(key, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The user taps the view found by id name or text (a link in a text taps that link); false when nothing took it.</summary>
        internal static bool Tap(View root, string key)
        {
            var view = Find(root, key);
            if (view is Widget.TextView text && text.ClickLink(key)) return true;
            return view != null && view.Tap();
        }

        /// <summary>The user types into the view (focus, then the text); false when the view takes no text.</summary>
        internal virtual bool Type(string text) => false;

        sealed partial class ClickHandlers : Java.Lang.Object, IOnClickListener
        {
            public EventHandler Handler;

            public void OnClick(View v) => Handler?.Invoke(v, EventArgs.Empty);
        }

        sealed partial class WindowBinder : Java.Lang.Object, IBinder
        {
            public static readonly WindowBinder Instance = new WindowBinder();
        }

        public partial interface IOnClickListener
        {
            void OnClick(View v);
        }

        public partial interface IOnFocusChangeListener
        {
            void OnFocusChange(View v, bool hasFocus);
        }

        public partial class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus)
            {
                HasFocus = hasFocus;
            }

            public bool HasFocus { get; }
        }

        public partial class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public static partial class MeasureSpec
        {
            const int ModeMask = 3 << 30;

            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & ~ModeMask) | ((int)mode & ModeMask);

            public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & ModeMask);

            public static int GetSize(int measureSpec) => measureSpec & ~ModeMask;
        }
    }
}
