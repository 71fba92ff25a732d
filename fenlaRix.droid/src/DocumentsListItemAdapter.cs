/*
 * Binds an event's documents to a list: each row shows the title, the size, the file extension
 * and, if there is one, the author with a photo, all coloured from EventColors. The adapter keeps
 * the full list and a filtered copy. Count, GetDocumentView and GetView all read the filtered
 * copy, which SetData, FilterDocuments and GetFilteredData replace. Tapping a row stores the
 * document in _selectedDocument and shows a confirmation dialog. Its OK button either opens the
 * link in SharedWebViewActivity through a Google Docs viewer URL or, for .mp4 links, checks
 * internet reachability and hands the link to a video player app. The dialog fields and the
 * selection field are shared by these handlers, so only one selection is tracked at a time.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Widget;
using Android.Graphics;
using System.IO;
using Android.Views;

using fenlarix.shared.Entities;

using AndroidUri = Android.Net.Uri;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using System.Threading.Tasks;
using fenlarix.shared;

namespace fenlaRix.droid
{
    public class DocumentsListItemAdapter : BaseAdapter
    {
        /// <summary>
        /// Wait before retrying the reachability check, used only when the user taps Retry on the
        /// no-internet dialog.
        /// </summary>
        const int NO_INTERNET_RETRY_DELAY_MS = 1000;
        Activity _activity;
        /// <summary>
        /// Unfiltered source list; filtering always starts from this list, so clearing a search
        /// restores every document.
        /// </summary>
        List<DocumentView> _docviewsAll ;
        EventView _eventView;
        /// <summary>
        /// Holds the event id as a string, set once in the constructor.
        /// </summary>
        public String needEventGUID;
        /// <summary>
        /// List actually displayed; it is a separate list object from _docviewsAll, so replacing it
        /// on a search never changes the source list.
        /// </summary>
        List<DocumentView> _docViewsFiltered = null; 

        AlertDialog _selectedDocumentAlertDialog;
        /// <summary>
        /// Document from the last row tap, read later by the dialog and video handlers when the
        /// user answers.
        /// </summary>
        DocumentView _selectedDocument;

        AlertDialog _noIntentAvailableAlertDialog;
        /// <summary>
        /// Intent with only the link and no MIME type, kept so the OK button of the no-player
        /// dialog can start it later.
        /// </summary>
        Intent _downloadVideoIntent;

        public DocumentsListItemAdapter(Activity activity, List<DocumentView> docviews, EventView  eventView )
        {
            _activity = activity;
            _docviewsAll = docviews;
            _eventView = eventView;
            this.needEventGUID = _eventView.id.ToString();
            // A new list object is made so the filtered view and the source list are separate
            // lists.
            _docViewsFiltered = new List<DocumentView>(_docviewsAll) ;

        }

        public override int Count
        {
            get { return _docViewsFiltered.Count; }
        }

        /// <summary>
        /// Always returns null, and GetItemId always returns 0; row data is read through
        /// GetDocumentView instead.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            return 0;

        }

        /// <summary>
        /// Indexes the filtered list, so a position outside the current filtered count throws.
        /// </summary>
        public DocumentView GetDocumentView(int position)
        {           
            return _docViewsFiltered[position];
        }


        /// <summary>
        /// Caches the row's child views in the row's Tag, so a recycled row is not searched with
        /// FindViewById again.
        /// </summary>
        private class ViewHolder : Java.Lang.Object
        {
            public TextView DocumentTitle;
            public TextView FileType;
            public TextView AuthorName;
            public TextView FileSize;
            public ImageView speakerImage;
        }

        /// <summary>
        /// Because rows are recycled, every field branch below sets Visibility explicitly;
        /// otherwise a row reused from a document with a size or author would keep showing those
        /// views.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ViewHolder holder;
            if (convertView == null) // no view to re-use, create new
            {
                convertView = _activity.LayoutInflater.Inflate(Resource.Layout.documentslist_item, parent, false);

                holder = new ViewHolder
                {
                    DocumentTitle = convertView.FindViewById<TextView> (Resource.Id.documentFilename),
                    FileType = convertView.FindViewById<TextView>(Resource.Id.documentSubtitle),
                    AuthorName = convertView.FindViewById<TextView>(Resource.Id.documentSpeakerName),
                    speakerImage = convertView.FindViewById<ImageView>(Resource.Id.documentSpeakerImageView),
                    FileSize = convertView.FindViewById<TextView>(Resource.Id.documentSizeStatus),

                 };
                convertView.Tag = holder;  // Set tag so we can find the control views later
            }
            else
            {
                holder = (ViewHolder)convertView.Tag; // Reused View/Holder pair, we can get all found view controls from holder.
            }


            var _documentView = GetDocumentView(position);

            if(_documentView != null)
            {
                convertView.SetBackgroundColor(EventColors.C3AsColor);

                //------------------------------------
                // Set Document DocumentTitle
                holder.DocumentTitle.Text = _documentView.Title;
                FontUtil.StyleAsInlineTitleMedium(EventColors.T3AsColor, holder.DocumentTitle);
                //------------------------------------




                // Set FileSize
                if (_documentView.Size != 0)
                {
                    // The byte count is turned into display text by MeasureUtil after a configured
                    // prefix.
                    holder.FileSize.Text = StringConfig.documents_size_prefix + MeasureUtil.ConvertBytesToFormatString(_documentView.Size);
                    FontUtil.StyleAsStandardText(EventColors.T3AsColor, holder.FileSize);
                    holder.FileSize.Visibility = ViewStates.Visible;
                }
                else
                {
                    // A size of 0 is treated as unknown, and the size line is removed from the
                    // layout.
                    holder.FileSize.Visibility = ViewStates.Gone;
                }

                //-----------------------------------


             
                // Set FileType
                if (_documentView.Type != null)
                {
                    // The type label comes from the link's extension, not from Type, which only
                    // decides whether the line is shown. For example, "a/report.pdf" gives ".pdf",
                    // shown as "pdf". A null link gives null, replaced by " ", which Substring(1)
                    // turns into an empty label.
                    string temp_str = System.IO.Path.GetExtension(_documentView.Hyperlink) ?? " ";
                    holder.FileType.Text = StringConfig.documents_type_prefix + (temp_str.Length > 0 ? temp_str.Substring(1) : temp_str);
                    FontUtil.StyleAsStandardText(EventColors.T3AsColor, holder.FileType);
                    holder.FileType.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.FileType.Visibility = ViewStates.Gone;
                }



                // -------------------------------------
                // Set Author
                if (_documentView.SpeakerObj != null)
                {
                    // The author label is a fixed English literal here, unlike the other labels,
                    // which come from StringConfig.
                    holder.AuthorName.Text = "Author:  " + _documentView.SpeakerObj.FullName;
                    FontUtil.StyleAsStandardText(EventColors.T3AsColor, holder.AuthorName);
                    holder.AuthorName.Visibility = ViewStates.Visible;

                    // The photo is shown only if a file for this speaker already exists in local
                    // storage; nothing is downloaded here.
                    var _imagepath = AndroidStorage.ImagePathSpeaker(_activity, _eventView, _documentView.SpeakerObj);

                    try
                    {
                        if(System.IO.File.Exists(_imagepath))

                        {
                            using(var _b = ImageUtil.LoadBitmapScaledDp(_activity,_imagepath, 60, 60))
                            {
                                holder.speakerImage.SetImageBitmap(_b);
                                holder.speakerImage.Visibility = ViewStates.Visible;;

                            }

                        }
                        else 
                            holder.speakerImage.Visibility = ViewStates.Gone;

                    }
                    catch (Exception ex)
                    {

                        // A failure while loading the bitmap is only written to the console, and
                        // the row is still returned.
                        Console.WriteLine(ex.Message);
                    }

                }
                else
                {
                    holder.AuthorName.Visibility = ViewStates.Gone;
                    holder.speakerImage.Visibility = ViewStates.Gone;
                }
                //----------------------------------------------
            }
            return convertView;
        }//End of GetView

        // Fires when user taps Document title
        public void DocumentItemClickHandler(Object sender, AdapterView.ItemClickEventArgs e)
        {
            // Find the Document being tapped
            _selectedDocument = GetDocumentView(e.Position);

            // Rows without a link or with size 0 do nothing when tapped, and no dialog appears.
            if (!String.IsNullOrEmpty(_selectedDocument.Hyperlink) && _selectedDocument.Size != 0)
            {
                var _filesize = MeasureUtil.ConvertBytesToFormatString(_selectedDocument.Size);
                // Any dialog still open from an earlier tap is closed before the field is
                // overwritten, so at most one confirmation dialog is tracked.
                _selectedDocumentAlertDialog?.Dismiss();
                _noIntentAvailableAlertDialog?.Dismiss();



                // The extension comparison is exact and case-sensitive, so ".MP4" takes the
                // document branch.
                if (System.IO.Path.GetExtension(_selectedDocument.Hyperlink) == ".mp4")
                {
                    var _title = StringConfig.documents_popup_title + " " + _filesize;
                    var _subtitle = StringConfig.documents_popup_subtitle;

                    _selectedDocumentAlertDialog = new AlertDialog.Builder(_activity, Resource.Style.Fenlarix_MyAlertDialogTheme)
                          .SetTitle(_title)
                          .SetMessage(_subtitle)
                    .SetPositiveButton(StringConfig.alert_button_caption_ok, (o, args) => {
                        // Passes true to skip the retry delay, because this is the first attempt.
                        CheckInternetConnectionAndOpenVideo(true);
                    })
                    .SetNegativeButton(StringConfig.alert_button_caption_cancel, DocumentVideoItemDialogNegativeButtonHandler)
                      .Create();
                    _selectedDocumentAlertDialog.Show();
                }
                else
                {
                    var _title = StringConfig.documents_popup_title + " " + _filesize;
                    var _subtitle = StringConfig.documents_popup_subtitle;

                    _selectedDocumentAlertDialog = new AlertDialog.Builder(_activity, Resource.Style.Fenlarix_MyAlertDialogTheme)
                            .SetTitle(_title)
                            .SetMessage(_subtitle)
                            .SetPositiveButton(StringConfig.alert_button_caption_ok, DocumentItemDialogPositiveButtonHandler)
                            .SetNegativeButton(StringConfig.alert_button_caption_cancel, DocumentItemDialogNegativeButtonHandler)
                            .Create();
                    _selectedDocumentAlertDialog.Show();
                }

            }
        }

        /// <summary>
        /// This method is async void, so callers don't wait for it and its exceptions are not
        /// returned to them. With noDelay false (Retry), it first waits NO_INTERNET_RETRY_DELAY_MS,
        /// which is 1000 ms.
        /// </summary>
        protected async void CheckInternetConnectionAndOpenVideo(bool noDelay = false)
        {
            _selectedDocumentAlertDialog?.Dismiss();

            if (!noDelay)
            {
                await Task.Delay(NO_INTERNET_RETRY_DELAY_MS);
            }

            // Local file links skip the reachability check.
            if (_selectedDocument.Hyperlink.StartsWith("file:///")) //Always available from Android Storage
            {
                OpenSelectedVideo();
                return;
            }

            // Without internet, the user gets a dialog whose Retry button calls this method again
            // with the delay, repeating until there is a connection or the user cancels.
            var _reach = await ReachabilityUtility.BuildReachabilityUtility();
            if (!_reach.CheckInternet())
            {
                var _noInternetConnectionAlertDialog = new AlertDialog.Builder(_activity, Resource.Style.Fenlarix_MyAlertDialogTheme)
                    .SetTitle(StringConfig.alert_question_title_warning)
                    .SetMessage(StringConfig.alert_message_check_internet)
                    .SetPositiveButton(StringConfig.alert_button_caption_retry, (sender, args) => { CheckInternetConnectionAndOpenVideo(false); })
                    .SetNegativeButton(StringConfig.alert_button_caption_cancel, (sender, args) => { return; })
                    .Create();
                // Cancel and back-press handlers do nothing beyond the default dismiss, which ends
                // the retry loop.
                _noInternetConnectionAlertDialog.CancelEvent += (sender, args) => { return; };
                _noInternetConnectionAlertDialog.Show();
            }
            else
            {
                OpenSelectedVideo();
            }
        }

        // Fires when user taps Dialog OK button
        public void DocumentItemDialogPositiveButtonHandler(Object sender, DialogClickEventArgs e)
        {
            var webActivity = new Intent(_activity, typeof(SharedWebViewActivity));
             webActivity.PutExtra("ForegroundColorString", EventColors.T2);
            // The document link is appended to the viewer URL as it is, so the web activity
            // displays a Google Docs rendering of the file.
            webActivity.PutExtra("URL", "http://docs.google.com/gview?embedded=true&url=" + _selectedDocument.Hyperlink);
            // An ExportURL extra is added only when the current conference allows exporting
            // documents.
            if (AppThemeProperties.CurrentConference.DocumentExportAllowed)
            {
                webActivity.PutExtra("ExportURL", _selectedDocument.Hyperlink);
            }
            webActivity.PutExtra ("BackgroundImagePath", AndroidStorage.ImagePathBackground(_activity, _eventView));
            webActivity.PutExtra("BackgroundColorFallbackString", EventColors.C2);
            // The flag asks the web activity to close when there is no internet.
            webActivity.PutExtra("FinishOnNoInternet", true);
            _activity.StartActivity(webActivity);
            _activity.OverridePendingTransition(Resource.Animation.movebg, Resource.Animation.fadeout);

            _selectedDocumentAlertDialog?.Dismiss();
        }

        // Fires when user taps Dialog CANCEL button
        public void DocumentItemDialogNegativeButtonHandler(Object sender, DialogClickEventArgs e)
        {
            _selectedDocumentAlertDialog?.Dismiss();
        }

        // Fires when user taps Dialog OK button
        public void DocumentVideoItemDialogPositiveButtonHandler(Object sender, DialogClickEventArgs e)
        {
            _selectedDocumentAlertDialog?.Dismiss();
            OpenSelectedVideo();
        }

        private void OpenSelectedVideo()
        {
            var playVideoIntent = new Intent(Intent.ActionView);
            // Sets both the data and the "video/mp4" type so that only apps that declare they can
            // play MP4 videos match.
            playVideoIntent.SetDataAndType(AndroidUri.Parse(_selectedDocument.Hyperlink), "video/mp4");

            if (IsIntentHandlingAvailable(_activity, playVideoIntent))
            {
                _activity.OverridePendingTransition(Resource.Animation.movebg, Resource.Animation.fadeout);
                _activity.StartActivity(playVideoIntent);
            }
            else
            {
                // The fallback intent carries only the URI, with no type, so any app able to view
                // the link, such as a browser, can match it.
                _downloadVideoIntent = new Intent(Intent.ActionView);
                _downloadVideoIntent.SetData(AndroidUri.Parse(_selectedDocument.Hyperlink));
                var _questionTitle = StringConfig.alert_question_title_information;
                var _messageText = StringConfig.document_video_download_no_player_app_available;
                _noIntentAvailableAlertDialog = new AlertDialog.Builder(_activity, Resource.Style.Fenlarix_MyAlertDialogTheme)
                    .SetTitle(_questionTitle)
                    .SetMessage(_messageText)
                    .SetPositiveButton(StringConfig.alert_button_caption_ok,(o, args) => {
                        // Resolution is checked again at tap time, and a toast explains when no
                        // app can open the link.
                        if (IsIntentHandlingAvailable(_activity,_downloadVideoIntent))
                        {
                            _activity.OverridePendingTransition(Resource.Animation.movebg, Resource.Animation.fadeout);
                            _activity.StartActivity(_downloadVideoIntent);
                        }
                        else
                        {
                            Toast.MakeText(_activity, "There is no browser app on your device. Process cancelled.", ToastLength.Long).Show();
                        }
                    })
                    .SetNegativeButton(StringConfig.alert_button_caption_cancel, (o, args) =>
                    {
                        _noIntentAvailableAlertDialog.Dismiss();
                    }).Create();
                _noIntentAvailableAlertDialog.Show();
            }
        }

        public static bool IsIntentHandlingAvailable(Context context, Intent testIntent)
        {
            // ResolveActivity returns null when no installed activity matches the intent, so this
            // is true only if StartActivity has a target.
            return context.PackageManager.ResolveActivity(testIntent, 0) != null;
        }

        // Fires when user taps Dialog CANCEL button
        public void DocumentVideoItemDialogNegativeButtonHandler(Object sender, DialogClickEventArgs e)
        {
            _selectedDocumentAlertDialog?.Dismiss();
        }

        /// <summary>
        /// Replaces the source list and resets any active filter by showing a full copy.
        /// </summary>
        public void SetData(List<DocumentView> docviews)
        {
            _docviewsAll = docviews;
            _docViewsFiltered = new List<DocumentView>(_docviewsAll);
            NotifyDataSetChanged();
        }

        /// <summary>
        /// A null or empty search shows all documents; otherwise PerformSearchManager builds the
        /// filtered list from the full list. Both branches notify the list view to redraw.
        /// </summary>
        public void FilterDocuments(string search)
		{
			if (!String.IsNullOrEmpty(search))
			{ 
				_docViewsFiltered = PerformSearchManager.GetFilteredList(search, _docviewsAll, true);
				NotifyDataSetChanged();
			}
			else {
				_docViewsFiltered = new List<DocumentView>(_docviewsAll);
				NotifyDataSetChanged();
			}

		}

		/// <summary>
		/// Replaces the displayed list in the same way as FilterDocuments and returns it, but does
		/// not call NotifyDataSetChanged.
		/// </summary>
		public List<DocumentView> GetFilteredData(String search)
		{

			if (!String.IsNullOrEmpty(search))
			{
				_docViewsFiltered = PerformSearchManager.GetFilteredList(search, _docviewsAll, true);
			}
			else {
				_docViewsFiltered = new List<DocumentView>(_docviewsAll);
			}

            return _docViewsFiltered;
		}


    }
}
