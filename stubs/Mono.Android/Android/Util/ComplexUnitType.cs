// Stand-in for Android's TypedValue units: the unit a dimension such as a text size is given in.
namespace Android.Util
{
    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5
    }
}
