/*
 * Supplies the speaker rows on a session detail screen: photo, name, company, optional description
 * and a connect icon. A row is enabled for tapping, and shows the tinted connect icon, only when
 * ConnectAlertDialogFragment counts at least one social media entry for that speaker. The same
 * count drives both IsEnabled and the icon's visibility, so rows the user can tap are the ones
 * that show the icon. Rows reuse recycled views through a ViewHolder kept in the view's Tag.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Widget;
using Android.Views;
using Android.Graphics;

using fenlarix.shared.Entities;

using Java.Util;


using Java.Lang;
using Android.Support.V4.App;

namespace fenlaRix.droid
{

	public class SessionDetailsSpeakerItemAdapter : BaseAdapter
	{
		FragmentActivity _activity;
		List<UserView> _allSpeakerUserViews;
		private EventView _eventView;

		public SessionDetailsSpeakerItemAdapter(FragmentActivity activity,List<UserView> allSpeakerUserViews, EventView eventViewView)
		{
			this._activity = activity;
			this._allSpeakerUserViews = allSpeakerUserViews;
			this._eventView = eventViewView;
		}

		public override int Count
		{
			get { return _allSpeakerUserViews.Count; }
		}
		/// <summary>
		/// Always returns null, and GetItemId always returns 0; row data is read through
		/// GetSpeakerItem.
		/// </summary>
		public override Java.Lang.Object GetItem(int position)
		{
			return null;
		}

		public UserView GetSpeakerItem(int position)
		{
			return _allSpeakerUserViews[position];
		}
		public override long GetItemId(int position)
		{
			return 0;
        }


        /// <summary>
        /// Returning false tells the list that some rows may be disabled, so it asks IsEnabled for
        /// each position.
        /// </summary>
        public override bool AreAllItemsEnabled()
        {
            return false;
        }

        public override bool IsEnabled(int position)
        {
            // A speaker with no social media entries gives a disabled row.
            return ConnectAlertDialogFragment.SocialMediaCountOf(GetSpeakerItem(position)) > 0;
        }

        private class ViewHolder : Java.Lang.Object
        {
            public LinearLayout LinearLayoutSpeakerDetails;
            public ImageView ImageViewSpeakerImage;
            public TextView TextViewSpeakerName;
            public TextView TextViewSpeakerCompany;
            public TextView TextViewSpeakerDescription;
            public ImageView ImageViewConnect;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ViewHolder holder;
            if (convertView == null) // no view to re-use, create new
            {
                convertView = _activity.LayoutInflater.Inflate(Resource.Layout.sessionspeaker_item, parent, false);

                holder = new ViewHolder
                {
                    LinearLayoutSpeakerDetails = convertView.FindViewById<LinearLayout>(Resource.Id.sessionDetailsSpeakerDetailsLayout),
                    ImageViewSpeakerImage = convertView.FindViewById<ImageView>(Resource.Id.sessionSpeakerImage),
                    TextViewSpeakerName = convertView.FindViewById<TextView>(Resource.Id.sessiondetailsSpeakerName),
                    TextViewSpeakerCompany = convertView.FindViewById<TextView>(Resource.Id.sessiondetailsSpeakerCompany),
                    TextViewSpeakerDescription = convertView.FindViewById<TextView>(Resource.Id.sessiondetailsSpeakerDesc),
                    ImageViewConnect = convertView.FindViewById<ImageView>(Resource.Id.imageViewConnect),

                };
                convertView.Tag = holder;  // Set tag so we can find the control views later
            }
            else
            {
                holder = (ViewHolder)convertView.Tag; // Reused View/Holder pair, we can get all found view controls from holder.
            }

            var _speakerUser = GetSpeakerItem(position);
            if(_speakerUser != null)
            {
                holder.LinearLayoutSpeakerDetails.SetBackgroundColor(EventColors.C3AsColor);
                //------------------------------------  
                //Speaker Image
                var _speakerImageFile = AndroidStorage.ImagePathSpeaker(_activity, _eventView, _speakerUser);

                try
                {

                    // A locally stored speaker photo is loaded at 60×60 dp. If there is none, the
                    // bundled avatar is loaded at 64×64 dp, so every row shows an image unless
                    // loading throws.
                    if (System.IO.File.Exists(_speakerImageFile))
                    {                        
                        using(var _b = ImageUtil.LoadBitmapScaledDp(_activity,_speakerImageFile, 60,60))
                        {
                            holder.ImageViewSpeakerImage.SetImageBitmap(_b);
                            holder.ImageViewSpeakerImage.Visibility = ViewStates.Visible;
                        }

                    }
                    else
                    {
                        using(var _b = ImageUtil.LoadBitmapScaledDp(_activity, _activity.Resources,Resource.Drawable.avatar, 64, 64))
                        {
                            holder.ImageViewSpeakerImage.SetImageBitmap(_b);
                            holder.ImageViewSpeakerImage.Visibility = ViewStates.Visible;

                        }
                    }

                }
                catch (System.Exception ex)
                {

                    // Image loading errors are only logged, and the name and company are still
                    // filled in.
                    System.Console.WriteLine(ex.Message);
                }
                // Speaker Name
                FontUtil.StyleAsInlineTitleMedium(EventColors.T3AsColor, holder.TextViewSpeakerName);
                holder.TextViewSpeakerName.Text = _speakerUser.FullName;

                //Speaker Company
                FontUtil.StyleAsInlineSubTitleSmall(EventColors.T3AsColor, holder.TextViewSpeakerCompany);
                holder.TextViewSpeakerCompany.Text = _speakerUser.Company;


                //---------------------------------------
                // Speaker Description
                if (!string.IsNullOrEmpty(_speakerUser.Description))
                {
                    FontUtil.StyleAsStandardText(EventColors.T3AsColor, holder.TextViewSpeakerDescription);
                    holder.TextViewSpeakerDescription.Text = _speakerUser.Description;
                    holder.TextViewSpeakerDescription.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.TextViewSpeakerDescription.Visibility = ViewStates.Gone;
                }

                // Link Connection
                if (ConnectAlertDialogFragment.SocialMediaCountOf(_speakerUser) > 0)
                {
                    holder.ImageViewConnect.SetBackgroundResource(Resource.Drawable.gradient_radium);

                    // Set colour tint using PorterDuff.
                    holder.ImageViewConnect.Background.SetColorFilter(
                        EventColors.T3AsColor, 
                        PorterDuff.Mode.SrcAtop);

                    holder.ImageViewConnect.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.ImageViewConnect.Visibility = ViewStates.Gone; //Hide completely
                }
                //---------------------------------------

            }

            return convertView;
        }





    }
}
