/*
 * Wraps an existing Java com/elnonix/push/TagEditor object by JNI handle and reports its own type
 * as ThresholdType.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Push {
	[global::Android.Runtime.Register ("com/elnonix/push/TagEditor", DoNotGenerateAcw=true)]
	internal class TagEditorInvoker : TagEditor {
		protected override global::System.Type ThresholdType {
			get { return typeof (TagEditorInvoker); }
		}
		public TagEditorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {
		}
	}
}
