// Stand-in for Android's MenuItem: an options-menu or home item handed to OnOptionsItemSelected.
namespace Android.Views
{
    public partial interface IMenuItem
    {
        int ItemId { get; }
    }

    /// <summary>The item the device hands to the activity when the user picks a menu or home item.</summary>
    internal sealed partial class SimpleMenuItem : Java.Lang.Object, IMenuItem
    {
        public SimpleMenuItem(int itemId)
        {
            ItemId = itemId;
        }

        public int ItemId { get; }
    }
}
