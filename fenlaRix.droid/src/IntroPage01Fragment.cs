/*
 * Builds the first intro page from the shared item layout. It colours the headline and message
 * with the conference's T2 text colour and fills them from index 0 of IntroPagerActivity's static
 * title, message and image arrays.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

namespace fenlaRix.droid
{
	public class IntroPage01Fragment : Fragment
	{
		Android.App.Activity _activity;

		public IntroPage01Fragment ()
		{
		}

		public IntroPage01Fragment (Android.App.Activity activity)
		{
			_activity = activity;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.ActivityIntroPageItem, container, false);

			var relativeLayout = view.FindViewById<RelativeLayout>(Resource.Id.RelativeLayoutRoot);
			var textViewHeadline = view.FindViewById<TextView>(Resource.Id.TextViewHeadline);
			var textViewMessage = view.FindViewById<TextView>(Resource.Id.TextViewMessage);
			var imageViewImage = view.FindViewById<ImageView>(Resource.Id.ImageViewImage);

			var textColor = EventColors.CreateColor(fenlarix.shared.AppThemeProperties.CurrentConference.Color.T2);

			// The page is transparent so the pager activity's background image shows through it.
			relativeLayout.SetBackgroundColor(Android.Graphics.Color.Transparent);

			FontUtil.StyleCustomTitleText(textColor, Android.Graphics.TypefaceStyle.Normal, Android.Views.GravityFlags.Center, 26, textViewHeadline);
			FontUtil.StyleCustomSubTitleText(textColor, Android.Graphics.TypefaceStyle.Normal, Android.Views.GravityFlags.Center, 20, textViewMessage);

			textViewHeadline.Text = IntroPagerActivity.PageTitles[0];
			textViewMessage.Text = IntroPagerActivity.PageMessages[0];

			// A -1 entry in PageImages marks a page without an image; in that case the ImageView
			// is left untouched.
			if (IntroPagerActivity.PageImages[0] != -1) {
				imageViewImage.SetImageResource (IntroPagerActivity.PageImages [0]);
			}
				
			return view;
		}
	}
}
