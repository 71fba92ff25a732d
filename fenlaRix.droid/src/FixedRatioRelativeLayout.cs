using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;



namespace fenlaRix.droid
{
    /// <summary>
    /// This class represents a relative layout with an aspect ratio.
    /// </summary>
    public class FixedRatioRelativeLayout : RelativeLayout
    {
        /// <summary>
        /// Describes the aspect ratio mode being used to calculate the size of the the control
        /// when resizing it to keep its aspect ratio.
        /// </summary>
        public enum AspectRatioMode
        {
            /// <summary>
            /// The width of the control will be adjusted based on the height of the control.
            /// </summary>
            Width = 0,

            /// <summary>
            /// The height of the control will be adjusted based on the width of the control.
            /// </summary>
            Height = 1,

            /// <summary>
            /// The smallest of the height or width of the control will be adjusted based on the
            /// opposite dimension.
            /// </summary>
            Smallest = 2,

            /// <summary>
            /// The largest of the height or width of the control will be adjusted based on the
            /// opposite dimension.
            /// </summary>
            Largest = 3
        }

        /// <summary>
        /// Ratio between width and height. A value of zero in either part means no ratio is
        /// enforced.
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


        #region Member Fields

        private AspectRatio         _aspectRatio;
        private AspectRatioMode     _aspectRatioMode;

        #endregion


        #region Constructors

        /// <summary>
        /// Constructor used by the runtime to wrap an existing Java object. It skips Initialize(),
        /// but the default field values are the same: a zero ratio and Width mode (enum value 0).
        /// </summary>
        public FixedRatioRelativeLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Initializes a new intance of <c>FixedRatioRelativeLayout</c>.
        /// </summary>
        /// <param name="context"></param>
        public FixedRatioRelativeLayout(Context context) : base(context)
        {
            Initialize();
        }

        /// <summary>
        /// Initializes a new intance of <c>FixedRatioRelativeLayout</c>.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="attrs"></param>
        public FixedRatioRelativeLayout(Context context, IAttributeSet attrs) : base (context, attrs)
        {
            Initialize();
        }

        /// <summary>
        /// Initializes a new intance of <c>FixedRatioRelativeLayout</c>.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="attrs"></param>
        /// <param name="defStyleAttr"></param>
        public FixedRatioRelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
        {
            Initialize();
        }

        /// <summary>
        /// Initializes a new intance of <c>FixedRatioRelativeLayout</c>.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="attrs"></param>
        /// <param name="defStyleAttr"></param>
        /// <param name="defStyleRes"></param>
        public FixedRatioRelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Initialize();
        }

        #endregion


        #region Member Functions

        #region Public

        /// <summary>
        /// Initializes this control.
        /// </summary>
        public void Initialize()
        {
            // A 0:0 ratio makes OnMeasure keep the plain RelativeLayout size until SetAspectRatio
            // is called with two positive values.
            _aspectRatio = new AspectRatio(0f, 0f);
            _aspectRatioMode = AspectRatioMode.Width;
        }

        /// <summary>
        /// Sets the aspect ratio of this control.
        /// </summary>
        /// <param name="aspectX">
        /// The aspect ratio's numerator.
        /// </param>
        /// <param name="aspectY">
        /// The aspect ratio's denominator.
        /// </param>
        public void SetAspectRatio(float aspectX, float aspectY)
        {
            // Zero is accepted here because ResetAspectRatio uses 0:0 to switch the ratio off.
            // Only negative values are rejected.
            if (aspectX < 0)
            {
                throw new ArgumentException("Aspect ratio's x value cannot be negative.", nameof(aspectX));
            }
            if (aspectY < 0)
            {
                throw new ArgumentException("Aspect ratio's y value cannot be negative.", nameof(aspectY));
            }
            _aspectRatio.AspectX = aspectX;
            _aspectRatio.AspectY = aspectY;
            // Invalidate only schedules a redraw. The new ratio takes effect on the next measure
            // pass.
            Invalidate();
        }

        /// <summary>
        /// Sets the aspect ratio to be undetermined. This makes this layout to resize like a relative layout.
        /// </summary>
        public void ResetAspectRatio()
        {
            SetAspectRatio(0, 0);
        }

