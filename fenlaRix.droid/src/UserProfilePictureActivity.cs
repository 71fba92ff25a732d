/*
 * Takes a profile photo with the camera app, crops it to a square, scales and compresses it into a
 * file, shows a preview and uploads it for the app user. Control passes from OnCreate through
 * DispatchTakePictureIntent, which hands the camera a FileProvider Uri for a temp file.
 * OnActivityResult then starts the cropper for the captured image. When the crop bitmap returns,
 * ScaleAndCompressImage writes it to a second temp file and shows the preview. Confirm uploads
 * that file and Retry starts over. The two temp files are held in fields and removed by
 * DeleteTempPictures before the activity finishes. The caller learns the outcome from the Ok or
 * Canceled result set by FinishThisAcitivityWithResult.
 */
using System;
using System.IO;

using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Provider;
using Android.Graphics;
using Android.Support.V4.App;
using Android.Support.V4.Content;

using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using CropImage;

namespace fenlaRix.droid
{
	[Activity(ScreenOrientation=Android.Content.PM.ScreenOrientation.Landscape, Theme = "@style/Fenlarix.ThemeDefault")]
    public class UserProfilePictureActivity : Activity
    {
        /// <summary>
        /// This is set in OnCreate from the package name. FileProvider.GetUriForFile needs it to
        /// match the authority of the app's declared FileProvider, and CreateImageUri relies on it
        /// being set.
        /// </summary>
        public string FILE_PROVIDER_AUTHORITY;

        /// <summary>
        /// Temp images are created in this subfolder of the app's private FilesDir.
        /// </summary>
        public const string FILE_PATH_IMAGE_AVAILABLE = "images";
        /// <summary>
        /// The request codes tell the capture result apart from the crop result in
        /// OnActivityResult.
        /// </summary>
        const int REQUEST_IMAGE_CAPTURE = 11;
        const int REQUEST_IMAGE_CROP = 22;

		/// <summary>
		/// This file receives the full-size image written by the camera app and is the input to the
		/// cropper.
		/// </summary>
		Java.IO.File _capturedImageFile;
		/// <summary>
		/// This file holds the scaled, compressed crop, which is the file that gets uploaded.
		/// </summary>
		Java.IO.File _croppedImageFile;

        TextView _textViewActivityTitle;
        LinearLayout _linearLayoutLoading;
        LinearLayout _linearLayoutImagePreview;
        ImageView _imageViewPreview;
        Button _buttonRetry;
        Button _buttonConfirm;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

            FILE_PROVIDER_AUTHORITY = ApplicationContext.PackageName + ".fileprovider";

            // Set Layout
            SetContentView(Resource.Layout.activity_user_profile_picture);

            _textViewActivityTitle = FindViewById<TextView>(Resource.Id.textView_activity_title);

            _linearLayoutLoading = FindViewById<LinearLayout>(Resource.Id.layout_linear_profile_picture_loading);
			_linearLayoutImagePreview = FindViewById<LinearLayout>(Resource.Id.layout_linear_profile_picture_preview);
			_imageViewPreview = FindViewById<ImageView>(Resource.Id.imageview_profile_picture_preview);
			_buttonRetry = FindViewById<Button>(Resource.Id.button_profile_picture_retry);
			_buttonConfirm = FindViewById<Button>(Resource.Id.button_profile_picture_confirm);

            _textViewActivityTitle.Text = StringConfig.user_profile_picture_creator_title;

            _buttonRetry.Text = StringConfig.alert_button_caption_retry;
            _buttonConfirm.Text = StringConfig.alert_button_caption_upload;

			FontUtil.StyleAsActivityTitle (Color.Black, _textViewActivityTitle);
			FontUtil.StyleAsButtonText (Color.Black, _buttonRetry, _buttonConfirm);

            _buttonRetry.SetBackgroundColor(Color.White);
            _buttonConfirm.SetBackgroundColor(Color.White);

            _linearLayoutImagePreview.SetBackgroundColor(Color.Gray);

