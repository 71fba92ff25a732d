/*
 * Measures a LinearLayout so that its content area keeps a set aspect ratio. The setters store a
 * ratio and a mode, then call Invalidate. OnMeasure first lets the base layout measure normally.
 * If both ratio parts are positive, it removes the padding from one measured side, chosen by the
 * mode. It computes the other side from the ratio, adds the padding back and measures again with
 * exact sizes. A zero in either ratio part turns the behaviour off.
 */
using System;

using Android.Content;
using Android.App;
using Android.Content.PM;
using Android.Net;
using Android.Widget;
using Android.Views;
using Android.Util;

namespace fenlaRix.droid
{
    public class FixedRatioLinearLayout : LinearLayout
    {
        private AspectRatio _aspectRatio;
        public enum AspectRatioMode { Width, Height, Smallest, Largest };
        private AspectRatioMode _aspectRatioMode;

        /// <summary>
        /// This constructor skips Initialize, but the field defaults already give the same state:
        /// ratio 0,0 and Width, the first enum value.
        /// </summary>
        public FixedRatioLinearLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
           : base(javaReference, transfer)
        {
        }
        public FixedRatioLinearLayout(Context context) : base(context)
        {
            Initialize();
        }

        public FixedRatioLinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public FixedRatioLinearLayout(Context context, IAttributeSet attrs, Int32 defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize();
        }

        public FixedRatioLinearLayout(Context context, IAttributeSet attrs, Int32 defStyleAttr, Int32 defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Initialize();
        }

        public void Initialize()
        {
            _aspectRatio = new AspectRatio(0, 0);
            _aspectRatioMode = AspectRatioMode.Width;
        }

        /// <summary>
        /// Zero is allowed here and means "no ratio", because OnMeasure ignores any part that is
        /// not positive.
        /// </summary>
        public void SetAspectRatio(float aspectX, float aspectY)
        {
            if (aspectX < 0)
                throw (new ArgumentException("Aspect ratio's x value cannot be negative.", "aspectX"));
            if (aspectY < 0)
                throw (new ArgumentException("Aspect ratio's y value cannot be negative.", "aspectY"));
            this._aspectRatio.AspectX = aspectX;
            this._aspectRatio.AspectY = aspectY;
            Invalidate();
        }

        public void ResetAspectRatio()
        {
            SetAspectRatio(0, 0);
        }

        /// <summary>
        /// Returns the stored parts as they are. A zero part means the layout measures like a plain
        /// LinearLayout.
        /// </summary>
        public void GetAspectRation(out float aspectX, out float aspectY)
        {
            aspectX = this._aspectRatio.AspectX;
            aspectY = this._aspectRatio.AspectY;
        }

        public void SetAspectRatioMode(AspectRatioMode aspectRatioMode)
        {
            this._aspectRatioMode = aspectRatioMode;
            Invalidate();
        }

        public AspectRatioMode GetAspectRatioMode()
        {
            return _aspectRatioMode;
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            // This early return keeps the normal measurement and also prevents the divisions below
            // from dividing by zero.
            if (this._aspectRatio.AspectX <= 0 || this._aspectRatio.AspectY <= 0) return;
            // Horizontal padding uses the left and right values when they are nonzero, and falls
            // back to start and end otherwise. The same rule is applied again when the padding is
            // added back.
            int desiredWidth = MeasuredWidth - (PaddingLeft != 0 ? PaddingLeft : PaddingStart) - (PaddingRight != 0 ? PaddingRight : PaddingEnd);
            int desiredHeight = MeasuredHeight - PaddingTop - PaddingBottom;
            int newWidth;
            int newHeight;
            switch (this._aspectRatioMode)
            {
                case AspectRatioMode.Height:
                    newHeight = desiredHeight;
                    // The quotient is rounded before it is multiplied. For example, height 301 at
                    // 16:9 gives 301/9 = 33.44, which rounds to 33, and 33*16 = 528. The derived
                    // side therefore moves in steps of AspectX.
                    newWidth = (int)(Math.Round(desiredHeight / this._aspectRatio.AspectY) * this._aspectRatio.AspectX);
                    break;
                case AspectRatioMode.Smallest:
                    // When width and height are equal, the else branch is taken, so height drives
                    // the result.
                    if (desiredWidth < desiredHeight)
                    {
                        //desired width is smaller
                        newWidth = desiredWidth;
                        newHeight = (int)(Math.Round(desiredWidth / this._aspectRatio.AspectX) * this._aspectRatio.AspectY);
                    }
                    else
                    {
                        newHeight = desiredHeight;
                        newWidth = (int)(Math.Round(desiredHeight / this._aspectRatio.AspectY) * this._aspectRatio.AspectX);
                    }
                    break;
                case AspectRatioMode.Largest:
                    // A tie also falls to the else branch here, so height drives the result.
                    if (desiredWidth > desiredHeight)
                    {
                        //desired width is larger
                        newWidth = desiredWidth;
                        newHeight = (int)(Math.Round(desiredWidth / this._aspectRatio.AspectX) * this._aspectRatio.AspectY);
                    }
                    else
                    {
                        newHeight = desiredHeight;
                        newWidth = (int)(Math.Round(desiredHeight / this._aspectRatio.AspectY) * this._aspectRatio.AspectX);
                    }
                    break;
                case AspectRatioMode.Width:
                default:
                    newWidth = desiredWidth;
                    // Math.Round rounds halves to even. For example, width 1000 at 16:9 gives
                    // 1000/16 = 62.5, which rounds to 62, and 62*9 = 558 for the height.
                    newHeight = (int)(Math.Round(desiredWidth / this._aspectRatio.AspectX) * this._aspectRatio.AspectY);
                    break;
            }
            // Adding the padding back makes the whole view larger than its content area, so the
            // ratio holds for the content only.
            newWidth += (PaddingLeft != 0 ? PaddingLeft : PaddingStart) + (PaddingRight != 0 ? PaddingRight : PaddingEnd);
            newHeight += PaddingTop + PaddingBottom;
            // Exact specs force these sizes even if the parent's original specs were smaller. The
            // second base call then measures the children again at the new size.
            int newWidthMeasureSpec = View.MeasureSpec.MakeMeasureSpec(newWidth, MeasureSpecMode.Exactly);
            int newHeightMeasureSpec = View.MeasureSpec.MakeMeasureSpec(newHeight, MeasureSpecMode.Exactly);
            base.OnMeasure(newWidthMeasureSpec, newHeightMeasureSpec);
        }

        /// <summary>
        /// Value type held in a field and changed in place through this._aspectRatio, so the
        /// setters update the stored value directly.
        /// </summary>
        private struct AspectRatio
        {
            public float AspectX;
            public float AspectY;
            public AspectRatio(float aspectX, float aspectY)
            {
                AspectX = aspectX;
                AspectY = aspectY;
            }
        }
    }
}