        /// <summary>
        /// Gets the current aspect ratio being used for this control.
        /// </summary>
        /// <param name="aspectX">
        /// The resulting aspect ratio numerator.
        /// </param>
        /// <param name="aspectY">
        /// The resulting aspect ratio denominator.
        /// </param>
        public void GetAspectRation(out float aspectX, out float aspectY)
        {
            aspectX = _aspectRatio.AspectX;
            aspectY = _aspectRatio.AspectY;
        }

        /// <summary>
        /// Sets the aspect ratio mode to be used to determine how to resize this layout.
        /// </summary>
        /// <param name="aspectRatioMode">
        /// The aspect ratio mode to be used.
        /// </param>
        public void SetAspectRatioMode(AspectRatioMode aspectRatioMode)
        {
            _aspectRatioMode = aspectRatioMode;
            Invalidate();
        }

        /// <summary>
        /// Returns the current aspect ratio mode being used.
        /// </summary>
        public AspectRatioMode GetAspectRatioMode()
        {
            return _aspectRatioMode;
        }

        #endregion

        #region Protected

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // The first pass fills MeasuredWidth and MeasuredHeight, which the ratio math below
            // starts from.
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

            // With no usable ratio, the RelativeLayout measurement above is kept as it is.
            if (_aspectRatio.AspectX <= 0 || _aspectRatio.AspectY <= 0)
            {
                return;
            }

            // The ratio applies to the content area, so padding is removed first and added back
            // afterwards. PaddingLeft is used when it is set; otherwise PaddingStart is used.
            int viewWidth = MeasuredWidth - (PaddingLeft != 0 ? PaddingLeft : PaddingStart) - (PaddingRight != 0 ? PaddingRight : PaddingEnd);
            int viewHeight = MeasuredHeight - (PaddingTop + PaddingBottom);

            int newWidth;
            int newHeight;

            switch (_aspectRatioMode)
            {
                case AspectRatioMode.Height:
                    newHeight = viewHeight;
                    // The quotient is rounded before it is multiplied. For a 16:9 ratio and a
                    // height of 100, Round(100/9) = 11, and 11 * 16 = 176.
                    newWidth = (int)(Math.Round(viewHeight / _aspectRatio.AspectY) * _aspectRatio.AspectX);
                    break;
                // The shorter content side stays fixed and the other side follows the ratio.
                case AspectRatioMode.Smallest:
                    if (viewWidth < viewHeight)
                    {
                        newWidth = viewWidth;
                        newHeight = (int)(Math.Round(viewWidth / _aspectRatio.AspectX) * _aspectRatio.AspectY);
                    }
                    else
                    {
                        newHeight = viewHeight;
                        newWidth = (int)(Math.Round(viewHeight / _aspectRatio.AspectY) * _aspectRatio.AspectX);
                    }
                    break;
                // The longer content side stays fixed and the other side follows the ratio.
                case AspectRatioMode.Largest:
                    if (viewWidth > viewHeight)
                    {
                        newWidth = viewWidth;
                        newHeight = (int)(Math.Round(viewWidth / _aspectRatio.AspectX) * _aspectRatio.AspectY);
                    }
                    else
                    {
                        newHeight = viewHeight;
                        newWidth = (int)(Math.Round(viewHeight / _aspectRatio.AspectY) * _aspectRatio.AspectX);
                    }
                    break;
                // Width mode, and any unknown mode value. For 16:9 and a content width of 320,
                // Round(320/16) = 20 and the height is 20 * 9 = 180.
                default:
                    newWidth = viewWidth;
                    newHeight = (int)(Math.Round(viewWidth / _aspectRatio.AspectX) * _aspectRatio.AspectY);
                    break;
            }

            newWidth += (PaddingLeft != 0 ? PaddingLeft : PaddingStart) + (PaddingRight != 0 ? PaddingRight : PaddingEnd);
            newHeight += PaddingTop + PaddingBottom;

            // Exactly specs force this size, whatever the parent first offered.
            int newWidthSpec = MeasureSpec.MakeMeasureSpec(newWidth, MeasureSpecMode.Exactly);
            int newHeightSpec = MeasureSpec.MakeMeasureSpec(newHeight, MeasureSpecMode.Exactly);
            
            // Measuring a second time lays the children out within the corrected size.
            base.OnMeasure(newWidthSpec, newHeightSpec);
        }

        #endregion

        #endregion
    }
}
