// Stand-in for Android's DialogInterface: what a dialog button handler gets (the dialog and which button).
using System;

namespace Android.Content
{
    public partial interface IDialogInterface
    {
        void Dismiss();
    }

    public partial class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }
}
