// Stand-in for Android's Parcelable: marks values that may travel in a Bundle or an intent.
namespace Android.OS
{
    public partial interface IParcelable
    {
    }
}
