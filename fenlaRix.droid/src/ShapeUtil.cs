/*
 * Builds GradientDrawable shapes for Android views: bordered rectangles set straight onto views as
 * backgrounds, and filled circles returned to the caller. Sizes given in dp are turned into pixels
 * through MeasureUtil.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Views.InputMethods;

namespace fenlaRix.droid {
    public static class ShapeUtil {
        public static void ApplyRectBorderBackground(int borderStrokeWidthDp, Color borderColor, Color fillColor, params View[] viewsToApplyBackground) {
            if (viewsToApplyBackground == null || viewsToApplyBackground.Length == 0) {
                return;
            }
            // Each view gets its own drawable, as a drawable keeps the bounds of one view.
            foreach (var view in viewsToApplyBackground) {
                var gradientDrawable = new GradientDrawable();
                gradientDrawable.SetShape(ShapeType.Rectangle);
                // Eight zero radii, an x and y pair for each of the four corners, keep every
                // corner square.
                gradientDrawable.SetCornerRadii(new float[8]);
                gradientDrawable.SetColor((int)fillColor);
                // The stroke width is converted with each view's own context.
                gradientDrawable.SetStroke(MeasureUtil.ConvertDpToPx(view.Context, borderStrokeWidthDp), borderColor);
                view.Background = gradientDrawable;
            }
        }
        public static Drawable GetCircle(Context context, int radiusDp, Color fillColor) {
            // The bounds hold the diameter, so a radius of 5 dp gives a 10 dp side in pixels.
            int DP2Px = MeasureUtil.ConvertDpToPx(context, 2 * radiusDp);
            GradientDrawable gd = new GradientDrawable();
            // Equal width and height make the oval a circle.
            gd.SetSize(DP2Px, DP2Px);
            gd.SetShape(ShapeType.Oval);
            gd.SetColor((int)fillColor);
            return gd;
        }
    }
}
