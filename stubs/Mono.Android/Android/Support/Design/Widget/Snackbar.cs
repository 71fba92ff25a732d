// Stand-in for the design library's Snackbar: a message with an optional action shown at the bottom of a coordinator layout until it times out, its action is clicked or another one shows.
using System;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.Support.Design.Widget
{
    public sealed partial class Snackbar : Java.Lang.Object
    {
        public const int LengthShort = -1;
        public const int LengthLong = 0;

        static Snackbar shown;
        readonly ViewGroup _parent;
        readonly int _duration;
        readonly Button _action;
        Callback _callback;
        bool _showing;

        Snackbar(ViewGroup parent, string text, int duration)
        {
            _parent = parent;
            _duration = duration;
            var layout = new LinearLayout(parent.Context);
            layout.AddView(new TextView(parent.Context) { Text = text });
            layout.AddView(_action = new Button(parent.Context) { Visibility = ViewStates.Gone });
            View = layout;
        }

        public Views.View View { get; }

        /// <summary>Shown in the nearest coordinator layout around the view, else in the view's top parent.</summary>
        public static Snackbar Make(Views.View view, string text, int duration)
        {
            ViewGroup parent = null;
            for (var v = view; v != null; v = v.parent)
            {
                if (v is ViewGroup group) parent = group;
                if (v is CoordinatorLayout) break;
            }
            return new Snackbar(parent ?? throw new ArgumentException("No suitable parent found from the given view."), text, duration);
        }

        public Snackbar SetAction(string text, Action<Views.View> clickHandler)
        {
            _action.Text = text;
            _action.Visibility = string.IsNullOrEmpty(text) || clickHandler == null ? ViewStates.Gone : ViewStates.Visible;
            _action.Click += (s, e) =>
            {
                clickHandler?.Invoke(_action);
                Dismiss(Callback.DismissEventAction);
            };
            return this;
        }

        public Snackbar SetCallback(Callback callback)
        {
            _callback = callback;
            return this;
        }

        /// <summary>Shows it (a snackbar still up is dismissed as consecutive) and dismisses it after its time (1.5 s short, 2.75 s long).</summary>
        public void Show()
        {
            shown?.Dismiss(Callback.DismissEventConsecutive);
            shown = this;
            _showing = true;
            _parent.AddView(View);
            _callback?.OnShown(this);
            new Handler(Looper.MainLooper).PostDelayed(() => Dismiss(Callback.DismissEventTimeout), _duration == LengthShort ? 1500 : 2750);
        }

        /// <summary>The activity's window goes away: a snackbar shown in it is dismissed as Android does when its view is detached.</summary>
        internal static void Detached(Content.Context activity)
        {
            if (shown?._parent.Context == activity) shown.Dismiss(Callback.DismissEventManual);
        }

        void Dismiss(int dismissEvent)
        {
            if (!_showing) return;
            _showing = false;
            if (shown == this) shown = null;
            _parent.RemoveView(View);
            _callback?.OnDismissed(this, dismissEvent);
        }

        public partial class Callback : Java.Lang.Object
        {
            public const int DismissEventAction = 1;
            public const int DismissEventTimeout = 2;
            public const int DismissEventManual = 3;
            public const int DismissEventConsecutive = 4;

            public virtual void OnDismissed(Snackbar transientBottomBar, int e)
            {
            }

            public virtual void OnShown(Snackbar sb)
            {
            }
        }
    }
}
