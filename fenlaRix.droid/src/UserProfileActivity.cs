/*
 * Shows and edits the signed-in user's profile, and lists the events downloaded to the device.
 * OnCreate parses the event list extra and starts an asynchronous reload of the app user behind a
 * progress dialog. It then builds a header (picture, name, email, switch, company, description)
 * and a footer (logout) around a ListView backed by AppUserEventListItemAdapter. Edits are saved
 * when a field loses focus or the switch toggles: the shared _appUserView is changed and sent
 * through AppUserManager, while _isChangingInputFieldDataProgrammatically suppresses saves during
 * programmatic filling. If the adapter reports removal of the event this screen was opened for,
 * back navigation goes to EventListActivity instead of the previous screen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using fenlaRix.droid.data;
using fenlarix.shared;
using fenlarix.shared.CustomExceptions;
using fenlarix.shared.Entities;
using Newtonsoft.Json;
using SQLite.Net;
using System.Threading.Tasks;
using fenlarix.shared.DataAccessLayer;

namespace fenlaRix.droid
{
    [Activity(
        ScreenOrientation = ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.AdjustPan,
        Theme = "@style/Fenlarix.ThemeDefault")]
    public class UserProfileActivity : Activity
    {
        /// <summary>
        /// Extra key whose value is the calling event's Guid as a string; when it is absent,
        /// _callerEventGuid keeps its default value.
        /// </summary>
        public const string INTENT_EXTRA_CALLER_EVENT_GUID = "CallerEvent";
        /// <summary>
        /// Request code that OnActivityResult matches to recognise the return from
        /// UserProfilePictureActivity.
        /// </summary>
        private const int REQUEST_CAPTURE_PROFILE_PICTURE = 235;
        private AppUserView _appUserView;

        private TextView _textViewActivityTitle;
        private ImageView _imageViewAppUserImage;
        private ImageButton _imageButtonTakePicture;
        private EditText _editTextAppUserName;
        private EditText _editTextAppUserEmail;
        private Switch _switchShowPictureInParticipants;
        private EditText _editTextAppUserCompany;
        private EditText _editTextAppUserDescription;
        private TextView _textViewDownloadedEventsTitle;
        private ListView _listViewEvents;
        private Button _buttonLogout;

        /// <summary>
        /// True only while AppUserDataPopulateView writes into the widgets, so the switch and focus
        /// handlers do not treat those writes as user edits and send updates.
        /// </summary>
        private bool _isChangingInputFieldDataProgrammatically;
        /// <summary>
        /// Set when the company field gains focus; SaveChangedDataOnBackPressed uses it to save a
        /// field that is still focused on back, since no focus-loss event has fired. It is cleared
        /// only when a save actually happens.
        /// </summary>
        private bool _appUserCompanyFocused;
        /// <summary>
        /// Text captured when focus arrived, compared on focus loss to detect a change; initialised
        /// to "" so Equals has a non-null receiver before the first focus.
        /// </summary>
        private string _appUserCompanyLastValue = "";
        private bool _appUserDescriptionFocused;
        private string _appUserDescriptionLastValue = "";
        private ProgressDialog _progressDialog;
        private SQLiteConnectionDB _myDbCon;
        private fenlarix.shared.BusinessLayer.AppUserManager _appUserManager;
        private AppUserEventListItemAdapter _appUserEventListItemAdapter;
        private List<EventView> _downloadedEventList;
        /// <summary>
        /// Set only from INTENT_EXTRA_CALLER_EVENT_GUID; OnEventRemoved compares removed events
        /// against it.
        /// </summary>
        private Guid _callerEventGuid;
        /// <summary>
        /// Latches true once the caller's event is removed and never resets, which redirects
        /// OnBackPressed to the event list.
        /// </summary>
        private bool _callerEventRemoved;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Read parameters
            string downloadedEventListJson = Intent.GetStringExtra("List<EventView>JSON");
            if (downloadedEventListJson != null)
            {
                var list = JsonConvert.DeserializeObject<List<EventView>>(downloadedEventListJson);
                // Copies into a new list and turns a null deserialization result into an empty
                // list, so the adapter always receives a non-null list.
                this._downloadedEventList = list != null ? new List<EventView>(list) : new List<EventView>();
            }
            else
            {
                Console.WriteLine("ERROR: UserProfileActivity.cs.OnCreate() EventList not readable from IntentExtra.");
                this._downloadedEventList = new List<EventView>();
            }
    		
            // Get app user from server
            this.StartDownloadingAppUser();
            // StartDownloadingAppUser, called just above, is async void: it shows its dialog and
            // then awaits the load, so unless the load completes synchronously, OnCreate goes on
            // to build the views before the result populates them.
            string callerEventGuidJson = Intent.GetStringExtra(INTENT_EXTRA_CALLER_EVENT_GUID);
            if (!string.IsNullOrEmpty(callerEventGuidJson))
            {
                // The Guid string constructor throws FormatException if the extra is not in a Guid
                // format.
                this._callerEventGuid = new Guid(callerEventGuidJson);
            }

            // Init view
            SetContentView(Resource.Layout.UserProfileLayout);
            this.SetBackgroundImage();

            // Inflated without a parent; they are later added as the list's header and footer, so
            // the whole profile form scrolls together with the event rows.
            View header = LayoutInflater.Inflate(Resource.Layout.UserProfileLayout_Header, null);
            View footer = LayoutInflater.Inflate(Resource.Layout.UserProfileLayout_Footer, null);

            Android.Graphics.Color backgroundOpaqueColor = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T1);
            Android.Graphics.Color titleColor = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T2);
            // T1 tints the camera icon and the logout text, while C1 fills the camera button and
            // logout button backgrounds.
            Android.Graphics.Color backgroundTransparentColor = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.C1);
            ImageView lineA = header.FindViewById<ImageView>(Resource.Id.lineA);
            ImageView lineB = header.FindViewById<ImageView>(Resource.Id.lineB);
            ImageView lineC = header.FindViewById<ImageView>(Resource.Id.lineC);
            lineA.SetBackgroundColor(titleColor);
            lineB.SetBackgroundColor(titleColor);
            lineC.SetBackgroundColor(titleColor);

            this._textViewActivityTitle = header.FindViewById<TextView>(Resource.Id.textViewActivityTitle);
            this._imageViewAppUserImage = header.FindViewById<ImageView>(Resource.Id.imageViewAppUserImage);
            this._imageButtonTakePicture = header.FindViewById<ImageButton>(Resource.Id.imageButtonTakePicture);
            this._editTextAppUserName = header.FindViewById<EditText>(Resource.Id.editTextAppUserName);
            this._editTextAppUserEmail = header.FindViewById<EditText>(Resource.Id.editTextAppUserEmail);
            this._switchShowPictureInParticipants = header.FindViewById<Android.Widget.Switch>(Resource.Id.switchShowPictureInParticipants);
            this._editTextAppUserCompany = header.FindViewById<EditText>(Resource.Id.editTextAppUserCompany);
            this._editTextAppUserDescription = header.FindViewById<EditText>(Resource.Id.editTextAppUserDescription);
            this._textViewDownloadedEventsTitle = header.FindViewById<TextView>(Resource.Id.textViewDownloadedEventsTitle);
            this._listViewEvents = this.FindViewById<ListView>(Resource.Id.listViewEvents);
            this._buttonLogout = footer.FindViewById<Button>(Resource.Id.buttonLogout);

            FontUtil.StyleAsActivityTitle(titleColor, this._textViewActivityTitle);
            FontUtil.StyleAsInputTextMedium(titleColor, this._editTextAppUserName, this._editTextAppUserEmail, this._editTextAppUserCompany, this._editTextAppUserDescription);
            FontUtil.StyleAsInlineSubTitleMedium(titleColor, this._switchShowPictureInParticipants);
            FontUtil.StyleAsInlineTitleLarge(titleColor, this._textViewDownloadedEventsTitle);
            FontUtil.StyleAsButtonText(backgroundOpaqueColor, this._buttonLogout);

            this._imageButtonTakePicture.Drawable.SetColorFilter(backgroundOpaqueColor, PorterDuff.Mode.SrcAtop);
            this._imageButtonTakePicture.SetBackgroundColor(backgroundTransparentColor);
            this._buttonLogout.SetBackgroundColor(backgroundTransparentColor);

            this._textViewActivityTitle.Text = StringConfig.userprofile_title;
            this._switchShowPictureInParticipants.Text = StringConfig.userprofile_show_image_in_participant_list;
            this._textViewDownloadedEventsTitle.Text = StringConfig.userprofile_downloaded_events_title;
            this._editTextAppUserCompany.Hint = StringConfig.user_profile_company_placeholder_text;
            this._editTextAppUserDescription.Hint = StringConfig.user_profile_description_placeholder_text;

            this._buttonLogout.Text = StringConfig.user_profile_logout_button_text;

            // Toggle switch:
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                // The first matching state row wins: checked uses the title colour, disabled uses
                // light gray, and the empty set matches everything else with gray. For example, an
                // enabled, unchecked switch fails the first two rows and gets gray.
                Android.Content.Res.ColorStateList thumbStates = new Android.Content.Res.ColorStateList(
                    new int[][]
                    {
                        new int[] {Android.Resource.Attribute.StateChecked},        // enabled, checked
                        new int[] {-Android.Resource.Attribute.StateEnabled},       // disabled
                        new int[] {}                                // regular
                    },
                    new int[]
                    {
                        (int)titleColor,
                        (int)Android.Graphics.Color.LightGray,
                        (int)Android.Graphics.Color.Gray
                    });
                this._switchShowPictureInParticipants.ThumbTintList = thumbStates;
            }

            // Add button click handling
            this._imageButtonTakePicture.Click += delegate(object sender, EventArgs args)
            {
                Intent profilePictureIntent = new Intent(this, typeof(UserProfilePictureActivity));
                // The result is handled in OnActivityResult, where Result.Ok triggers a fresh user
                // download so the new picture appears.
                this.StartActivityForResult(profilePictureIntent, REQUEST_CAPTURE_PROFILE_PICTURE);
            };

            // The camera button is only visible when the conference enables profile picture
            // upload.
            this._imageButtonTakePicture.Visibility =
                AppThemeProperties.CurrentConference.UploadProfilePictureEnabled
                    ? ViewStates.Visible
                    : ViewStates.Gone;

            // One connection and AppUserManager serve every save from this screen; DeleteEvent
            // creates its own connection instead.
            this._myDbCon = SQLiteConnectionDB.CreateInstance();
            this._appUserManager = new fenlarix.shared.BusinessLayer.AppUserManager(this._myDbCon.conn);

            this._buttonLogout.Click += async delegate
            {
                // Push tags are cleared before GracefulUserLogout runs, and only when push is
                // active for the conference.
                this.UnregisterPush();
                await LogOutUtil.GracefulUserLogout(this);
            };

            this._editTextAppUserName.Click += delegate(object sender, EventArgs args)
            {
                // Tapping name or email hides the soft keyboard, which HideKeyboard only does when
                // some view has focus.
                this.HideKeyboard(this);
            };

            this._editTextAppUserEmail.Click += delegate(object sender, EventArgs args)
            {
                this.HideKeyboard(this);
            };

            this._switchShowPictureInParticipants.CheckedChange += async delegate(object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs args)
            {
                if (!this._isChangingInputFieldDataProgrammatically && this._appUserView != null)
                {
                    // Skipped while no app user is loaded, e.g. before the download finishes.
                    this._appUserView.ShowPicture = args.IsChecked;
                    // UpdateAppUserViewToManager handles its own exceptions, so the toast follows
                    // as soon as that call returns.
                    await this.UpdateAppUserViewToManager();
                    Toast.MakeText(this, StringConfig.userprofile_account_updated, ToastLength.Short).Show();
                }
            };

            // couldn't use editorAction because OnFocusChange is used to handle data change save
            this._editTextAppUserCompany.FocusChange += HandleCompanyEditTextChange;
            // Both handlers treat gaining focus as the start of an edit and losing focus as the
            // moment to save.
            this._editTextAppUserDescription.FocusChange += HandleDescriptionEditTextChange;

            this._listViewEvents.AddHeaderView(header);
            this._listViewEvents.AddFooterView(footer);
            this._appUserEventListItemAdapter = new AppUserEventListItemAdapter(this, this._downloadedEventList);
            // The adapter raises EventRemoved with the event Guid as sender; OnEventRemoved uses
            // it to detect removal of the caller's event.
            this._appUserEventListItemAdapter.EventRemoved += OnEventRemoved;
            this._listViewEvents.Adapter = this._appUserEventListItemAdapter;

            // If the download has not finished, _appUserView is still null here and the default
            // icon is shown; AppUserDataPopulateView calls SetUserImage again once the user
            // arrives.
            this.SetUserImage();
        }

        public void UnregisterPush()
        {
            if (AppThemeProperties.CurrentConference.Push.Active)
            {
                // Removes every tag currently registered on the device, then pushes the change to
                // ElnoNix.
                ElnoNix.UAirship.Shared().PushManager.EditTags().RemoveTags(ElnoNix.UAirship.Shared().PushManager.Tags).Apply();
                ElnoNix.UAirship.Shared().PushManager.UpdateRegistration();
            }
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Cancelled results and other request codes are ignored.
            if ((UserProfileActivity.REQUEST_CAPTURE_PROFILE_PICTURE == requestCode) && (resultCode == Result.Ok))
            {
                this.StartDownloadingAppUser();
            }
        }

        /// <summary>
        /// On focus gain it records the current text. On focus loss it saves only when the change
        /// is not programmatic, a user is loaded, the text differs from the recorded value, and the
        /// new text is non-empty. For example, clearing a previously filled company to "" saves
        /// nothing, and the focused flag stays true, so the back-press check repeats the same test.
        /// </summary>
        private async void HandleCompanyEditTextChange(object sender, View.FocusChangeEventArgs e)
        {
            var theEditBox = sender as EditText;
            if (theEditBox == null)
            {
                return;
            }
            if (e.HasFocus)
            {
                this._appUserCompanyFocused = true;
                this._appUserCompanyLastValue = theEditBox.Text;
            }
            else if (!this._isChangingInputFieldDataProgrammatically && this._appUserView != null && !this._appUserCompanyLastValue.Equals(theEditBox.Text) && theEditBox.Text.Length > 0)
            {
                // Field lost focus and text changed:
                this._appUserCompanyFocused = false;

                // The handler is attached only to this field, so this is the same widget as
                // sender.
                this._appUserView.Company = this._editTextAppUserCompany.Text;

                await this.UpdateAppUserViewToManager();
                Toast.MakeText(this, StringConfig.userprofile_account_updated, ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Same flow as the company handler but without the length check, so clearing the
        /// description to "" is saved.
        /// </summary>
        private async void HandleDescriptionEditTextChange(object sender, View.FocusChangeEventArgs e)
        {
			var theEditBox = sender as EditText;
            if (theEditBox == null)
            {
                return;
            }

			if (e.HasFocus)
			{
				this._appUserDescriptionFocused = true;
				this._appUserDescriptionLastValue = theEditBox.Text;
			}
			else if (!this._isChangingInputFieldDataProgrammatically && this._appUserView != null && !this._appUserDescriptionLastValue.Equals(theEditBox.Text))
			{
				// Field lost focus and text changed:
				this._appUserDescriptionFocused = false;

				this._appUserView.Description = this._editTextAppUserDescription.Text;

				await this.UpdateAppUserViewToManager();
				Toast.MakeText(this, StringConfig.userprofile_account_updated, ToastLength.Short).Show();
			}
        }

        /// <summary>
        /// Shows a cancellable progress dialog, where cancelling backs out of the screen, and then
        /// loads the app user via LoadDataUtil.LoadAppUser. The result decides the outcome: the
        /// default user returns to the event list, a real user fills the form and enables logout,
        /// and null disables logout.
        /// </summary>
        private async void StartDownloadingAppUser()
        {
            // Show dialog:
            this._progressDialog = new ProgressDialog(this, Resource.Style.fenlarix_ProgressDialogStyle);
            this._progressDialog.Indeterminate = true;
            this._progressDialog.SetMessage(StringConfig.loading_message);
            this._progressDialog.CancelEvent += delegate {
				this.OnBackPressed();
            };
            this._progressDialog.Show();

            // Download AppUser from db - or refresh from server
            this._appUserView = await LoadDataUtil.LoadAppUser(this, true);

            // Spinner ausschalten
            this._progressDialog.Dismiss();

            // Reachability is checked after the load, and the alert below does not stop the
            // branching that follows, so the form is still filled from whatever the load returned.
            bool hasInternet = (await ReachabilityUtility.BuildReachabilityUtility()).CheckInternet();
            if (!hasInternet)
            {
                // Internet is not reachable - show message to let the user retry
                AlertDialog alert2 = new AlertDialog.Builder(this, Resource.Style.fenlarix_AlertDialogStyle)
                    .SetTitle(StringConfig.alert_question_title_warning)
                    .SetMessage(StringConfig.alert_message_check_internet)
                    .SetPositiveButton(StringConfig.alert_button_caption_retry, delegate
                    {
                        // Retry reruns the whole sequence, including a new progress dialog that
                        // replaces _progressDialog.
                        this.StartDownloadingAppUser();
                    })
                    .SetNegativeButton(StringConfig.alert_button_caption_cancel, delegate
                    {
                        this.OnBackPressed();
                    })
                    .Create();

                alert2.CancelEvent += delegate
                {
                    this.OnBackPressed();
                };

                alert2.Show();
            }

            // The conference's default user stands for "not logged in", so there is no profile to
            // show.
            if (this._appUserView != null && this._appUserView.Email == AppThemeProperties.CurrentConference.DefaultAppUser.Email)
            {
                // Default dummy app user - without custom name - :
                this.NavigateBackToEventList();
            }
            else if (this._appUserView != null)
            {
                this.AppUserDataPopulateView();
                this._buttonLogout.Enabled = true;
            }
            else
            {
                this._buttonLogout.Enabled = false;
            }
        }

        /// <summary>
        /// Requires a non-null _appUserView. Concatenation turns null parts into empty text, so
        /// FirstName "Ana" with a null LastName shows "Ana ".
        /// </summary>
        private void AppUserDataPopulateView()
        {
            this.SetUserImage();

            this._isChangingInputFieldDataProgrammatically = true;

            this._editTextAppUserName.Text = this._appUserView.FirstName + " " + this._appUserView.LastName;
            this._editTextAppUserEmail.Text = this._appUserView.Email;
            this._switchShowPictureInParticipants.Checked = this._appUserView.ShowPicture;
            this._editTextAppUserCompany.Text = this._appUserView.Company;
            this._editTextAppUserDescription.Text = this._appUserView.Description;

            this._isChangingInputFieldDataProgrammatically = false;
        }

        /// <summary>
        /// Exceptions never leave this method: no connection is ignored, invalid credentials force
        /// a logout, and anything else is swallowed. Callers therefore cannot tell whether the
        /// update reached the server.
        /// </summary>
        private async Task UpdateAppUserViewToManager()
        {
            try
            {
                await this._appUserManager.UpdateAppUser(this._appUserView);
            }
            catch (NoInternetConnectionException)
            {
				// This is a normal situation
            }
            catch (InvalidCredentialException exception)
            {
                LogUtil.Debug(this, "UpdateAppUserViewToManager:", exception);
                await LogOutUtil.InvalidCredentialForceUserLogout(this);
            }
            catch (Exception)
            {
                // Catch all unexpected errors
            }
        }

        /// <summary>
        /// Only Guid senders are considered, and once the flag is true later removals are skipped.
        /// For example, removing the event whose Guid matches _callerEventGuid sets the flag;
        /// removing any other event leaves it false.
        /// </summary>
        private void OnEventRemoved(object guid, EventArgs args)
        {
            if (!this._callerEventRemoved && guid is Guid)
            {
                Guid eventGuid = (Guid) guid;
                this._callerEventRemoved = this._callerEventGuid == eventGuid;
            }
        }

        /// <summary>
        /// With a picture name but no local file yet, nothing changes and the previous image stays.
        /// A found photo is scaled to 100x100 dp and shown with no tint; without a picture name,
        /// the default user icon is tinted with T2.
        /// </summary>
        private void SetUserImage()
        {
            // Set local app user image:
            if (this._appUserView != null && !String.IsNullOrEmpty(this._appUserView.Picture))
            {
                // Path is derived by AndroidStorage from the user; existence is checked because
                // the picture may not have been stored locally.
                string lokaleDateiPfad = AndroidStorage.ImagePathAppUser(this, this._appUserView);
                if (System.IO.File.Exists(lokaleDateiPfad))
                {
                    Bitmap localBitmap = ImageUtil.LoadBitmapScaledDp(this, lokaleDateiPfad, 100, 100);
                    this._imageViewAppUserImage.SetImageBitmap(localBitmap);
                    this._imageViewAppUserImage.SetColorFilter(null);
                    localBitmap.Dispose();
                }
            }
            else
            {
                // Show default background for user image:
                Bitmap localBitmap = ImageUtil.LoadBitmapScaledDp(this, this.Resources, Resource.Drawable.ic_user_white, 100, 100);
                this._imageViewAppUserImage.SetImageBitmap(localBitmap);
                this._imageViewAppUserImage.SetColorFilter(EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T2), PorterDuff.Mode.SrcAtop);
                localBitmap.Dispose();
            }
        }
        
        private void SetBackgroundImage()
        {
            // Set background color, it will be colored by asset image file if available...
            LinearLayout main_view = this.FindViewById<LinearLayout>(Resource.Id.mainView);
            // Unlike the menu screen, the background comes from an asset named by the conference
            // and is not tinted; the fallback is plain colour C2.
            using (Android.Graphics.Drawables.BitmapDrawable localBitmap = ImageUtil.LoadAssetBackgroundBitmapDrawable(this, this.Assets, AppThemeProperties.CurrentConference.Color.BackgroundImageFilename))
            {
                if (localBitmap != null)
                {
                    main_view.Background = localBitmap;
                }
                else
                {
                    main_view.SetBackgroundColor(EventColors.CreateColor(fenlarix.shared.AppThemeProperties.CurrentConference.Color.C2));
                }
            }
        }

        public void HideKeyboard(Activity activity)
        {
            // The service comes from this activity, but the window token comes from the passed
            // activity's focused view; nothing happens without a focused view.
            InputMethodManager inputMethodManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
            if (activity != null && activity.CurrentFocus != null)
            {
                inputMethodManager.HideSoftInputFromWindow(activity.CurrentFocus.WindowToken, HideSoftInputFlags.None);
            }
        }

        /// <summary>
        /// The progress message is the popup text followed directly by the event name. A fresh
        /// connection and EventManager are created per call, and the dialog is dismissed after
        /// every outcome because all exceptions are caught.
        /// </summary>
        public async void DeleteEvent(EventView eventView)
        {
            // Show dialog:
            this._progressDialog = new ProgressDialog(this, Resource.Style.fenlarix_ProgressDialogStyle);
            this._progressDialog.Indeterminate = true;
            this._progressDialog.SetMessage(StringConfig.userprofile_remove_event_popup + eventView.Name);
            this._progressDialog.Show();

            // 1. send updated data to server
            SQLiteConnectionDB myDb = SQLiteConnectionDB.CreateInstance();
            fenlarix.shared.EventManager eventManager = new fenlarix.shared.EventManager(myDb.conn);
            AndroidRessourceManager ressourceManager = new AndroidRessourceManager(this);

            try
            {
                // deleteEventAlso is passed as false, so the event stays in the list, marked as
                // not downloaded.
                await eventManager.DeleteSingleEvent(ressourceManager, eventView, deleteEventAlso: false);
            }
            catch (NoInternetConnectionException)
            {
				// This is a normal situation
            }
            catch (InvalidCredentialException exception)
            {
                LogUtil.Debug(this, "DeleteEvent:", exception);
                await LogOutUtil.InvalidCredentialForceUserLogout(this);
            }
            catch (Exception)
            {
				// Catch all unexpected errors
			}

            this._progressDialog.Dismiss();
        }

        private void SaveChangedDataOnBackPressed()
        {
            if (this._appUserCompanyFocused)
            {
                // Synthesises a focus-loss event so the normal save path and its change checks
                // run; the handlers are async void, so their saves continue after navigation
                // starts.
                this.HandleCompanyEditTextChange(this._editTextAppUserCompany, new View.FocusChangeEventArgs(false));
            }
            if (this._appUserDescriptionFocused)
            {
                this.HandleDescriptionEditTextChange(this._editTextAppUserDescription, new View.FocusChangeEventArgs(false));
            }
        }

        private void NavigateBackToEventList()
        {
            Intent myIntent = new Intent(this, typeof(EventListActivity));
            // ClearTop finishes activities above an existing EventListActivity in the task,
            // returning to it rather than stacking a new copy on top.
            myIntent.SetFlags(ActivityFlags.ClearTop);
            this.StartActivity(myIntent);
        }

        public override void OnBackPressed()
        {
            // Saving must come before leaving, because the pending field edits are only detected
            // while the flags are still set.
            this.SaveChangedDataOnBackPressed();

            if (this._callerEventRemoved)
            {
                this.NavigateBackToEventList();
            }
            else
            {
                base.OnBackPressed();
            }

            this.OverridePendingTransition(Resource.Animation.anim_slide_in_reverse, Resource.Animation.anim_hold);
            // Collects generations 0 and 1 after leaving, to reclaim the bitmaps and views this
            // screen allocated.
            GC.Collect(1);
        }
    }
}
