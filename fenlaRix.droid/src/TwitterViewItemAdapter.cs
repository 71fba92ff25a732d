/*
 * Binds tweets to list rows that show the author, linkified content text and an image downloaded
 * over HTTP. GetView styles each row with the event colours, builds the content through
 * GetSpannableString, and starts an ImageDownloader for the row's image URL. GetSpannableString
 * turns URL, hashtag and profile tokens into clickable spans. Their handler,
 * OpenWebviewClickOnTwitterLink, maps the token to a web address and opens it in
 * SharedWebViewActivity. The image view's Tag holds the URL it is waiting for, and ImageDownloader
 * checks it before showing a result.
 */
using System;
using System.Collections.Generic;
using System.Net;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;

using fenlarix.shared;
using fenlarix.shared.Entities;

namespace fenlaRix.droid
{
    // Twitter List View Item Adapter
    public class TwitterViewItemAdapter : BaseAdapter
    {
        // Class Static Result View Holder
        class ViewHolder : Java.Lang.Object
        {
            public TextView authorName;
            public TextView authorCompany;
            public TextView twitterContent;
            public ImageView tweetImage;
        }

        // Private instance members
        Activity _activity;
        EventView _eventView;
        List<Tweet> _tweetViewsAll;

        // Constructor
        public TwitterViewItemAdapter(Activity activity, List<Tweet> tweetViews, EventView eventView)
        {
            _activity = activity;
            _tweetViewsAll = tweetViews;
            _eventView = eventView;
        }

        // Items Count
        public override int Count
        {
            // Count and GetTweetItem read the list passed in or set by SetData directly; no copy
            // is kept.
            get { return _tweetViewsAll.Count; }
        }

        // Item (View) from List (i.e. Presenter View Instance) from ListView View
        public override Java.Lang.Object GetItem(int position)
        {
            // Android Java Object Return Value
            return null;
        }

        // Return TwitterView item
        public Tweet GetTweetItem(int position)
        {
            // GetItem and GetItemId return null and 0 for every position, so rows fetch tweets by
            // position through this method.
            return _tweetViewsAll[position];
        }

        // Item Id (View Id) from List from ListView View
        public override long GetItemId(int position)
        {
            return 0;
        }

        // Item (View) from ListView View
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ViewHolder holder = null;

            // Get View Holder
            if (convertView == null)
            {
                // Inflate Row Result View
                convertView = _activity.LayoutInflater.Inflate(Resource.Layout.row_tweet_view, parent, false);

                // Define View Holder
                holder = new ViewHolder
                {
                    authorName =    convertView.FindViewById<TextView>(Resource.Id.authorName),
                    twitterContent = convertView.FindViewById<TextView>(Resource.Id.mediaContent),
                    authorCompany = convertView.FindViewById<TextView>(Resource.Id.authorCompany),
                    tweetImage = convertView.FindViewById<ImageView>(Resource.Id.mediaContentTwitter)


                };

                // Set View Holder
                convertView.Tag = holder;
            }
            else
            {
                // Get Result View Holder
                holder = (ViewHolder)convertView.Tag;
            }

            convertView.SetBackgroundColor(EventColors.C3AsColor);

            // Get Tweet View
            var tweetView = GetTweetItem(position);

            // Bind Tweet View to View Holder
            if (tweetView != null)
            {
                FontUtil.StyleAsInlineTitleLarge(EventColors.T3AsColor, holder.authorName);
                holder.authorName.Text = tweetView.Author;

                // Uses Invisible rather than Gone, so the company line still takes its space in
                // the row.
                holder.authorCompany.Visibility = ViewStates.Invisible;

                FontUtil.StyleAsInlineSubTitleSmall(EventColors.T3AsColor, holder.twitterContent);
                // Linkify Urls & Hashtags in Tweet View

                holder.twitterContent.TextFormatted = GetSpannableString(tweetView.Content);
                // LinkMovementMethod lets the clickable spans in the content receive taps.
                holder.twitterContent.MovementMethod = new LinkMovementMethod();
                holder.twitterContent.SetText(GetSpannableString(tweetView.Content), TextView.BufferType.Spannable);

                if (holder.tweetImage != null)
                {
                    // The Tag records the URL this row now waits for. A download started for an
                    // earlier tweet on a recycled row finds a different Tag and does not overwrite
                    // the image.
                    holder.tweetImage.Tag = tweetView.ImageSmall;
                    var asyncTask = new ImageDownloader(holder.tweetImage);
                    // Each bind starts a new download, including rows rebound while scrolling.
                    asyncTask.Execute(tweetView.ImageSmall);

                }

            }

