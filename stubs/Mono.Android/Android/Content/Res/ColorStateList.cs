// Stand-in for Android's ColorStateList: keeps the colours a view takes in each state (checked, disabled...).
namespace Android.Content.Res
{
    public partial class ColorStateList : Java.Lang.Object
    {
        internal readonly int[][] States;
        internal readonly int[] Colors;

        public ColorStateList(int[][] states, int[] colors)
        {
            States = states;
            Colors = colors;
        }
    }
}
