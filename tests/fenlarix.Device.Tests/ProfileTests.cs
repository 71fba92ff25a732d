/*
 * Profile tests sign in as Anna through the app menu, then edit the profile, take a picture or log
 * out, checking the screen each DeviceSession command returns. SignedIn and OpenProfile repeat the
 * menu path each test needs. SignedIn can also download the sample conference, so that the profile
 * lists it among the user's events. PictureLine and TempPictures let a test compare the profile
 * picture before and after, and confirm that no temporary picture files are left in the app's data
 * folder.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace fenlarix.Device.Tests
{
    public class ProfileTests
    {
        /// <summary>
        /// Toast the app shows after a profile field is saved; tests look for it in the returned
        /// screens.
        /// </summary>
        const string Updated = "toast: Mein Account wurde aktualisiert";

        /// <summary>A device signed in as Anna from the app menu, optionally with the Sample Conference downloaded.</summary>
        static DeviceSession SignedIn(bool download)
        {
            var device = new DeviceSession();
            device.Do("click imageButtonEventListMenu");
            device.Do("click Profil");
            device.Do("type login_email anna@events.example");
            device.Do("type login_password anna-secret");
            device.Do("click login_login");
            // The download opens the event from the list, confirms Herunterladen and goes back to
            // the event list.
            if (download)
            {
                device.Do("click Sample Conference 2026");
                device.Do("button Herunterladen");
                device.Do("back");
            }
            return device;
        }

        static string OpenProfile(DeviceSession device)
        {
            device.Do("click imageButtonEventListMenu");
            return device.Do("click Profil");
        }

        /// <summary>
        /// Directory.GetFiles throws if files/images does not exist, so the app must have created
        /// that folder by the time this is called.
        /// </summary>
        static string[] TempPictures(DeviceSession device) => Directory.GetFiles(Path.Combine(device.DataFolder, "files", "images"));

        [Fact]
        public void ProfileSavesEditsOnFocusLossAndDeletesADownloadedEvent()
        {
            using var device = SignedIn(download: true);
            var screen = OpenProfile(device);
            Assert.Contains("#editTextAppUserName \"Anna Berger\"", screen);
            Assert.Contains("#editTextAppUserEmail \"anna@events.example\"", screen);
            Assert.Contains("#listItemUserEvents_textViewName \"Sample Conference 2026\"", screen);

            // The company text is only typed here; the following type command moves the focus away
            // and triggers its save.
            device.Do("type editTextAppUserCompany ACME Labs");
            // Each field saves when it loses the focus; an emptied company is not saved, not even on back.
            Assert.Contains(Updated, device.Do("type editTextAppUserDescription Builds rockets."));
            Assert.Contains(Updated, device.Do("type editTextAppUserCompany"));
            // The switch hides Anna's picture in the participant list; its state is reported as
            // [off].
            Assert.Contains("[off]", device.Do("click switchShowPictureInParticipants"));
            device.Do("back");
            device.Do("back");
            device.Do("click Sample Conference 2026");
            screen = device.Do("click Teilnehmer");
            // The participant list still shows ACME Labs, so the emptied value typed afterwards
            // was never saved.
            Assert.Contains("#textView_company \"ACME Labs\"", screen);
            Assert.Contains("#textView_description \"Builds rockets.\"", screen);
            device.Do("back");
            device.Do("back");

            // The profile loads the user from the stand-in again.
            screen = OpenProfile(device);
            Assert.Contains("#editTextAppUserCompany \"ACME Labs\"", screen);
            Assert.Contains("#editTextAppUserDescription \"Builds rockets.\"", screen);
            // The picture switch is still off after reloading.
            Assert.Contains("[off]", screen);
            // Deleting the event removes its row from the profile's event list.
            Assert.DoesNotContain("listItemUserEvents_textViewName", device.Do("click listItemUserEvents_imageDelete"));
            device.Do("back");
            screen = device.Do("back");
            Assert.Contains("== EventListActivity", screen);
            // Back on the event list, the conference no longer carries the downloaded marker.
            Assert.DoesNotContain("cli_iv_downloaded", screen);
        }

        [Fact]
        public void ProfilePictureIsTakenCroppedSquareAndUploaded()
        {
            using var device = SignedIn(download: false);
            // Before any capture, the profile shows no 256x256 picture.
            Assert.DoesNotContain("[image 256x256]", PictureLine(OpenProfile(device)));
            Assert.Contains("opened: android.media.action.IMAGE_CAPTURE", device.Do("click imageButtonTakePicture"));
            var screen = device.Do("click Take picture");
            // The camera delivers a 1280x960 photo, and the crop is the 960x960 square of its
            // shorter side.
            Assert.Contains("[image 1280x960]", screen);
            Assert.Contains("\"crop 960x960\"", screen);
            // Saving the crop shows a 256x256 preview.
            Assert.Contains("#imageview_profile_picture_preview [image 256x256]", device.Do("click Save"));
            // Retry reopens the camera, and the second capture replaces the first.
            Assert.Contains("opened: android.media.action.IMAGE_CAPTURE", device.Do("click button_profile_picture_retry"));
            device.Do("click Take picture");
            device.Do("click Save");

            // Confirming uploads the picture and returns to the profile with the new picture and a
            // toast.
            screen = device.Do("click button_profile_picture_confirm");
            Assert.Contains("== UserProfileActivity", screen);
            Assert.Contains("#imageViewAppUserImage [image 256x256]", screen);
            Assert.Contains("toast: Image successfully uploaded.", screen);
            // The upload leaves no temporary picture files behind.
            Assert.Empty(TempPictures(device));
        }

        [Fact]
        public void CancellingTheCameraOrTheCropLeavesThePictureUnchanged()
        {
            using var device = SignedIn(download: false);
            var before = PictureLine(OpenProfile(device));
            device.Do("click imageButtonTakePicture");
            // Leaving the camera with back returns to the profile with nothing changed.
            Assert.Contains("== UserProfileActivity", device.Do("back"));

            device.Do("click imageButtonTakePicture");
            device.Do("click Take picture");
            // Discarding a photo first asks for confirmation.
            Assert.Contains("[dialog] Aufgenommenes Foto verwerfen?", device.Do("click Discard"));
            // Abbrechen cancels the discard and stays on the crop screen.
            Assert.Contains("== CropImage", device.Do("button Abbrechen"));
            device.Do("click Discard");
            // Ok confirms the discard and returns to the profile.
            var screen = device.Do("button Ok");
            Assert.Contains("== UserProfileActivity", screen);
            Assert.Equal(before, PictureLine(screen));
            Assert.Empty(TempPictures(device));
        }

        /// <summary>
        /// Single throws unless exactly one line of the screen shows the profile picture.
        /// </summary>
        static string PictureLine(string screen) => screen.Split('\n').Single(line => line.Contains("#imageViewAppUserImage [image"));

        [Fact]
        public void LogoutClearsTheUserAndTheDownloadedEvents()
        {
            using var device = SignedIn(download: true);
            OpenProfile(device);
            // Logout goes straight to the login screen.
            Assert.Contains("== LoginActivity", device.Do("click buttonLogout"));

            var screen = device.Do("back");
            Assert.Contains("== EventListActivity", screen);
            Assert.DoesNotContain("cli_iv_downloaded", screen);
            // The default user has no chat and no profile.
            Assert.DoesNotContain("imageButtonEventListChat", screen);
            device.Do("click imageButtonEventListMenu");
            // Without a signed-in user, the profile entry leads to login again.
            Assert.Contains("== LoginActivity", device.Do("click Profil"));
        }
    }
}
