// Stand-in for the CropImage library's activity: shows the picture at "image-path"; Save crops it to the asked aspect ratio (aspectX:aspectY, centred) and returns the bitmap under "data".
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace CropImage
{
    [Activity(Label = "CropImage")]
    public partial class CropImage : Activity
    {
        Bitmap _bitmap;

        protected internal override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _bitmap = BitmapFactory.DecodeFile(Intent.GetStringExtra("image-path"));
            if (_bitmap == null)
            {
                SetResult(Result.Canceled);
                Finish();
                return;
            }
            var layout = new LinearLayout(this) { Orientation = Orientation.Vertical };
            var image = new ImageView(this);
            image.SetImageBitmap(_bitmap);
            var save = new Button(this) { Text = "Save" };
            var discard = new Button(this) { Text = "Discard" };
            save.Click += (s, e) => Save();
            discard.Click += (s, e) =>
            {
                SetResult(Result.Canceled);
                Finish();
            };
            layout.AddView(image);
            layout.AddView(discard);
            layout.AddView(save);
            SetContentView(layout);
        }

        /// <summary>The largest centred part with the asked aspect ratio (the whole picture without one).</summary>
        void Save()
        {
            int aspectX = Intent.GetIntExtra("aspectX", 0), aspectY = Intent.GetIntExtra("aspectY", 0);
            int width = _bitmap.Width, height = _bitmap.Height;
            if (aspectX > 0 && aspectY > 0)
            {
                if ((long)width * aspectY > (long)height * aspectX) width = (int)((long)height * aspectX / aspectY);
                else height = (int)((long)width * aspectY / aspectX);
            }
            var cropped = Bitmap.CreateBitmap(_bitmap, (_bitmap.Width - width) / 2, (_bitmap.Height - height) / 2, width, height);
            var data = new Intent();
            if (Intent.GetBooleanExtra("return-data", false)) data.PutExtra("data", cropped);
            SetResult(Result.Ok, data);
            Finish();
        }
    }
}