            // Onclick Handlers
            _buttonRetry.Click += delegate
            {
                // Take another picture
                DeleteTempPictures();
                // Deleting first means a retry does not leave the earlier files behind, since new
                // files get new names.
                DispatchTakePictureIntent();
            };

            _buttonConfirm.Click += UploadProfilePicture;

            // Start Intent for taking a picture
			DispatchTakePictureIntent();
		}

		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);

			// Handle programmatically when camera capturing is canceled. Usually by pressing back button.
            if(requestCode == REQUEST_IMAGE_CAPTURE) {
                if (resultCode == Result.Canceled) {
                    LogUtil.Debug(this, "Camera capture was canceled. Received in OnActivity Result.");

                    DeleteTempPictures();

                    // Return without Result.
                    FinishThisAcitivityWithResult(Result.Canceled);
                }
                else
                {
                    // Image has been taken successfully. Call crop action.
                    if (_capturedImageFile != null && _capturedImageFile.Exists())
                    {
                        DispatchCropPictureIntent();
                    }
                    else
                    {
                        // The loading view shown by DispatchTakePictureIntent stays in place after
                        // this toast.
                        Toast.MakeText(this, "Image could not be created.", ToastLength.Short).Show();
                    }
                }
            }
            else if (requestCode == REQUEST_IMAGE_CROP)
            {
                if (resultCode == Result.Canceled)
                {
                    LogUtil.Debug(this, "Crop was canceled. Received in OnActivity Result.");

                    // OK discards the photo and finishes, Cancel reopens the cropper on the same
                    // captured file, and dismissing the dialog also discards and finishes.
                    AlertDialog askToCancelCrop = new AlertDialog.Builder(this, Resource.Style.AlertDialog)
                        .SetTitle(StringConfig.user_profile_picture_reject_taken_picture)
                        .SetPositiveButton(StringConfig.alert_button_caption_ok, (sender, args) => 
                        {
                            DeleteTempPictures();
                            FinishThisAcitivityWithResult(Result.Canceled);
                        })
                        .SetNegativeButton(StringConfig.alert_button_caption_cancel, (sender, args) => 
                        {
                            DispatchCropPictureIntent();
                        })
                        .Create();
                    askToCancelCrop.CancelEvent += (sender, args) => {
                        DeleteTempPictures();
                        FinishThisAcitivityWithResult(Result.Canceled);
                    };
                    askToCancelCrop.Show();
                }
                else
                {
                    // The cropper returns the bitmap in the "data" extra because "return-data" was
                    // set. If it is null, the loading view stays.
                    Bitmap bitmap = data.Extras.GetParcelable("data") as Bitmap;
                    if (bitmap != null) {
                        ScaleAndCompressImage(bitmap);
                    }
                }
            }
		}

        /// <summary>
        /// This is async void: the scaling is awaited, and the views are then updated through
        /// RunOnUiThread.
        /// </summary>
        async void ScaleAndCompressImage(Bitmap bitmap) 
        {
			// Each call creates a new temp file with the "cropped" suffix and keeps only the
			// latest reference.
			_croppedImageFile = CreateImageFile("cropped");
            Bitmap scaledCompressedBitmap = await ImageUtil.ScaleAndCompressProfilePictureAsync(bitmap, _croppedImageFile.AbsolutePath);
            // The local is reassigned so the preview shows the scaled result, not the raw crop.
            bitmap = scaledCompressedBitmap;

            RunOnUiThread(() => {
                HideLoading();
                _imageViewPreview.SetImageBitmap(bitmap);
            });

        }


        async void UploadProfilePicture(object sender, EventArgs args)
        {
            RunOnUiThread(DisplayLoading);

            Toast.MakeText (this, "Image upload running.", ToastLength.Short).Show();

            // The user is loaded through a fresh database connection, and an
            // AndroidRessourceManager on this activity is passed to GetAppUser.
            var appUserManager = new AppUserManager(SQLiteConnectionDB.CreateInstance().conn);
            var appUser = await appUserManager.GetAppUser(new data.AndroidRessourceManager(this));

            try { 
                var uploadfile = new Java.IO.File(_croppedImageFile.AbsolutePath);
                var fileInputStream = new Java.IO.FileInputStream(uploadfile);
                // The buffer is sized to the file's length, and the file is read into it before
                // upload.
                byte[] bitmapData = new byte[uploadfile.Length()];
                fileInputStream.Read(bitmapData);

                await appUserManager.UpdateAppUserImage(appUser, new MemoryStream(bitmapData), _croppedImageFile.Name);
            }
            catch (Exception e)
            {
				// Any upload failure ends the activity with Canceled after the temp files are
				// deleted.
				LogUtil.Error (this, "image upload failed:", e);
				Toast.MakeText (this, "Image upload failed.", ToastLength.Short).Show ();

				DeleteTempPictures();

				FinishThisAcitivityWithResult(Result.Canceled);
				return;
            }

            Toast.MakeText (this, "Image successfully uploaded.", ToastLength.Short).Show ();

            DeleteTempPictures();

            // Ok is returned only after UpdateAppUserImage completed without throwing.
            FinishThisAcitivityWithResult(Android.App.Result.Ok);
        }

		Java.IO.File CreateImageFile(string nameSuffix = "")
		{
			// Create an image file name
			Java.IO.File availableImagesStorageDir = new Java.IO.File (System.IO.Path.Combine (FilesDir.AbsolutePath, FILE_PATH_IMAGE_AVAILABLE));
			// Mkdirs creates the folder and any missing parents, and does nothing when it already
			// exists.
			availableImagesStorageDir.Mkdirs ();

			String timeStamp = DateTime.Now.ToString ("yyyyMMdd_HHmmss");

			// CreateTempFile puts random digits between prefix and suffix, giving names like
			// "JPEG_<timestamp>_<digits>_cropped.jpg", or ending in plain ".jpg" when the suffix
			// is empty.
			return Java.IO.File.CreateTempFile ("JPEG_" + timeStamp + "_", (!string.IsNullOrEmpty (nameSuffix) ? "_" + nameSuffix : "") + ".jpg", availableImagesStorageDir);
		}

        public Android.Net.Uri CreateImageUri(Java.IO.File photoFile)
        {
            // The camera app gets a content Uri, because it cannot write to this app's private
            // files directory through a plain path.
            return FileProvider.GetUriForFile(this, FILE_PROVIDER_AUTHORITY, photoFile);
        }

        void DispatchTakePictureIntent()
        {
            DisplayLoading();

            Intent takePictureIntent = new Intent(MediaStore.ActionImageCapture);

            // A null result means no installed activity handles image capture.
            if (takePictureIntent.ResolveActivity(PackageManager) != null)
            {
                // Resetting first means a failed file creation leaves null, and the camera is then
                // not started.
                _capturedImageFile = null;

                try { 
                    // Create a file on filedirectory/availableimages so that FileProviders knows it...
                    _capturedImageFile = CreateImageFile("");

                } catch (Java.IO.IOException ex) {
                   LogUtil.Error (this, "Could not create image file in external picture directory to store picture to be taken by camera.", ex);
                }

                // If file creation failed, nothing else happens and the loading view stays.
                if (_capturedImageFile != null)
                {
                    // Image file is created. Proceed to create image file Uri and pass it to the camera app.
                    takePictureIntent.PutExtra(MediaStore.ExtraOutput, CreateImageUri(_capturedImageFile));
                    // Start camera in startActivityForResult(). Camera App will return us to OnActivityResult.
                    StartActivityForResult(takePictureIntent, REQUEST_IMAGE_CAPTURE);
                }
            }
            else
            {
                // No camera app available, finish activity.
                Toast.MakeText(this, StringConfig.user_profile_picture_no_camera_app_available, ToastLength.Long).Show();
                FinishThisAcitivityWithResult(Result.Canceled);
            }
        }

        void FinishThisAcitivityWithResult(Result resultCode)
        {
            // Callers include async continuations and dialog callbacks, so setting the result and
            // finishing are posted to the UI thread.
            RunOnUiThread(() => {
                SetResult(resultCode);
                Finish();
            });
        }

        void DispatchCropPictureIntent()
        {
			DisplayLoading();

			// The cropping activity reads the captured image from the "image-path" extra.
			Intent cropIntent = new Intent (this, typeof(CropImage.CropImage));
			cropIntent.PutExtra ("image-path", _capturedImageFile.AbsolutePath);
			// An aspect of 1 to 1 makes the crop square, and "return-data" asks for the result
			// bitmap in the returned intent.
			cropIntent.PutExtra ("aspectX", 1);
			cropIntent.PutExtra ("aspectY", 1);
			cropIntent.PutExtra ("scale", true);
			cropIntent.PutExtra ("return-data", true);

			StartActivityForResult (cropIntent, REQUEST_IMAGE_CROP);
        }

		void DisplayLoading()
		{
			_linearLayoutImagePreview.Visibility = ViewStates.Gone;
			_linearLayoutLoading.Visibility = ViewStates.Visible;
		}

		void HideLoading()
		{
			_linearLayoutLoading.Visibility = ViewStates.Gone;
			_linearLayoutImagePreview.Visibility = ViewStates.Visible;
		}

		void DisplayDialogRejectPhoto()
		{
			// This dialog is used by OnBackPressed: OK discards the photo and finishes with
			// Canceled, while Cancel or any dismissal only closes it.
			AlertDialog.Builder builderRejectPhotoRequest = new AlertDialog.Builder (this, Resource.Style.AlertDialog);
			builderRejectPhotoRequest.SetTitle (StringConfig.user_profile_picture_reject_taken_picture);
			builderRejectPhotoRequest.SetPositiveButton (StringConfig.alert_button_caption_ok, RejectButtonHandler);
			builderRejectPhotoRequest.SetNegativeButton (StringConfig.alert_button_caption_cancel, CancelRejectButtonHandler);

			AlertDialog rejectPhotoAlertDialog = builderRejectPhotoRequest.Create ();
			rejectPhotoAlertDialog.DismissEvent += CancelRejectButtonHandler;
			rejectPhotoAlertDialog.Show ();
		}

		public void RejectButtonHandler(object sender, EventArgs args)
		{
			// Close Dialog
			IDialogInterface dialog = sender as IDialogInterface;
			if(dialog != null)
			dialog.Dismiss();

			DeleteTempPictures ();

			FinishThisAcitivityWithResult (Result.Canceled);
		}

		public void CancelRejectButtonHandler(object sender, EventArgs args)
		{
			// Return user to take upload creator activity (normal state)
			// Close Dialog
			IDialogInterface dialog = sender as IDialogInterface;
			if(dialog != null)
			dialog.Dismiss();
		}

        void DeleteTempPictures()
        {
			// Each file is checked on its own, so either may be missing. The field references are
			// not cleared afterwards.
			if (_capturedImageFile != null && _capturedImageFile.Exists())
			{
				FileInfo capturedFile = new FileInfo (_capturedImageFile.AbsolutePath);
				capturedFile.Delete ();
			}

			if (_croppedImageFile != null && _croppedImageFile.Exists())
			{
				FileInfo croppedFile = new FileInfo (_croppedImageFile.AbsolutePath);
				croppedFile.Delete ();
			}
        }

        public override void OnBackPressed()
        {
            // Ask to discard picture...
            if(_capturedImageFile != null && _capturedImageFile.Exists()) {
                
                FileInfo capturedFile = new FileInfo (_capturedImageFile.AbsolutePath);

                // Ask to discard crop action
                if (capturedFile.Length > 0) {
                    DisplayDialogRejectPhoto ();
                } else {
                    DeleteTempPictures();
                }
            } else
                base.OnBackPressed ();
        }
    }
}
