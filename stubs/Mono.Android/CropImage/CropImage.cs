// Stand-in for the CropImage library's activity: shows the picture at "image-path" and its crop frame (the asked aspect ratio aspectX:aspectY, centred); Save crops it and returns the bitmap under "data".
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
        int _width, _height;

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
            // The crop frame: the largest centred part with the asked aspect ratio (the whole picture without one).
            int aspectX = Intent.GetIntExtra("aspectX", 0), aspectY = Intent.GetIntExtra("aspectY", 0);
            _width = _bitmap.Width;
            _height = _bitmap.Height;
            if (aspectX > 0 && aspectY > 0)
            {
                if ((long)_width * aspectY > (long)_height * aspectX) _width = (int)((long)_height * aspectX / aspectY);
                else _height = (int)((long)_width * aspectY / aspectX);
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
            layout.AddView(new TextView(this) { Text = "crop " + _width + "x" + _height });
            layout.AddView(discard);
            layout.AddView(save);
            SetContentView(layout);
        }

        void Save()
        {
            var cropped = Bitmap.CreateBitmap(_bitmap, (_bitmap.Width - _width) / 2, (_bitmap.Height - _height) / 2, _width, _height);
            var data = new Intent();
            if (Intent.GetBooleanExtra("return-data", false)) data.PutExtra("data", cropped);
            SetResult(Result.Ok, data);
            Finish();
        }
    }
}
