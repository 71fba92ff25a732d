/*
 * Collects an email and password, registers the user through AppUserManager and, on success, opens
 * the event list. OnCreate colors the views from the current conference theme and wires the button
 * to OnSignupClick. OnSignupClick rejects blank input, disables the button, shows a progress
 * dialog and calls SignUp. SignUp saves the email to shared preferences, builds an AppUserView
 * with a new id and an encrypted password, and awaits DoRegistration. Each failure type maps to a
 * SignupMessageType, which OnSignupFailed turns into an alert while re-enabling the button.
 */
using System;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.CustomExceptions;
using fenlaRix.droid.data;
using fenlarix.shared.Entities;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Interfaces;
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
using Color = Android.Graphics.Color;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace fenlaRix.droid
{
    /// <summary>
    /// NoHistory keeps this activity off the back stack once the user navigates away from it.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden, Label = "Example Congress", NoHistory = true, Icon = "@drawable/IconWelcome", Theme = "@style/Fenlarix.ThemeDefault")]
    public class SignupActivity : Activity
    {
        /// <summary>
        /// Chooses the title and text that OpenAlertDialogLoginMessage shows. Unknown reuses the
        /// wrong-registration text with two dots appended.
        /// </summary>
        public enum SignupMessageType
        {
            WrongRegistration,
            NoInternet,
            Unknown
        }

        /// <summary>
        /// Boolean intent extra that the launching screen sets so that back navigation returns to
        /// the intro pager instead of the previous activity.
        /// </summary>
        public const string IntentExtraLaunchedByIntro = "LaunchedByIntroActivity";

        private ImageView _imageViewEmailLogo;
        private EditText _editTextEmail;
        private ImageView _imageViewHorizontalSeparator;
        private ImageView _imageViewPasswordLogo;
        private EditText _editTextPassword;
        private Button _buttonSignup;
        private AlertDialog _alertDialogSignupMessage;
        private ProgressDialog _progressDialog;
        private AppUserView _appUserView;
        /// <summary>
        /// Read once in OnCreate from IntentExtraLaunchedByIntro; it is false when the extra is
        /// absent.
        /// </summary>
        private bool _launchedByIntro;


        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _launchedByIntro = Intent.GetBooleanExtra(IntentExtraLaunchedByIntro, false);

            SetContentView(Resource.Layout.activity_signup);

            SetBackgroundImage();
            SetCustomerLogo();

            // T1 colors the button text. T2 colors the icons, the separator and the input text. C1
            // colors the button background.
            Color textColor = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T1);
            Color primaryEventColor = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T2);
            Color colorSecondaryRegistrationButton = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.C1);
            _imageViewEmailLogo = FindViewById<ImageView>(Resource.Id.SignupActivity_MailLogoImageView);
            _editTextEmail = FindViewById<EditText>(Resource.Id.SignupActivity_EmailEditText);
            _imageViewHorizontalSeparator = FindViewById<ImageView>(Resource.Id.SignupActivity_SeparatorImageView);
            _imageViewPasswordLogo = FindViewById<ImageView>(Resource.Id.SignupActivity_PasswordLogoImageView);
            _editTextPassword = FindViewById<EditText>(Resource.Id.SignupActivity_PasswordEditText);
            _buttonSignup = FindViewById<Button>(Resource.Id.SignupActivity_SignupButton);

            _imageViewEmailLogo.SetColorFilter(primaryEventColor, PorterDuff.Mode.SrcAtop);
            // The separator is tinted through its background drawable rather than through the
            // image view's own color filter.
            _imageViewHorizontalSeparator.Background.SetColorFilter(primaryEventColor, PorterDuff.Mode.SrcAtop);
            _imageViewPasswordLogo.SetColorFilter(primaryEventColor, PorterDuff.Mode.SrcAtop);

            FontUtil.StyleAsInputTextMedium(primaryEventColor, _editTextEmail, _editTextPassword);
            FontUtil.StyleAsButtonText(textColor, _buttonSignup);

            _buttonSignup.SetBackgroundColor(colorSecondaryRegistrationButton);
            _buttonSignup.Click += OnSignupClick;
        }

        private void SetBackgroundImage()
        {
            RelativeLayout layout = FindViewById<RelativeLayout>(Resource.Id.SignupActivity_RelativeLayout);

            // Loads the background from the bundled assets by the conference's configured file
            // name and falls back to the C2 color when the loader returns null.
            using (BitmapDrawable d = ImageUtil.LoadAssetBackgroundBitmapDrawable(this, Assets, AppThemeProperties.CurrentConference.Color.BackgroundImageFilename))
            {
                if (d != null)
                {
                    layout.Background = d;
                }
                else
                {
                    layout.SetBackgroundColor(EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.C2));
                }
            }
        }

        private void SetCustomerLogo()
        {
            ImageView customerLogoImage = FindViewById<ImageView>(Resource.Id.SignupActivity_CustomerLogoImage);

            // Loads the customer logo from the bundled assets using the file name configured for
            // the current conference.
            using (Bitmap logo = AssetUtil.LoadBitmap(Assets, AppThemeProperties.CurrentConference.Color.CustomerLogoImageFilename))
            {
                customerLogoImage.SetImageBitmap(logo);
            }
        }

        public override void OnBackPressed()
        {
            // When the screen was launched from the intro, back starts the intro pager on page 2
            // and finishes this screen instead of using the default back handling.
            if (_launchedByIntro)
            {
                Intent introPagerIntent = new Intent(this, typeof(IntroPagerActivity));
                introPagerIntent.PutExtra(IntroPagerActivity.IntentExtraPageToShow, 2);
                StartActivity(introPagerIntent);
                OverridePendingTransition(Resource.Animation.anim_stay, Resource.Animation.anim_slide_out_right);
                Finish();
            }
            else
            {
                base.OnBackPressed();
                OverridePendingTransition(Resource.Animation.anim_stay, Resource.Animation.anim_slide_out_right);
            }
        }

        private void OnSignupClick(object sender, EventArgs args)
        {
            Log.Debug("SignupActivity", "Signup");

            var email = _editTextEmail.Text;
            var password = _editTextPassword.Text;

            // Blank or whitespace-only fields show the wrong-registration alert before anything is
            // stored or sent.
            if (string.IsNullOrWhiteSpace(email) || string.IsNullOrWhiteSpace(password))
            {
                OnSignupFailed(SignupMessageType.WrongRegistration);
                return;
            }

            // Prevents a second registration from starting while one is running. OnSignupFailed
            // enables the button again, while success finishes the screen with the button still
            // disabled.
            _buttonSignup.Enabled = false;

            _progressDialog = new ProgressDialog(this, 2131558789);
            _progressDialog.Indeterminate = true;
            _progressDialog.SetMessage(StringConfig.registration_running);
            // The progress dialog stays open until SignUp dismisses it on success or
            // OnSignupFailed dismisses it on failure.
            _progressDialog.Show();

            SignUp(email, password);
        }

        /// <summary>
        /// An async void method, so callers cannot await it. Exceptions from the registration are
        /// caught below and shown as alerts.
        /// </summary>
        public async void SignUp(string email, string password)
        {
            // The email is stored before registration, so it is kept even when registration fails.
            StoreLastEmailForLogin(email);

            _appUserView = new AppUserView
            {
                id = Guid.NewGuid(),
                FirstName = "Test",
                LastName = "User",
                Email = email,
                Password = password
            };

            // The password is set in plain form on the object and is then passed to
            // SetPasswortEncrypted together with an Android cryptography helper bound to this
            // context.
            _appUserView.SetPasswortEncrypted(password, new AndroidCryptography(this));

            var appUserManager = new AppUserManager(SQLiteConnectionDB.CreateInstance().conn);

            try
            {
                // The returned user replaces _appUserView, so the checks below use the
                // registration result, which the condition allows to be null.
                _appUserView = await appUserManager.DoRegistration(new AndroidRessourceManager(this), _appUserView);

                // The chat helper is created only when chat is enabled, a user came back, and that
                // user's email differs from the conference's default app user.
                if (AppThemeProperties.CurrentConference.ChatEnabled && _appUserView != null && _appUserView.Email != AppThemeProperties.CurrentConference.DefaultAppUser.Email)
                {
                    App.CreateChatHelperInstance(ApplicationContext, _appUserView.id);
                }

                _progressDialog.Dismiss();

                Intent i = new Intent(this, typeof(EventListActivity));
                // ClearTop removes any activities above an existing EventListActivity in the task
                // instead of stacking another copy on top.
                i.SetFlags(ActivityFlags.ClearTop);
                StartActivity(i);
                this.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
                Finish();
            }
            catch (InvalidCredentialException)
            {
                // Invalid credentials and missing internet each map to their own message. Any
                // other exception is logged and shown as Unknown.
                OnSignupFailed(SignupMessageType.WrongRegistration);
            }
            catch (NoInternetConnectionException)
            {
                OnSignupFailed(SignupMessageType.NoInternet);
            }
            catch (Exception e)
            {
                LogUtil.Error(this, "An exception occured in the registration process", e);
                OnSignupFailed(SignupMessageType.Unknown);
            }
        }

        private void StoreLastEmailForLogin(string value)
        {
            // Writes "LastEmail" into the "LoginPreferences" file. Commit stores the value
            // synchronously before the method returns.
            ISharedPreferences prefs = GetSharedPreferences("LoginPreferences", FileCreationMode.MultiProcess);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutString("LastEmail", value).Commit();
        }

        public void OnSignupFailed(SignupMessageType messageType)
        {
            // The null check covers failures that occur before any progress dialog exists, such as
            // blank input on the first click.
            if (_progressDialog != null)
            {
                _progressDialog.Dismiss();
            }
            OpenAlertDialogLoginMessage(messageType);
            _buttonSignup.Enabled = true;
        }

        public void OpenAlertDialogLoginMessage(SignupMessageType messageType)
        {
            string popupHeader = "";
            string popupText = "";
            // Unknown and any value not listed both use the default branch.
            switch (messageType)
            {
                case SignupMessageType.NoInternet:
                    popupHeader = StringConfig.connection_error_popup_title;
                    popupText = StringConfig.connection_error_popup_description;
                    break;
                case SignupMessageType.WrongRegistration:
                    popupHeader = StringConfig.wrong_registration_popup_title;
                    popupText = StringConfig.wrong_registration_popup_description;
                    break;
                case SignupMessageType.Unknown:
                default:
                    popupHeader = StringConfig.wrong_registration_popup_title;
                    popupText = StringConfig.wrong_registration_popup_description + "..";
                    break;
            }

            AlertDialog.Builder builder = new AlertDialog.Builder(this, Resource.Style.Fenlarix_ThemeBlack_Dialog_Alert);
            builder.SetTitle(popupHeader)
                    .SetMessage(popupText)
                .SetPositiveButton("Ok", (sender, args) =>
                {
                    // Reads the field at the moment OK is tapped, so it dismisses the alert that
                    // was created most recently.
                    _alertDialogSignupMessage.Dismiss();
                    return;
                });

            _alertDialogSignupMessage = builder.Create();
            _alertDialogSignupMessage.Show();
        }
    }
}
