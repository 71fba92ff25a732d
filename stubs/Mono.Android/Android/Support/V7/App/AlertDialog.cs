// Stand-in for the support library's AlertDialog (+Builder): the platform alert dialog under the AppCompat name.
using System;
using Android.Content;

namespace Android.Support.V7.App
{
    public partial class AlertDialog : Android.App.AlertDialog
    {
        AlertDialog(Context context) : base(context)
        {
        }

        public new partial class Builder : Java.Lang.Object
        {
            readonly AlertDialog _dialog;

            public Builder(Context context) : this(context, 0)
            {
            }

            /// <summary>
            /// The theme is ignored, and Create and Show hand back this one dialog each call, where
            /// Android builds a new one.
            /// </summary>
            public Builder(Context context, int themeResId)
            {
                _dialog = new AlertDialog(context);
            }

            public Builder SetTitle(string title) { _dialog.SetTitle(title); return this; }
            public Builder SetMessage(string message) { _dialog.SetMessage(message); return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { _dialog.SetButton(-1, text, handler); return this; }
            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { _dialog.SetItems(items, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { _dialog.SetButton(-2, text, handler); return this; }
            public AlertDialog Create() => _dialog;

            public AlertDialog Show()
            {
                _dialog.Show();
                return _dialog;
            }
        }
    }
}
