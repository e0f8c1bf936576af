/*
 * Screenshot of a page, stored as encoded image bytes in BitmapData together with its original and
 * miniature sizes, zoom, timing and the WebPageLocator it belongs to. Authority and Path are read
 * by walking PageLocator and then DomainAuthority, and their setters discard values. Bitmap
 * decodes the bytes on its first read through the Bitmap type converter and returns the same
 * object afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace BrameVel.Spider.DB.Entities
{
    public class PageScreenshot
    {
        /// <summary>
        /// These defaults apply whenever a screenshot is built without an explicit format or path.
        /// </summary>
        private string imgFormat = "PNG";
        private string imgPath = string.Empty;

        public PageScreenshot()
        {
        }

        /// <summary>
        /// Holds the image decoded from BitmapData on the first read of Bitmap; later reads return
        /// this same instance.
        /// </summary>
        private Bitmap bmp;

        
        [Browsable(false)]
        public virtual int Id { get; protected internal set; }

        [Category("Time")]
        [Description("The date and time when the screenshot was taken")]
        public virtual DateTime FetchDate { get; set; }

        public virtual TimeSpan FetchTime { get; set; }

        [Browsable(false)]
        public virtual byte[] BitmapData { get; set; }

        [Browsable(false)]
        public virtual string ImgFormat 
        {
            get
            {
                return imgFormat;
            }
            set
            {
                imgFormat = value;
            }
        }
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
        
        /// <summary>
        /// Null whenever BitmapData is null. Otherwise the TypeDescriptor converter registered for
        /// Bitmap turns the byte array into an image once.
        /// </summary>
        public virtual Bitmap Bitmap 
        {
            get
            {
                if (BitmapData == null)
                    return null;
                if (bmp == null)
                {
                    var converter = TypeDescriptor.GetConverter(typeof(Bitmap));
                    bmp = (Bitmap)converter.ConvertFrom(BitmapData);
                }
                return bmp;
            }
        }
        
        [Browsable(false)]
        public virtual int ZoomPercentage { get; set; }
        
        [Category("Size")]
        [Description("The original screenshot width")]
        public virtual int OriginalWidth { get; set; }

        [Category("Size")]
        [Description("The original screenshot height")]
        public virtual int OriginalHeight { get; set; }

        [Category("Size")]
        [Description("The miniature screenshot width")]
        public virtual int ScreenshotWidth { get; set; }

        [Category("Size")]
        [Description("The miniature screenshot height")]
        public virtual int ScreenshotHeight { get; set; }

        [Browsable(false)]
        public virtual int NBytes { get; set; }
        
        [Browsable(false)]
        public virtual WebPageLocator PageLocator { get; set; }

        /// <summary>
        /// Null when either the locator or its authority is missing; assignments are discarded.
        /// </summary>
        public virtual string Authority {
            get
            {
                WebDomainAuthority webDomainAuthority = PageLocator == null ? null : PageLocator.DomainAuthority;
                return webDomainAuthority != null ? webDomainAuthority.Name : null;
            }
            set
            {
                //nothing
            }
        }
        /// <summary>
        /// Null when no locator is attached; assignments are discarded.
        /// </summary>
        public virtual string Path
        {
            get
            {
                WebPageLocator webPageLocator = PageLocator;
                return webPageLocator != null ? webPageLocator.Path : null;
            }
            set
            {
                //nothing
            }
        }
    }
}
