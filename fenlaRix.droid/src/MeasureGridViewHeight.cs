/*
 * Computes a height for a GridView from its adapter's items, so the grid can show every row at
 * once, for example inside a scrolling parent. Each item is created and measured against the
 * grid's current width, and each row takes the height of its tallest item. The sum of the rows,
 * plus spacing, padding and a fixed extra, is written into the grid's LayoutParameters and also
 * returned.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Content.Res;
using fenlarix.shared;
using Java.Lang;
using Android.App;
using System.Security.Cryptography;
using System.Dynamic;
using Android.Util;

namespace fenlaRix.droid
{
    public static class MeasureGridViewHeight
    {
        /// <summary>
        /// This function is used to measure the height of the GridView.
        /// </summary>
        public static int GetListViewHeightBasedOnChildren(GridView gridview)
        {
            IListAdapter listAdapter = gridview.Adapter;
            // Without an adapter nothing is measured, and the layout parameters are left
            // untouched.
            if (listAdapter == null)
            {
                return 0;
            }

            int totalHeight = 0;
            int countVertical = 0;
            // Items fill rows of NumColumns (AutoFit, -1, before layout counts as one column); a
            // row is as tall as its tallest item.
            int columns = System.Math.Max(gridview.NumColumns, 1);
            // Ceiling division: 5 items in 2 columns give (5 + 1) / 2 = 3 rows.
            int rows = (listAdapter.Count + columns - 1) / columns;
            int rowHeight = 0;
            // AtMost caps each item at the grid's current width, and before the first layout that
            // width is 0.
            int desiredWidth = View.MeasureSpec.MakeMeasureSpec(gridview.Width, MeasureSpecMode.AtMost);
            View listItem = null;
            for (int i = 0; i < listAdapter.Count; i++)
            {

                try
                {

                    // A null convertView makes the adapter create a fresh view for each position,
                    // so no view is reused while measuring.
                    listItem = listAdapter.GetView(i, null, gridview);
                }
                catch (System.Exception exception)
                {
                }
                listItem.Measure(desiredWidth, View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                rowHeight = System.Math.Max(rowHeight, listItem.MeasuredHeight);
                // A row closes after every columns-th item or at the last item, so a partly filled
                // final row still adds its height.
                if ((i + 1) % columns == 0 || i == listAdapter.Count - 1)
                {
                    totalHeight += rowHeight;
                    rowHeight = 0;
                }
                Console.WriteLine("Item height = {0}", listItem.MeasuredHeight);
                countVertical++;
                Console.WriteLine("Count = {0} ", countVertical);

            }
            ViewGroup.LayoutParams par = gridview.LayoutParameters;
            // Example: 3 items of height 100 in 2 columns, vertical spacing 8 and top and bottom
            // padding 2 give 200 + (8 + 10) + 4 = 222.
            par.Height = totalHeight + (gridview.VerticalSpacing * (rows - 1) + 10) + gridview.PaddingTop + gridview.PaddingBottom;
            Console.WriteLine("Vertical Height = {0}", gridview.VerticalSpacing * (rows - 1));
            Console.WriteLine("Padding Height = {0}", gridview.PaddingTop + gridview.PaddingBottom);
            Console.WriteLine("Grid Height without divider = {0}", totalHeight);
            Console.WriteLine("Total height = {0}", par.Height);
            return par.Height;
        }
    }
}
