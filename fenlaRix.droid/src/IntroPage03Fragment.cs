/*
 * Builds the last intro page, which offers sign-up and sign-in. It styles a register button and a
 * login button from the conference colours and takes its texts from index 2 of
 * IntroPagerActivity's static arrays. Each button starts its activity with a
 * LaunchedByIntroActivity flag and a slide-in from the right, then finishes the hosting activity.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

namespace fenlaRix.droid
{
	public class IntroPage03Fragment : Fragment
	{
		Android.App.Activity _activity;

		public IntroPage03Fragment ()
		{
		}

		public IntroPage03Fragment (Android.App.Activity activity)
		{
			_activity = activity;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// The parameterless constructor leaves _activity null, so the hosting activity is
			// taken here. Both click handlers below capture _activity and need it to be set.
			_activity = Activity;
			var view = inflater.Inflate(Resource.Layout.ActivityIntroPageItem03, container, false);

			var linearLayout = view.FindViewById<LinearLayout>(Resource.Id.LinearLayoutRoot);
			var textViewHeadline = view.FindViewById<TextView>(Resource.Id.TextViewHeadline);
			var textViewMessage = view.FindViewById<TextView>(Resource.Id.TextViewMessage);
			var buttonRegister = view.FindViewById<Button>(Resource.Id.buttonRegister);
			var buttonLogin = view.FindViewById<Button>(Resource.Id.buttonLogin);

			var textColorButtonRegister = EventColors.CreateColor(fenlarix.shared.AppThemeProperties.CurrentConference.Color.T1);
			var bgColorButtonRegister = EventColors.CreateColor(fenlarix.shared.AppThemeProperties.CurrentConference.Color.C1);
			var textColor = EventColors.CreateColor(fenlarix.shared.AppThemeProperties.CurrentConference.Color.T2);

			linearLayout.SetBackgroundColor(Android.Graphics.Color.Transparent);

			FontUtil.StyleCustomTitleText(textColor, Android.Graphics.TypefaceStyle.Normal, Android.Views.GravityFlags.Center, 26, textViewHeadline);
			FontUtil.StyleCustomSubTitleText(textColor, Android.Graphics.TypefaceStyle.Normal, Android.Views.GravityFlags.Center, 18, textViewMessage);

			FontUtil.StyleAsButtonText(textColorButtonRegister, buttonRegister);
			buttonRegister.SetBackgroundColor (bgColorButtonRegister);

			// The login button swaps colour roles with the register button: its text uses C1, the
			// register button's background colour, and ShapeUtil builds its border background from
			// C1 and T1.
			FontUtil.StyleAsButtonText(bgColorButtonRegister, buttonLogin);
			ShapeUtil.ApplyRectBorderBackground(2, bgColorButtonRegister, textColorButtonRegister, buttonLogin);

			textViewHeadline.Text = IntroPagerActivity.PageTitles[2];
			textViewMessage.Text = IntroPagerActivity.PageMessages [2];

			buttonRegister.Text = "Sign up";
			buttonLogin.Text = "Sign in";

			buttonRegister.Click += delegate {
				var intent = new Android.Content.Intent(_activity, typeof(SignupActivity));
				intent.PutExtra ("LaunchedByIntroActivity", true);
				_activity.StartActivity(intent);
				_activity.OverridePendingTransition(Resource.Animation.anim_right_in,  Resource.Animation.anim_left_out);
				// Finishing the host removes the intro from the back stack, so pressing back in
				// the next screen does not return here.
				_activity.Finish ();
			};

			buttonLogin.Click += delegate {
				var intent = new Android.Content.Intent(_activity, typeof(LoginActivity));
				intent.PutExtra ("LaunchedByIntroActivity", true);
				_activity.StartActivity(intent);
				_activity.OverridePendingTransition(Resource.Animation.anim_right_in,  Resource.Animation.anim_left_out);
				_activity.Finish ();
			};

			return view;
		}
	}
}