            // Return Row View
            return convertView;
        }

        public void OpenWebviewClickOnTwitterLink(string websiteLink)
        {
            string finalUrl;
            // twitter's hashtag
            if (websiteLink.Contains("#"))
            {
                finalUrl = "https://twitter.com/hashtag/" + websiteLink.Remove(0, 1).Replace(":", "");
            }
            // twitter's profile link
            else if (websiteLink.Contains("@"))
            {
                finalUrl = "https://twitter.com/" + websiteLink.Remove(0, 1).Replace(":", "");
            }
            else
            {
                finalUrl = websiteLink;
            }

            // Opens the resolved address with the event's colours and background, using the same
            // address for URL and ExportURL.
            Intent intent = new Intent(_activity, typeof(SharedWebViewActivity));
            intent.PutExtra("ForegroundColorString", EventColors.T2);
            intent.PutExtra("URL", finalUrl);
            intent.PutExtra("ExportURL", finalUrl);
            intent.PutExtra("BackgroundImagePath", AndroidStorage.ImagePathBackground(_activity, _eventView));
            intent.PutExtra("BackgroundColorFallbackString", EventColors.C2);
            intent.PutExtra("FinishOnNoInternet", true);
            _activity.StartActivity(intent);
            // https://stackoverflow.com/questions/10226300/disable-transition-animation-when-start-new-activity-and-finish-current-one
            _activity.OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
        }

        /// <summary>
        /// Rebuilds the content word by word. It splits on single spaces, drops the empty tokens
        /// that repeated spaces produce, and appends each remaining token with one trailing space.
        /// For "Hi  #tag now" the tokens are Hi, an empty one, #tag and now, giving "Hi #tag now ".
        /// Each span covers only its token, so the trailing space is never clickable. content must
        /// be non-null.
        /// </summary>
        public SpannableStringBuilder GetSpannableString(string content)
        {
            // Splitting on single spaces only. Content with no space gives one token.
            var splitContent = content.Split(' ');

            SpannableStringBuilder builder = new SpannableStringBuilder();

            if (splitContent.Length > 0)
            {
                foreach (string eachString in splitContent)
                {
                    if (!string.IsNullOrEmpty(eachString))
                    {
                        SpannableString sp = new SpannableString(eachString + " ");
                        int spanStart = 0;
                        int spanEnd = eachString.Length;

                        // A token with one of these markers is clickable only if it passes one of
                        // the checks below. Otherwise it is appended as plain text.
                        if ((eachString.Contains(@"http://")) || (eachString.Contains(@"https://")) || (eachString.Contains(@"www.")) || (eachString.Contains(@"#")) || (eachString.Contains(@"@")))
                        {
                            // URL validity is tested before the hashtag and profile checks. Both
                            // clickable branches pass the raw token to the same handler, so
                            // mapping it to an address happens only in
                            // OpenWebviewClickOnTwitterLink.
                            if ((RegexUtilities.IsUrlValid(eachString) && Uri.IsWellFormedUriString(eachString, UriKind.RelativeOrAbsolute)))
                            {
                                NoUnderlineClickableSpan clickableSpan1 = new NoUnderlineClickableSpan(Android.Graphics.Color.MediumBlue);
                                clickableSpan1.Click += v =>
                                {
                                    // The lambda captures this iteration's token, so each span
                                    // opens its own word.
                                    OpenWebviewClickOnTwitterLink(eachString);

                                };
                                sp.SetSpan(clickableSpan1, spanStart, spanEnd, SpanTypes.ExclusiveExclusive);
                                builder.Append(sp);
                            }
                            else if (RegexUtilities.IsValidHashtag(eachString) || RegexUtilities.IsValidateProfile(eachString))
                            {
                                NoUnderlineClickableSpan clickableSpan2 = new NoUnderlineClickableSpan(Android.Graphics.Color.MediumBlue);
                                clickableSpan2.Click += v =>
                                {
                                    OpenWebviewClickOnTwitterLink(eachString);

                                };
                                sp.SetSpan(clickableSpan2, spanStart, spanEnd, SpanTypes.ExclusiveExclusive);
                                builder.Append(sp);
                            }
                            else
                            {
                                builder.Append(sp);
                            }
                        }
                        else
                        {
                            builder.Append(sp);
                        }
                    }
                }
            }

            return builder;
        }


