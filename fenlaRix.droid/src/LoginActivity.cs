/*
 * Runs the login screen. It restores the last email from shared preferences, checks that both
 * fields are filled, then runs an async server login through AppUserManager, and on success opens
 * the event list and finishes. Validation failures and login exceptions end in OnLoginFailed,
 * which dismisses the progress dialog, shows an alert chosen by LoginMessageType and re-enables
 * the login button. Intent extras say whether the screen was opened from the intro or after a
 * log-out; they decide where Back leads and whether a forced log-out alert opens at start. When
 * push is active, the email and app version are added as push tags before the login request.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V7.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using fenlaRix.droid.data;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.CustomExceptions;
using fenlarix.shared.Entities;
using ElnoNix;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace fenlaRix.droid
{
	/// <summary>
	/// NoHistory keeps this screen off the back stack once the user leaves it; AdjustPan pans the
	/// window, rather than resizing it, when the keyboard opens.
	/// </summary>
	[Activity(ScreenOrientation = ScreenOrientation.SensorPortrait,
	          WindowSoftInputMode = Android.Views.SoftInput.AdjustPan,
	          Label = "Example-Jahrestagung",
	          NoHistory = true,
	          Icon = "@drawable/IconWelcome",
			  Theme = "@style/Fenlarix.ThemeDefault")]
	public class LoginActivity : Android.App.Activity
	{
		/// <summary>
		/// Selects the alert title and message in OpenAlertDialogLoginMessage; Unknown shares the
		/// default branch there.
		/// </summary>
		public enum LoginMessageType
		{
			InvalidCredentials,
			NoInternet,
			ForceLogOutInvalidCredentials,
			Unknown
		}

		//Vars
		private ImageView _imageViewEmailLogo;
		private EditText _editTextEmail;
		private ImageView _imageViewHorizontalSeparator;
		private ImageView _imageViewPasswordLogo;
		private EditText _editTextPassword;
		private Button _buttonLogin;
		private Button _buttonLostPasswort;
		private AlertDialog _alertDialogLoginMessage;

		private ProgressDialog _progressDialog;
		private AppUserView _appUserView;

		/// <summary>
		/// Both are read from intent extras at the end of OnCreate and steer OnBackPressed.
		/// </summary>
		private bool _launchedByIntro = false;
		private bool _userPreviouslyLoggedOut = false;

		/// <summary>
		/// Intent extra keys that callers set when starting this activity.
		/// </summary>
		public const string INTENT_EXTRA_LAUNCHED_BY_INTRO = "LaunchedByIntroActivity";
		public const string INTENT_EXTRA_USER_LOGGED_OUT = "UserLoggedOut";
		public const string INTENT_EXTRA_LOG_OUT_REASON = "UserLoggedOutReason";
		/// <summary>
		/// Values for INTENT_EXTRA_LOG_OUT_REASON; OnCreate reads a missing extra as 0, the plain
		/// user log-out.
		/// </summary>
		public const int INTENT_EXTRA_LOG_OUT_REASON_USER_LOGGED_OUT = 0;
		public const int INTENT_EXTRA_LOG_OUT_REASON_FORCE_INVALID_CREDENTIAL = 1;

		/// <summary>
		/// Preferences file and key holding the last email entered; they are written on each login
		/// attempt that has a non-empty email.
		/// </summary>
		public const string SHARED_PREFERENCES_FILE = "LoginPreferences";
		public const string SHARED_PREFERENCES_KEY_EMAIL = "LastEmail";


        //Functions

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			//Set Layout file
			SetContentView(Resource.Layout.Login);

			SetBackgroundImage();
			SetCustomerLogo();

			Color t1 = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T1);
			Color t2 = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T2);
			Color c1 = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.C1);

			_imageViewEmailLogo = FindViewById<ImageView>(Resource.Id.login_email_logo);
			_editTextEmail = FindViewById<EditText>(Resource.Id.login_email);
			_imageViewHorizontalSeparator = FindViewById<ImageView>(Resource.Id.login_horizontal_separator);
			_imageViewPasswordLogo = FindViewById<ImageView>(Resource.Id.login_password_logo);
			_editTextPassword = FindViewById<EditText>(Resource.Id.login_password);
			_buttonLogin = FindViewById<Button>(Resource.Id.login_login);
			_buttonLostPasswort = FindViewById<Button>(Resource.Id.login_lost_password);
			
			_imageViewEmailLogo.SetColorFilter(t2, PorterDuff.Mode.SrcAtop);
			_imageViewHorizontalSeparator.Background.SetColorFilter(t2, PorterDuff.Mode.SrcAtop);
			_imageViewPasswordLogo.SetColorFilter(t2, PorterDuff.Mode.SrcAtop);

			FontUtil.StyleAsInputTextMedium(t2, _editTextEmail, _editTextPassword);
			FontUtil.StyleAsButtonText(t1, _buttonLogin);
			FontUtil.StyleAsButtonText(t2, _buttonLostPasswort);

			// Gives an empty string when nothing is stored; with a stored email, focus moves to
			// the password field below.
			string storedEmail = ReadLastEmail();
			_editTextEmail.Text = storedEmail;

			_buttonLostPasswort.Text = StringConfig.login_lost_password;

			if (storedEmail != "")
			{
				_editTextPassword.RequestFocus();
			}

			_buttonLogin.SetBackgroundColor(c1);
			_buttonLostPasswort.SetBackgroundColor(Color.Transparent);

			_buttonLogin.Click += OnLoginClick;

			// The forgot-password button is shown only when the conference enables it. Tapping it
			// opens a web view with the reset page and the theme's colors and background, and
			// passes a flag asking that view to close when there is no internet.
			_buttonLostPasswort.Visibility = AppThemeProperties.CurrentConference.ForgotPasswordEnabled ? ViewStates.Visible : ViewStates.Gone;
			_buttonLostPasswort.Click += delegate
			{
				var intent = new Intent(this, typeof(SharedWebViewActivity));
				intent.PutExtra("ForegroundColorString", AppThemeProperties.CurrentConference.Color.T2);
				intent.PutExtra("URL", AppThemeProperties.CurrentConference.ForgotPasswordPath);
				intent.PutExtra("BackgroundImageAssetPath", AppThemeProperties.CurrentConference.Color.BackgroundImageFilename);
				intent.PutExtra("BackgroundColorFallbackString", AppThemeProperties.CurrentConference.Color.C2);
				intent.PutExtra("FinishOnNoInternet", true);
				StartActivity(intent);
				OverridePendingTransition(Resource.Animation.fenlarix_activity_in_from_right, Resource.Animation.fenlarix_activity_out_to_left);
			};

			_launchedByIntro = Intent.GetBooleanExtra(INTENT_EXTRA_LAUNCHED_BY_INTRO, false);
			_userPreviouslyLoggedOut = Intent.GetBooleanExtra(INTENT_EXTRA_USER_LOGGED_OUT, false);

			// True only when the reason extra equals 1; an absent extra defaults to 0 and gives
			// false.
			bool forceLogOutInvalidCredentials = Intent.GetIntExtra(INTENT_EXTRA_LOG_OUT_REASON, INTENT_EXTRA_LOG_OUT_REASON_USER_LOGGED_OUT) == INTENT_EXTRA_LOG_OUT_REASON_FORCE_INVALID_CREDENTIAL;

			// The forced log-out alert opens only when both the logged-out flag and the
			// invalid-credential reason are set.
			if (_userPreviouslyLoggedOut && forceLogOutInvalidCredentials)
				OpenAlertDialogLoginMessage(LoginMessageType.ForceLogOutInvalidCredentials);
		}

		#region events

		/// <summary>
		/// After a log-out, Back opens the event list with ClearTop instead of leaving; this check
		/// runs first, so it wins over the intro case. From the intro, Back reopens the intro at
		/// page 2 and finishes this screen; otherwise the normal back runs with a fade.
		/// </summary>
		public override void OnBackPressed()
		{
			if (_userPreviouslyLoggedOut)
			{
				Intent intent = new Intent(this, typeof(EventListActivity));
				intent.SetFlags(ActivityFlags.ClearTop);
				StartActivity(intent);

				OverridePendingTransition(Resource.Animation.fenlarix_activity_in_fade_in, Resource.Animation.fenlarix_activity_out_fade_out);
				return;
			}

			if (_launchedByIntro)
			{
				Intent intent = new Intent(this, typeof(IntroPagerActivity));
				intent.PutExtra(IntroPagerActivity.IntentExtraPageToShow, 2);
				StartActivity(intent);
				OverridePendingTransition(Resource.Animation.fenlarix_activity_in_fade_in, Resource.Animation.fenlarix_activity_out_fade_out);

				Finish();
				return;
			}

			OverridePendingTransition(Resource.Animation.fenlarix_activity_in_fade_in, Resource.Animation.fenlarix_activity_out_fade_out);
			base.OnBackPressed();
		}

		#endregion events



		#region business logic

		//metthods
		private void OnLoginClick(object sender, EventArgs args)
		{
			Log.Warn("LoginActivity", "Login");
			// Validation runs before the button is disabled, so an empty field shows the
			// invalid-credentials alert without any progress dialog.
			if (!ValidateCredentials())
			{
				OnLoginFailed(LoginMessageType.InvalidCredentials);
				return;
			}

			// Stays disabled until OnLoginFailed re-enables it, which blocks repeated taps while a
			// request runs.
			_buttonLogin.Enabled = false;

			_progressDialog = new ProgressDialog(this, Resource.Style.Theme_Fenlarix_ProgressDialog);
			_progressDialog.Indeterminate = true;
			_progressDialog.SetMessage(StringConfig.login_authenticating);
			_progressDialog.Show();

			string username = _editTextEmail.Text;
			string password = _editTextPassword.Text;

			// This call does the server login; a failure is handled inside it.
			Login(username, password);
		}

		/// <summary>
		/// Returns false if either field is null or empty. A non-empty email is stored even when
		/// the password is missing, so it is remembered after a failed attempt.
		/// </summary>
		public bool ValidateCredentials()
		{
			bool valid = true;

			string email = _editTextEmail.Text;
			string passwordPlaintext = _editTextPassword.Text;

			if (string.IsNullOrEmpty(email))
			{
				valid = false;
			}
			else
			{
				StoreLastEmail(email);
			}

			if (string.IsNullOrEmpty(passwordPlaintext))
			{
				valid = false;
			}

			return valid;
		}

		/// <summary>
		/// Commit writes synchronously, and the MultiProcess mode matches the one used in
		/// ReadLastEmail.
		/// </summary>
		private void StoreLastEmail(string value)
		{
			ISharedPreferences sharedPreferences = GetSharedPreferences(SHARED_PREFERENCES_FILE, FileCreationMode.MultiProcess);
			ISharedPreferencesEditor sharedPreferencesEditor = sharedPreferences.Edit();

			sharedPreferencesEditor.PutString(SHARED_PREFERENCES_KEY_EMAIL, value);

			sharedPreferencesEditor.Commit();
		}

		private string ReadLastEmail()
		{
			ISharedPreferences sharedPreferences = GetSharedPreferences(SHARED_PREFERENCES_FILE, FileCreationMode.MultiProcess);

			return sharedPreferences.GetString(SHARED_PREFERENCES_KEY_EMAIL, "");
		}

		/// <summary>
		/// Builds a new user view with a fresh random id and the email, and stores the password
		/// encrypted with the Android cryptography helper before the request. This is async void,
		/// so OnLoginClick returns at once and every outcome is handled inside this method.
		/// </summary>
		public async void Login(string email, string password)
		{
			
			_appUserView = new AppUserView() {
				id = Guid.NewGuid(),
				Email = email
			};


			_appUserView.SetPasswortEncrypted(password, new AndroidCryptography(this));

			// Adds the email with a "usr:" prefix and the installed package's version name with a
			// "ver:" prefix as push tags, then refreshes the registration. This happens before the
			// login result is known.
			if (AppThemeProperties.CurrentConference.Push.Active)
			{
				UAirship.Shared().PushManager.EditTags().AddTag("usr:" + _appUserView.Email).Apply();

				string appVersion = Application.ApplicationContext.PackageManager.GetPackageInfo(Application.ApplicationContext.PackageName, 0).VersionName;
				UAirship.Shared().PushManager.EditTags().AddTag("ver:" + appVersion).Apply();

				UAirship.Shared().PushManager.UpdateRegistration();
			}

			try
			{
				AppUserManager manager = new AppUserManager(SQLiteConnectionDB.CreateInstance().conn);
				// The view returned by DoLogin replaces the one built locally; the exceptions
				// caught below map to alert types.
				_appUserView = await manager.DoLogin(new AndroidRessourceManager(this), _appUserView);

				// The chat helper is created only when chat is enabled, the login returned a user,
				// and that user's email differs from the conference's default user.
				if (AppThemeProperties.CurrentConference.ChatEnabled && _appUserView != null && _appUserView.Email != AppThemeProperties.CurrentConference.DefaultAppUser.Email)
				{
					App.CreateChatHelperInstance(ApplicationContext, _appUserView.id);
				}

				// Dismissed before navigating; ClearTop brings the event list forward and Finish
				// closes this screen.
				_progressDialog.Dismiss();

				Intent intent = new Intent(this, typeof(EventListActivity));
				intent.SetFlags(ActivityFlags.ClearTop);
				StartActivity(intent);

				OverridePendingTransition(Resource.Animation.fenlarix_activity_in_from_right, Resource.Animation.fenlarix_activity_out_to_left);

				Finish();
			}
			catch (InvalidCredentialException e)
			{
				// Each failure is written to the console and mapped to its alert type; the
				// specific exception types are caught before the general one, so they are not
				// swallowed by it.
				System.Console.WriteLine(e.Message);
				OnLoginFailed(LoginMessageType.InvalidCredentials);
			}
			catch (NoInternetConnectionException e)
			{
				System.Console.WriteLine(e.Message);
				OnLoginFailed(LoginMessageType.NoInternet);
			}
			catch (Exception e)
			{
				System.Console.WriteLine(e.Message);
				OnLoginFailed(LoginMessageType.Unknown);
			}
		}

		/// <summary>
		/// The null check is needed because a validation failure reaches this method before any
		/// progress dialog has been created.
		/// </summary>
		public void OnLoginFailed(LoginMessageType messageType)
		{
			if (_progressDialog != null) _progressDialog.Dismiss();
			OpenAlertDialogLoginMessage(messageType);
			_buttonLogin.Enabled = true;
		}

		/// <summary>
		/// Same rule as the chat room screen: the theme's background image if it loads, otherwise
		/// the theme's C2 color.
		/// </summary>
		private void SetBackgroundImage()
		{
			RelativeLayout rootLayout = FindViewById<RelativeLayout>(Resource.Id.root_layout);
			using (var bitmapDrawable = ImageUtil.LoadAssetBackgroundBitmapDrawable(this, Assets, AppThemeProperties.CurrentConference.Color.BackgroundImageFilename))
			{
				if (bitmapDrawable != null)
				{
					rootLayout.Background = bitmapDrawable;
				}
				else
				{
					rootLayout.SetBackgroundColor(EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.C2));
				}
			}
		}

		/// <summary>
		/// Loads the conference's customer logo bitmap from assets into the logo view.
		/// </summary>
		private void SetCustomerLogo()
		{
			ImageView logoImageView = FindViewById<ImageView>(Resource.Id.login_customer_logo);
			using (var bitmap = AssetUtil.LoadBitmap(Assets, AppThemeProperties.CurrentConference.Color.CustomerLogoImageFilename))
			{
				logoImageView.SetImageBitmap(bitmap);
			}
		}

		/// <summary>
		/// Unknown and any unmatched value reuse the wrong-login text with ".." appended to the
		/// message, so an unexpected error reads differently from a plain credential rejection.
		/// </summary>
		public void OpenAlertDialogLoginMessage(LoginMessageType messageType)
		{
			string alertTitle = "";
			string alertMessage = "";

			switch (messageType)
			{
				case LoginMessageType.NoInternet:
					alertTitle = StringConfig.connection_error_popup_title;
					alertMessage = StringConfig.connection_error_popup_description;
					break;
				case LoginMessageType.InvalidCredentials:
					alertTitle = StringConfig.wrong_login_popup_title;
					alertMessage = StringConfig.wrong_login_popup_description;
					break;
				case LoginMessageType.ForceLogOutInvalidCredentials:
					alertTitle = StringConfig.login_popup_user_force_log_out_invalid_credential_title;
					alertMessage = StringConfig.login_popup_user_force_log_out_invalid_credential_message;
					break;
				case LoginMessageType.Unknown:
				default:
					alertTitle = StringConfig.wrong_login_popup_title;
					alertMessage = StringConfig.wrong_login_popup_description + "..";
					break;
			}

			// The dialog is kept in a field so PositiveButtonHandler can dismiss it.
			AlertDialog.Builder alert = new AlertDialog.Builder(this, Resource.Style.Theme_Fenlarix_AlertDialog);
			alert.SetTitle(alertTitle);
			alert.SetMessage(alertMessage);
			alert.SetPositiveButton("Ok", PositiveButtonHandler);

			_alertDialogLoginMessage = alert.Create();
			_alertDialogLoginMessage.Show();
		}

		/// <summary>
		/// Clears the password on every alert confirmation, including the no-internet one, so the
		/// next attempt needs it typed again.
		/// </summary>
		private void PositiveButtonHandler(object sender, DialogClickEventArgs e)
		{
			_alertDialogLoginMessage.Dismiss();
			_editTextPassword.Text = "";
		}

		#endregion business logic

	}

}
