/*
 * Shows a three-page swipeable intro whose tab strip is turned into one dot per page. OnCreate
 * reads an optional start page from the intent, builds the pager and the dot views, then applies
 * the conference background image and logo. The static title, message and image arrays are shared
 * by index with the page fragments and the adapter. After setup it loads the offline app user and
 * closes the intro when that user is not the conference's default user.
 */
using Android.App;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.Entities;
using SQLite.Net;
using System;
using Orientation = Android.Widget.Orientation;

namespace fenlaRix.droid
{
	[Activity(
		ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait,
		WindowSoftInputMode = SoftInput.AdjustPan,
		Theme = "@style/Fenlarix.ThemeDefault")]		
	public class IntroPagerActivity : FragmentActivity
	{
		ImageView _imageViewLogo;
		TabLayout _tabLayout;
		IntroPagerAdapter _pagerAdapter;

		/// <summary>
		/// This is the intent extra key for the page to open first; a missing or out-of-range value
		/// falls back to page 0.
		/// </summary>
		public static string IntentExtraPageToShow = "PageIndexToShow";
		ViewPager _viewPager;

		public static string[] PageTitles 	= new string[] 	{"Live Engagement", 
			"Reach your customers", 
			"Get Started" };
		public static string[] PageMessages = new string[] 	{"communicate with your customers in realtime", 
			"our app is running on all devices", 
			"create your account and get started" };
		/// <summary>
		/// Holds the drawable ids per page; -1 tells the page fragment to set no image, as on the
		/// third page.
		/// </summary>
		public static int[]    PageImages   = new int[]    {Resource.Drawable.GalaxySplash,
			Resource.Drawable.GalaxySplash2,
			-1 };

		protected override async void OnCreate(Android.OS.Bundle bundle)
		{
			base.OnCreate(bundle);

			int pageIndexToShow = this.Intent.GetIntExtra (IntentExtraPageToShow, 0);

			// Is pageIndexToShow a valid index?
			if (pageIndexToShow < 0 || pageIndexToShow >= IntroPagerActivity.PageTitles.Length) {
				// For example, with three titles the valid indices are 0 to 2, so an extra of 3 or
				// -1 opens the first page.
				pageIndexToShow = 0;
			}

			SetContentView (Resource.Layout.ActivityIntroPager);

			var unselectedDotColor = EventColors.CreateColor(fenlarix.shared.AppThemeProperties.CurrentConference.Color.T2);
			var selectedDotColor = EventColors.CreateColor(fenlarix.shared.AppThemeProperties.CurrentConference.Color.C2);

			_pagerAdapter = new IntroPagerAdapter(this);

			_viewPager = FindViewById<Android.Support.V4.View.ViewPager>(Resource.Id.pager);
			_viewPager.SetBackgroundColor(Android.Graphics.Color.Transparent);
			_viewPager.Adapter = _pagerAdapter;
			_viewPager.CurrentItem = pageIndexToShow;

			_tabLayout = FindViewById<TabLayout>(Resource.Id.tabs);
			_tabLayout.SetupWithViewPager (_viewPager);
			_tabLayout.SetBackgroundColor(Android.Graphics.Color.Transparent);
			_tabLayout.TabGravity = TabLayout.GravityCenter;
			// A zero-height indicator hides the underline, which leaves the dot views as the only
			// selection marker.
			_tabLayout.SetSelectedTabIndicatorHeight(0);

			for(int i = 0; i < _pagerAdapter.Count; i++)
			{
				var drawableState = new Android.Graphics.Drawables.StateListDrawable();

				// A StateListDrawable uses the first matching entry, so the selected C2 circle
				// must be added before the empty state set. The empty set matches any state and
				// supplies the T2 circle as the fallback.
				drawableState.AddState(new int[]{Android.Resource.Attribute.StateSelected}, ShapeUtil.GetCircle(this, 6, selectedDotColor));
				drawableState.AddState(new int[0], ShapeUtil.GetCircle(this, 6, unselectedDotColor));

				var tabRelativeLayout = new LinearLayout(this);
				tabRelativeLayout.Orientation = Orientation.Vertical;
				tabRelativeLayout.LayoutParameters = new ViewGroup.LayoutParams(Android.Views.ViewGroup.LayoutParams.WrapContent,
					Android.Views.ViewGroup.LayoutParams.WrapContent);
				tabRelativeLayout.Background = drawableState;

				if (i == pageIndexToShow) {
					tabRelativeLayout.Selected = true;
				}

				_tabLayout.GetTabAt (i).SetCustomView (tabRelativeLayout);
			}

			SetBackgroundImage();
			SetCustomerLogo();

			//  redirect to next page
			var offlineAppUser = await LoadDataUtil.LoadOfflineAppUser (this, "IntroPagerActivity");
			// A stored user whose email differs from the conference's default user ends the intro.
			// The check runs only after the await, so the pager is already on screen while the
			// user loads.
			if (offlineAppUser.Email != fenlarix.shared.AppThemeProperties.CurrentConference.DefaultAppUser.Email)
			{
				Finish ();
			}
		}

