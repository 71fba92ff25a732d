/*
 * Shows the second intro page, a fragment that inflates the intro page layout on a transparent
 * background and styles its centered title and subtitle in the conference's T2 color. The title,
 * subtitle and image come from index 1 of the static page arrays on IntroPagerActivity. The image
 * is set only when that entry is not -1, so -1 means this fragment sets no image.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using fenlarix.shared;

namespace fenlaRix.droid
{
	public class IntroPage02Fragment : Android.Support.V4.App.Fragment
	{
		private Activity _activity;

		/// <summary>
		/// Android needs a no-argument constructor to recreate a fragment after process death.
		/// </summary>
		public IntroPage02Fragment()
		{
		}

		public IntroPage02Fragment(Activity activity)
		{
			_activity = activity;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View fragmentInfo = inflater.Inflate(Resource.Layout.IntroPageFragmentPageFragmentLayout, container, false);

			RelativeLayout rlParent = fragmentInfo.FindViewById<RelativeLayout>(Resource.Id.ipp_rl_parent);
			TextView tvTitle = fragmentInfo.FindViewById<TextView>(Resource.Id.ipp_tv_title);
			TextView tvSubtitle = fragmentInfo.FindViewById<TextView>(Resource.Id.ipp_tv_subtitle);
			ImageView imageView = fragmentInfo.FindViewById<ImageView>(Resource.Id.ipp_iv_logo);

			Android.Graphics.Color T2 = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T2);

			rlParent.SetBackgroundColor(Android.Graphics.Color.Transparent);
			// The title is styled at size 26 and the subtitle at 20, both centered with normal
			// weight.
			FontUtil.StyleCustomTitleText(T2, TypefaceStyle.Normal, GravityFlags.Center, 26, tvTitle);
			FontUtil.StyleCustomSubTitleText(T2, TypefaceStyle.Normal, GravityFlags.Center, 20, tvSubtitle);

			// Index 1 is this page's slot in IntroPagerActivity's arrays, so the titles, messages
			// and images arrays must each hold at least two entries.
			tvTitle.Text = IntroPagerActivity.PageTitles[1];
			tvSubtitle.Text = IntroPagerActivity.PageMessages[1];
			if (IntroPagerActivity.PageImages[1] != -1)
			{
				imageView.SetImageResource(IntroPagerActivity.PageImages[1]);
			}

			return fragmentInfo;
		}
	}
}
