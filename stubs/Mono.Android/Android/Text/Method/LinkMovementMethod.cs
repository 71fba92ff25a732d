// Stand-in for Android's text methods: LinkMovementMethod makes the clickable spans of a TextView take taps.
namespace Android.Text.Method
{
    public partial interface IMovementMethod
    {
    }

    public partial interface ITransformationMethod
    {
    }

    public partial class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
    }
}
