// Stand-in for Android's Dialog, AlertDialog (+Builder) and ProgressDialog: shown on the device's text screen, buttons picked by text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Content;
using Android.Views;

namespace Android.App
{
    public partial class Dialog : Java.Lang.Object, IDialogInterface
    {
        Window _window;

        public Dialog(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        internal bool IsShowing { get; private set; }

        public bool Cancelable { get; private set; } = true;

        public string Title { get; set; }

        public Window Window => _window ?? (_window = new Window(Context));

        public event EventHandler CancelEvent;

        public event EventHandler DismissEvent;

        public void SetTitle(string title) => Title = title;

        public void SetCancelable(bool flag) => Cancelable = flag;

        public virtual void Show()
        {
            if (IsShowing) return;
            IsShowing = true;
            Device.Dialogs.Add(this);
        }

        public virtual void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            Device.Dialogs.Remove(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public void Cancel()
        {
            if (IsShowing) CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        /// <summary>The dialog's views, searched by the device's click, row and type commands.</summary>
        internal virtual IEnumerable<View> Views() => Enumerable.Empty<View>();

        /// <summary>Picks a button by its text; false when the dialog has none.</summary>
        internal virtual bool PickButton(string text) => false;

        internal virtual void Render(StringBuilder sb)
        {
            sb.Append("[dialog] ").AppendLine(Title);
            foreach (var view in Views()) if (view.Shows) view.Render(sb, "  ");
        }
    }

    public partial class AlertDialog : Dialog
    {
        public const int ThemeHoloLight = 3;

        /// <summary>Buttons by Android's "which" value: positive -1, negative -2, neutral -3.</summary>
        readonly SortedDictionary<int, (string Text, EventHandler<DialogClickEventArgs> Handler)> _buttons = new SortedDictionary<int, (string, EventHandler<DialogClickEventArgs>)>();
        View _customTitle;
        View _view;
        string[] _items;
        EventHandler<DialogClickEventArgs> _itemHandler;

        protected internal AlertDialog(Context context) : base(context)
        {
        }

        internal string Message { get; private set; }

        public void SetMessage(string message) => Message = message;

        public void SetCustomTitle(View customTitleView) => _customTitle = customTitleView;

        public void SetView(View view) => _view = view;

        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(-1, text, handler);

        internal void SetButton(int which, string text, EventHandler<DialogClickEventArgs> handler) => _buttons[which] = (text, handler);

        internal void SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
        {
            _items = items;
            _itemHandler = handler;
        }

        internal override IEnumerable<View> Views() => new[] { _customTitle, _view }.Where(v => v != null);

        /// <summary>Picks a list item or button by its text: its handler gets the item index or the button's "which", then the dialog closes.</summary>
        internal override bool PickButton(string text)
        {
            int item = _items == null ? -1 : Array.FindIndex(_items, i => string.Equals(i, text, StringComparison.OrdinalIgnoreCase));
            if (item >= 0)
            {
                _itemHandler?.Invoke(this, new DialogClickEventArgs(item));
                Dismiss();
                return true;
            }
            foreach (var b in _buttons.Reverse())
            {
                if (!string.Equals(b.Value.Text, text, StringComparison.OrdinalIgnoreCase)) continue;
                b.Value.Handler?.Invoke(this, new DialogClickEventArgs(b.Key));
                Dismiss();
                return true;
            }
            return false;
        }

        internal override void Render(StringBuilder sb)
        {
            base.Render(sb);
            if (!string.IsNullOrEmpty(Message)) sb.Append("  ").AppendLine(Message);
            foreach (var item in _items ?? new string[0]) sb.Append("  - ").AppendLine(item);
            if (_buttons.Count > 0) sb.Append("  ").AppendLine(string.Join(" ", _buttons.Reverse().Select(b => "[" + b.Value.Text + "]")));
        }

        public partial class Builder : Java.Lang.Object
        {
            readonly AlertDialog _dialog;

            public Builder(Context context, int themeResId)
            {
                // The theme argument is ignored in this stub, whereas Android builds the dialog
                // with the given theme.
                _dialog = new AlertDialog(context);
            }

            public Builder SetTitle(string title) { _dialog.Title = title; return this; }
            public Builder SetMessage(string message) { _dialog.Message = message; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { _dialog.SetButton(-1, text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { _dialog.SetButton(-2, text, handler); return this; }
            /// <summary>
            /// Every call returns the one dialog this builder fills, so later setter calls still
            /// change a dialog already created; Android builds a new dialog on each call to Create.
            /// </summary>
            public AlertDialog Create() => _dialog;

            public AlertDialog Show()
            {
                _dialog.Show();
                return _dialog;
            }
        }
    }

    public partial class ProgressDialog : AlertDialog
    {
        /// <summary>
        /// The theme argument is ignored in this stub, whereas Android applies it to the progress
        /// dialog.
        /// </summary>
        public ProgressDialog(Context context, int theme) : base(context)
        {
        }

        public bool Indeterminate { get; set; }

        internal override void Render(StringBuilder sb)
        {
            sb.Append("[progress] ").AppendLine(Message);
        }
    }
}
