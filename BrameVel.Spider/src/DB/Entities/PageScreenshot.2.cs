/*
 * Stores one screenshot of a web page as raw image bytes along with its sizes, zoom and timing.
 * The image is decoded into a `Bitmap` on first use and kept. `Authority` and `Path` are read
 * through the owning `WebPageLocator` and its `WebDomainAuthority`, so they reflect those links
 * rather than stored values.
 */
namespace BrameVel.Spider.DB.Entities
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using BrameVel.Spider.DB;

	public class PageScreenshot
	{
        [Browsable(false)]
        public virtual int Id
        {
            get;
            protected internal set;
        }

		[Description("The date and time when the screenshot was taken")]
		[Category("Time")]
		public virtual DateTime FetchDate
		{
			get;
			set;
		}

		public virtual TimeSpan FetchTime
		{
			get;
			set;
		}
		[Browsable(false)]
		public virtual byte[] BitmapData
		{
			get;
			set;
		}
        /// <summary>
        /// A new screenshot defaults to "PNG" as its format name.
        /// </summary>
        string imgFormat = "PNG";

		[Browsable(false)]
		public virtual string ImgFormat
		{
			get
			{
				return imgFormat;
			}
			set
			{
				this.imgFormat = value;
			}
		}
        /// <summary>
        /// Defaults to an empty string, not null.
        /// </summary>
        string imgPath = string.Empty;
		[Browsable(false)]
		public virtual string ImgPath
		{
			get
			{
				return imgPath;
			}
			set
			{
				imgPath = value;
			}
		}

		System.Drawing.Bitmap bmp;
        /// <summary>
        /// The bitmap is built on first read and cached. Replacing `BitmapData` afterwards does not
        /// rebuild the cached bitmap.
        /// </summary>
        public virtual Bitmap Bitmap
        {
            get
            {
                if (BitmapData == null)
                    return null;

                if (bmp == null)
                {
                    // `TypeDescriptor`'s converter for `Bitmap` turns the byte array into an
                    // image.
                    TypeConverter tc = TypeDescriptor.GetConverter(typeof(Bitmap));
                    bmp = (System.Drawing.Bitmap)tc.ConvertFrom(BitmapData);
                }
                return bmp;
            }
        }


		[Browsable(false)]
		public virtual int ZoomPercentage
		{
			get;
			set;
		}

		[Description("The original screenshot width")]
		[Category("Size")]
		public virtual int OriginalWidth
		{
			get;
			set;
		}
		[Description("The original screenshot height")]
		[Category("Size")]
		public virtual int OriginalHeight
		{
			get;
			set;
		}

		[Category("Size")]
		[Description("The miniature screenshot width")]
		public virtual int ScreenshotWidth
		{
			get;
			set;
		}
		[Description("The miniature screenshot height")]
		[Category("Size")]
		public virtual int ScreenshotHeight
		{
			get;
			set;
		}
		[Browsable(false)]
		public virtual int NBytes
		{
			get;
			set;
		}

        public PageScreenshot()
        {
        }


        [Browsable(false)]
        public virtual WebPageLocator PageLocator
        {
            get;
            set;
        }

        public virtual string Authority
        {
            get
            {
                // Returns null when either the locator or its authority is missing. Otherwise it
                // returns the authority's `Name`.
                var authority = this.PageLocator == null ? null : this.PageLocator.DomainAuthority;
                if (authority == null)
                    return null;
                return authority.Name;
            }
            set
            {
                // no set
            }
        }

        public virtual string Path
        {
            get
            {
                var page = this.PageLocator;
                if (page == null)
                    return null;
                return page.Path;
            }
            set
            {
                // no set
            }
        }
	}
}
