// Stand-in for Android's view enumerations (visibility, gravity, layer type, soft input mode, measure spec mode), with Android's values.
using System;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    [Flags]
    public enum GravityFlags
    {
        CenterHorizontal = 1,
        CenterVertical = 16,
        Center = 17,
        Top = 48,
        Start = 8388611,
        End = 8388613
    }

    public enum LayerType
    {
        None = 0,
        Software = 1,
        Hardware = 2
    }

    [Flags]
    public enum SoftInput
    {
        StateHidden = 2,
        AdjustResize = 16,
        AdjustPan = 32
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1073741824,
        AtMost = -2147483648
    }
}