        // Set Data
        public void SetData(List<Tweet> tweetViews)
        {
            // A null list is ignored, and the current data and view stay as they are.
            if (tweetViews != null)
            {
                _tweetViewsAll = tweetViews;

                // Update Data
                NotifyDataSetChanged();
            }
        }

   

        public static Bitmap DownloadtwitterImageAsync(string imageUrl)
        {
            // Downloads synchronously on the calling thread. An empty URL or a failed download
            // returns null, and a download error is only written to the console.
            if (!string.IsNullOrEmpty(imageUrl))
            {
                var webClient = new WebClient();
                var url = new Uri(imageUrl);
                byte[] Urldata = null;
                try
                {
                    Urldata = webClient.DownloadData(url);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Download error!");
                }

                if (Urldata == null) return null;

                return BitmapFactory.DecodeByteArray(Urldata, 0, Urldata.Length);

            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The download runs in DoInBackground on a background thread, and OnPostExecute applies
        /// the result on the UI thread.
        /// </summary>
        public class ImageDownloader : Android.OS.AsyncTask
        {

            string _imageUrl = "";

            // If you use a strong referance of you ImageView, it'll prevent Android to release it when you navigate away and you'll then encounter memory issues.
            private readonly System.WeakReference<ImageView> _imageViewReference;

            public ImageDownloader(ImageView imageView)            {
                _imageViewReference = new System.WeakReference<ImageView>(imageView);
            }

            // PreExecute --> DoInBackground-->onProgressUpdate-->OnPostExceute
            protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] Urls)
            {

                // Only the first argument is used, as the image URL. It is kept for the Tag
                // comparison in OnPostExecute.
                _imageUrl = Urls[0].ToString();


                if (!string.IsNullOrEmpty(_imageUrl))
                {


                    var webClient = new WebClient();
                    var url = new Uri(_imageUrl);
                    byte[] Urldata = null;
                    try
                    {
                        Urldata = webClient.DownloadData(url);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Download error!");
                    }

                    if (Urldata == null) return null;

                    return BitmapFactory.DecodeByteArray(Urldata, 0, Urldata.Length);
                }
                else
                {
                    return null;
                }
            }

            protected override void OnPostExecute(Java.Lang.Object bitmap1)
            {
                using (var mBitMap = (Bitmap)bitmap1)
                {
                    // The bitmap is applied only while the image view is still alive and its Tag
                    // still equals the URL this task downloaded; a recycled row now bound to
                    // another tweet is left alone.
                    if (_imageViewReference != null && _imageViewReference.TryGetTarget(out ImageView imageView) && imageView.Tag?.ToString() == _imageUrl)
                    {
                        if (mBitMap != null)
                        {
                            imageView.SetImageBitmap(mBitMap);
                            imageView.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            // A failed or empty download shows the app icon on a black background
                            // instead of hiding the view.
                            imageView.SetImageResource(Resource.Drawable.appImageIcon);
                            imageView.SetBackgroundColor(Android.Graphics.Color.Black);
                        }

                    }
                }
            }
        }

    }
}
