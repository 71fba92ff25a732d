using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Views.InputMethods;

namespace fenlaRix.droid {
    public static class ShapeUtil {
        /// <summary>
        /// One drawable instance is shared by all the views. The stroke width is converted with the
        /// first view's context, and no views means nothing is applied.
        /// </summary>
        public static void ApplyRectBorderBackground(int borderStrokeWidthDp, Color borderColor, Color fillColor, params View[] viewsToApplyBackground) {
            if (viewsToApplyBackground == null || viewsToApplyBackground.Length == 0) {
                return;
            }
            var gradientDrawable = new GradientDrawable();
            gradientDrawable.SetShape(ShapeType.Rectangle);
            // Eight zero radii, one x/y pair per corner, give square corners.
            gradientDrawable.SetCornerRadii(new float[8]);
            gradientDrawable.SetColor((int)fillColor);
            gradientDrawable.SetStroke(MeasureUtil.ConvertDpToPx(viewsToApplyBackground[0].Context, borderStrokeWidthDp), borderColor);
            foreach (var view in viewsToApplyBackground) {
                view.Background = gradientDrawable;
            }
        }
        public static Drawable GetCircle(Context context, int radiusDp, Color fillColor) {
            // Width and height are the diameter, e.g. radiusDp 5 gives 10dp converted to px.
            int DP2Px = MeasureUtil.ConvertDpToPx(context, 2 * radiusDp);
            GradientDrawable gd = new GradientDrawable();
            gd.SetSize(DP2Px, DP2Px);
            gd.SetShape(ShapeType.Oval);
            gd.SetColor((int)fillColor);
            return gd;
        }
    }
}
