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
            if (listAdapter == null)
            {
                return 0;
            }

            int totalHeight = 0;
            int countVertical = 0;
            // AtMost with the current width lets items wrap to the grid's width. Before layout,
            // Width is 0.
            int desiredWidth = View.MeasureSpec.MakeMeasureSpec(gridview.Width, MeasureSpecMode.AtMost);
            View listItem = null;
            for (int i = 0; i < listAdapter.Count; i++)
            {

                try
                {

                    listItem = listAdapter.GetView(i, null, gridview);
                }
                catch (System.Exception exception)
                {
                }
                listItem.Measure(desiredWidth, View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                totalHeight += listItem.MeasuredHeight;
                Console.WriteLine("Item height = {0}", listItem.MeasuredHeight);
                countVertical++;
                Console.WriteLine("Count = {0} ", countVertical);

            }
            ViewGroup.LayoutParams par = gridview.LayoutParameters;
            // Example: 3 items of height 100, vertical spacing 8, horizontal spacing 4 and left
            // padding 2 give 300 + (16 + 10) + 8 + 4 = 338. Items are summed as if they sit in one
            // column.
            par.Height = totalHeight + (gridview.VerticalSpacing * (listAdapter.Count - 1) + 10) + gridview.HorizontalSpacing * (listAdapter.Count - 1) + gridview.PaddingLeft * (listAdapter.Count - 1);
            Console.WriteLine("Vertical Height = {0}", gridview.VerticalSpacing * (listAdapter.Count - 1));
            Console.WriteLine("Horizontal Height = {0}", gridview.HorizontalSpacing * (listAdapter.Count - 1));
            Console.WriteLine("Padding Height = {0}", gridview.PaddingLeft * (listAdapter.Count - 1));
            Console.WriteLine("Grid Height without divider = {0}", totalHeight);
            Console.WriteLine("Total height = {0}", par.Height);
            return par.Height;
        }
    }
}