		void SetBackgroundImage()
		{
			var mainRelativeLayout = FindViewById<RelativeLayout>(Resource.Id.RelativeLayoutRoot);

			// When the asset bitmap comes back null, a plain C2 colour is used as the background
			// instead.
			using (var bitmap = ImageUtil.LoadAssetBackgroundBitmapDrawable(this, Assets, fenlarix.shared.AppThemeProperties.CurrentConference.Color.BackgroundImageFilename)) {
				if (bitmap != null) {
					mainRelativeLayout.Background = bitmap;
				} else {
					var color = EventColors.CreateColor(fenlarix.shared.AppThemeProperties.CurrentConference.Color.C2);
					mainRelativeLayout.SetBackgroundColor(color);
				}
			}
				
		}

		void SetCustomerLogo()
		{
			var imageViewLogo = FindViewById<ImageView>(Resource.Id.ImageViewCustomerLogo);
			using (var bitmap = AssetUtil.LoadBitmap(Assets, fenlarix.shared.AppThemeProperties.CurrentConference.Color.CustomerLogoImageFilename)) {
				imageViewLogo.SetImageBitmap(bitmap);
			}
		}
	}

	/// <summary>
	/// Supplies the intro fragments by position and their titles from
	/// IntroPagerActivity.PageTitles. Count is fixed at 3 and must stay equal to the cases in
	/// GetItem and to the length of the static arrays.
	/// </summary>
	public class IntroPagerAdapter : FragmentPagerAdapter, TitleProvider
	{
		private readonly Android.Support.V4.App.FragmentActivity _fragmentActivity;

		public IntroPagerAdapter (Android.Support.V4.App.FragmentActivity fragmentActivity) : base(fragmentActivity.SupportFragmentManager)
		{
			_fragmentActivity = fragmentActivity;				
		}

		public override Android.Support.V4.App.Fragment GetItem (int position)
		{
			switch (position) {
			case 0: 
				return new IntroPage01Fragment (_fragmentActivity);
			case 1: 
				return new IntroPage02Fragment (_fragmentActivity);
			case 2: 
				return new IntroPage03Fragment (_fragmentActivity);
			default: 
				return null;
			}
		}

		#region implemented abstract members of FragmentPagerAdapter
		public override int Count 
		{
			get 
			{ 
				return 3;
			}
		}
		#endregion	

		/// <summary>
		/// Positions outside PageTitles return an empty string instead of throwing.
		/// </summary>
		public string GetTitle (int position)
		{
			if (position < 0 || position >= IntroPagerActivity.PageTitles.Length) {
				return "";
			}
			return IntroPagerActivity.PageTitles [position];
		}
	}
}
