/*
 * Drives the image optimization dialog through the IImageOptimizerDialogView interface. OnFormLoad
 * decodes the crawled image's bytes, fills the original size and format fields, picks a default
 * output type and renders a first preview. Each change of size, type or quality ends in
 * PreviewImage, which re-encodes the original in memory, shows the new size and percentage, and
 * enables Save only when the result is not larger. Switching type runs a background search over
 * the quality or colour range, with ComputePreviewImageSize as the BinarySearchHelper probe,
 * unless a cached setting for that type and size exists. ComputeOK asks for a file name and writes
 * the image through the same encoders. SetImageResource must be called before OnFormLoad, and
 * ignoreUIevents suppresses previews while the controller sets controls itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using BrameVel.BL;
using BrameVel.BL.Helpers;
using BrameVel.BL.Images;
using BrameVel.Spider.Helper;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public class ImageOptimizerDialogController
    {
        #region FUCKING basic shit

        IImageOptimizerDialogView view;

        /// <summary>
        /// Decoded original, or null when BitmapHelperWin.GetBitmap returned null; in that case
        /// previews are skipped and Save stays disabled.
        /// </summary>
        Bitmap imgOriginal;
        /// <summary>
        /// Raw downloaded bytes. The WebP path decodes these with Magick.NET instead of using
        /// imgOriginal, so both must describe the same image.
        /// </summary>
        byte[] imgBytesOriginal;
        /// <summary>
        /// Byte length of imgBytesOriginal. Every preview is measured against it, and the quality
        /// search passes it as the size to compare against.
        /// </summary>
        long originalSize;
        ImageResource imgResource;
        /// <summary>
        /// Set while the controller itself changes the type and quality controls. Handlers that see
        /// it return at once, so those programmatic changes don't trigger extra previews or nested
        /// searches.
        /// </summary>
        bool ignoreUIevents;

        /// <summary>
        /// Original dimensions, taken from the resource's Width and Height or, if either is
        /// missing, from the decoded bitmap.
        /// </summary>
        public Size OrgSize { get; set; }
        /// <summary>
        /// When true, mouse moves over either viewer are mirrored onto the other.
        /// </summary>
        public bool ImagesLocked { get; set; }

        public ImageOptimizerDialogController(IImageOptimizerDialogView view)
        {
            this.view = view;
            // One helper serves the controller's whole lifetime. Each search calls Reset on it
            // first, and Abort reaches whichever search is running.
            binarySearchHelper = new BinarySearchHelper();
        }

        /// <summary>
        /// Must be called before OnFormLoad, which dereferences imgResource without a null check.
        /// </summary>
        public void SetImageResource(ImageResource imgResource)
        {
            this.imgResource = imgResource;
        }
        #endregion

        public void OnFormLoad()
        {
            string url = imgResource.ImageItem.Url;
            view.DisplayContentUrl(url);

            // The save dialog later proposes this base name with the chosen format's extension.
            var filePath = MyVirtualPathUtility.GetPageAbsolutePath(imgResource.ImageItem.Path);
            this.FileNameWithoutExtension =  MyVirtualPathUtility.GetFileNameWithoutExtension(filePath);

            var imgFormat = ImageTypeHelper.GetImageFormatFromContentType(imgResource.ContentType);

            var imgBytes = imgResource.GetImgBytes();
            this.originalSize = imgBytes.Length;
            imgBytesOriginal = imgBytes;

            imgOriginal = BitmapHelperWin.GetBitmap(imgBytes, imgFormat);

            // Missing resource dimensions start as 0 and are replaced below from the bitmap.
            int width = imgResource.Width ?? 0;
            int height = imgResource.Height ?? 0;

// Reset part
            //compute new preview size
            if (imgOriginal != null && (imgResource.Width == null || imgResource.Height == null))
            {
                // Used only when the resource lacks a width or height. For example, Width 800,
                // Height null and a 640x480 bitmap give 640x480 for both the controls and OrgSize.
                // When the resource gives both values, they win over the bitmap's size.
                Size size = imgOriginal.Size;
                width = size.Width;
                height = size.Height;
                OrgSize = size;
            }
            else
            {
                // If the bitmap is null and a dimension is missing, that dimension stays 0 here.
                OrgSize = new Size(width, height);
            }
          
            // Raised so the view can tell the value changes caused by filling the width and height
            // controls below from user edits.
            IgnorePreviewWidthAndHeightChanges = true;

            if (imgOriginal != null)
            {
                view.OriginalImageWidthText = width.ToString();
                // Minimum and maximum are set before the value so that the value lies within the
                // new range. The original size is the upper bound, so the dialog can only shrink
                // the image.
                view.NupPreviewWidthMinimum = 1;
                view.NupPreviewWidthMaximum = width;
                view.NupPreviewWidthValue = width;

                view.OriginalImageHeightText = height.ToString();
                view.NupPreviewHeightMinimum = 1;
                view.NupPreviewHeightMaximum = height;
                view.NupPreviewHeightValue = height;
            }

            IgnorePreviewWidthAndHeightChanges = false;

            //select the best converter
            ImageType defaultPreviewImageType = ImageTypeHelper.GetDefaultOptimizationType(imgFormat);
            view.SelectedImageType = defaultPreviewImageType;

            //size of the original image
            view.OriginalFileSizeText = SizeHelper.GetBeatifiedSizeText(imgBytes.Length);

            view.SetOriginalImage(imgBytes, imgOriginal, imgFormat);

            view.OriginalFormatName = ImageTypeHelper.GetFormatName(imgFormat);
            
            // Without a decodable bitmap nothing can be re-encoded, so Save is disabled and no
            // preview is made.
            if (imgOriginal == null)
            {
                view.ButtonSaveEnabled = false;
            }
            else
            {
                //set the reset part
                PreviewImage(); 

                //set the fit button
                view.FitPreviewImage();
            }
        }

        /// <summary>
        /// The view reads this to tell user edits of the width and height controls from the
        /// controller's own updates in OnFormLoad.
        /// </summary>
        public bool IgnorePreviewWidthAndHeightChanges
        {
            get;
            private set;
        }

        public string FileNameWithoutExtension { get;  private set; }

        /// <summary>
        /// Combines the base name from OnFormLoad with the selected type's default extension.
        /// </summary>
        public string GetFileName()
        {
            var format = this.view.SelectedImageType;
            var ext = ImageTypeHelper.GetDefaultExtension(format);
            return this.FileNameWithoutExtension + ext;
        }

        #region Preview Compute

        /// <summary>
        /// Runs the size search over [min, max] for the given type at the original's full
        /// dimensions and returns the parameter the helper settled on. It is called on a worker
        /// thread from GetLastPreviewQualityOrColor, and progress flows back through
        /// progressEmitter_PercentageChanged.
        /// </summary>
        private int FindinitialCompressionWithHighestQualityOrColor(ImageType type, int max, int min)
        {
            int newWidth = imgOriginal.Width;
            int newHeight = imgOriginal.Height;

            var commoUIHelper = TheApp.Instance.CommonUIHelper;

            object parentWindow = view.GetFormAsObject();

            long originalSize = this.originalSize;

            ////Binary search objects ////
            EventHandler<ProgressionEventArgs> handler = null;
            handler = progressEmitter_PercentageChanged;

            var helper = this.binarySearchHelper;


            // A handler is subscribed for every search; progressEmitter_PercentageChanged removes
            // it at 100 percent, and Abort removes it when the search is stopped.
            helper.PercentageChanged += handler;
            helper.Reset();

            // Each probe fully encodes the image with x as quality or colour count and returns the
            // byte length. originalSize is the size the result is compared with.
            int ret = helper.FindNextSmallest(min, max, (x) =>
            {
                return ComputePreviewImageSize(newWidth, newHeight, x, type);
            }, originalSize);

            // LastResult is taken in both branches. When the search was aborted, the value is
            // clamped into [min, max] before use, and a result of -1 falls back to min.
            if (!helper.Aborted)
            {
                ret = helper.LastResult;
            }
            else
            {
                ret = helper.LastResult;
                if (ret < min)
                    ret = min;
                else if (ret > max)
                    ret = max;
            }

            if (ret == -1)
                return min;
            else
                return ret;
        }

        BinarySearchHelper binarySearchHelper;
        /// <summary>
        /// Converts the helper's fraction to a whole percent capped at 100 (for example, 0.457
        /// gives 45) and detaches itself once 100 is reached. Reports that arrive after an abort
        /// are dropped.
        /// </summary>
        private void progressEmitter_PercentageChanged(object sender, ProgressionEventArgs e)
        {
            if (binarySearchHelper.Aborted)
                return;

            int ivalue = (int)(e.Percentage * 100);
            if (ivalue > 100)
                ivalue = 100;

            view.UpdateProgress(ivalue);

            if(ivalue == 100)
            {
                binarySearchHelper.PercentageChanged -= this.progressEmitter_PercentageChanged;
            }
        }

        /// <summary>
        /// Stops the running search, detaches the progress handler and hides the progress bar. The
        /// awaiting type handler still receives the clamped LastResult.
        /// </summary>
        public void Abort()
        {
            binarySearchHelper.Abort();
            binarySearchHelper.PercentageChanged -= this.progressEmitter_PercentageChanged;

            //cleanup
            view.ProgressVisibility(false);
        }
         
        /// <summary>
        /// Size-only overload used as the search probe; the encoded bytes are discarded.
        /// </summary>
        public long ComputePreviewImageSize(int newWidth, int newHeight, int param, ImageType previewType)
        {
            byte[] imageBytes;
            return ComputePreviewImageSize(newWidth, newHeight, param, previewType, false, out imageBytes);
        }

        /// <summary>
        /// Encodes the original at newWidth by newHeight in memory and returns the byte count,
        /// optionally handing back the bytes. param is a quality from 0 to 100 for JPEG and WebP,
        /// and a colour count from 2 to 256 for PNG, as set by SetQualityOrColorRange. Any other
        /// type writes nothing and returns 0.
        /// </summary>
        public long ComputePreviewImageSize(int newWidth, int newHeight, int param, ImageType previewType, bool returnBytes, out byte[] imageBytes)
        {
            imageBytes = null;
            long size = 0;

            if (previewType == ImageType.WEBP)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // WebP is produced by Magick.NET from the original bytes, so it does not
                    // depend on the GDI+ bitmap.
                    using (ImageMagick.MagickImage image = new ImageMagick.MagickImage(imgBytesOriginal))
                    {
                        image.Quality = (uint)param;

                        //remove all 
                     
                        image.Strip();
                        // Metadata was stripped just above, so only image data counts toward the
                        // size. Magick's Resize keeps the aspect ratio by default and fits the
                        // image inside the given box.
                        image.Resize((uint)newWidth, (uint)newHeight);
                        image.Write(ms, ImageMagick.MagickFormat.WebP);
                        size = ms.Length;
                        if (returnBytes)
                        {
                            imageBytes= ms.GetBuffer();
                        }
                    }
                }
            }
            else
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // GDI+ path: NewImage scales the decoded bitmap. The result is then either
                    // JPEG-encoded with a quality parameter, or colour-reduced by nQuant and
                    // written as PNG.
                    using (Bitmap img = NewImage(newWidth, newHeight, imgOriginal))
                    {
                        if (previewType == ImageType.JPEG)
                        {
                            ImageCodecInfo myImageCodecInfo = GetEncoderInfo("image/jpeg");
                            System.Drawing.Imaging.Encoder myEncoder = System.Drawing.Imaging.Encoder.Quality;
                            EncoderParameters tParms = new EncoderParameters(1);

                            EncoderParameter myEncoderParameter = new EncoderParameter(myEncoder, param);
                            tParms.Param[0] = myEncoderParameter;

                            img.Save(ms, myImageCodecInfo, tParms);
                        }
                        else if (previewType == ImageType.PNG)
                        {
                            nQuant.WuQuantizer quantizer = new nQuant.WuQuantizer();
                            nQuant.Histogram h = new nQuant.Histogram();

                            // The Wu quantizer reduces the scaled bitmap to the param colour
                            // count. Fewer colours give a smaller PNG, which is the trade-off the
                            // search explores.
                            using (Image quantized = quantizer.QuantizeImage(img, 0, 255, h, param))
                            {
                                quantized.Save(ms, ImageFormat.Png);
                            }
                        }
                    }

                    size = ms.Length;
                    if (returnBytes)
                    {
                        imageBytes = ms.GetBuffer();
                    }
                }
            }

            return size;
        }

        /// <summary>
        /// Draws the whole source onto a new width-by-height bitmap that keeps the source's
        /// resolution. Any exception is swallowed and leaves the result null.
        /// </summary>
        private Bitmap NewImage(int width, int height, Bitmap image)
        {
            Bitmap result = null;
            try
            {
                result = new Bitmap(width, height);
                // libgdiplus reads 0 dpi from a JPEG whose header names no unit (GDI+ reads 96),
                // which SetResolution refuses: the new bitmap then keeps its own.
                if (image.HorizontalResolution > 0)
                    result.SetResolution(image.HorizontalResolution, image.VerticalResolution);

                using (Graphics g = Graphics.FromImage(result))
                {
                    Rectangle dest = new Rectangle(0, 0, width, height);
                    Rectangle src = new Rectangle(0, 0, image.Width, image.Height);
                    g.DrawImage(image, dest, src, GraphicsUnit.Pixel);
                }
            }
            catch (Exception) { }

            return result;
        }

        /// <summary>
        /// Follows the same encoding steps as ComputePreviewImageSize but writes to a file.
        /// Exceptions propagate to ComputeOK, which reports them to the user.
        /// </summary>
        public void SaveImage(int width, int height, string file, ImageType type, int param)
        {
            if (type != ImageType.WEBP)
            {
                using (Bitmap img = NewImage(width, height, imgOriginal))
                {
                    if (type == ImageType.JPEG)
                    {
                        ImageCodecInfo myImageCodecInfo = GetEncoderInfo("image/jpeg");
                        System.Drawing.Imaging.Encoder myEncoder = System.Drawing.Imaging.Encoder.Quality;
                        EncoderParameters tParms = new EncoderParameters(1);

                        EncoderParameter myEncoderParameter = new EncoderParameter(myEncoder, param);
                        tParms.Param[0] = myEncoderParameter;

                        img.Save(file, myImageCodecInfo, tParms);
                    }

                    else if (type == ImageType.PNG)
                    {
                        nQuant.WuQuantizer quantizer = new nQuant.WuQuantizer();
                        nQuant.Histogram h = new nQuant.Histogram();

                        using (Image quantized = quantizer.QuantizeImage(img, 0, 255, h, param))
                        {
                            quantized.Save(file, ImageFormat.Png);
                        }
                    }
                }
            }
            else
            {
                // WebP is written only when OSInfo.CanRunMagick is true; otherwise no file is
                // created.
                if (OSInfo.CanRunMagick)
                {
                    var image = new ImageMagick.MagickImage(imgBytesOriginal);
                    image.Quality = (uint)param;
                    image.Strip();
                    image.Resize((uint)width, (uint)height);
                    image.Write(file, ImageMagick.MagickFormat.WebP);
                }

            }
        }

        /// <summary>
        /// Scans the installed GDI+ encoders for an exact MIME type match and returns null if none
        /// matches.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

#endregion

        #region UI events management

        /// <summary>
        /// Keeps the aspect ratio after a width edit: height = width × original height ÷ original
        /// width, with a minimum of 1. For a 1000x500 original, width 300 gives height 150.
        /// </summary>
        public void ScalePreviewHeight()
        {
            decimal icHeight = view.NupPreviewWidthValue * imgOriginal.Height / imgOriginal.Width;
            if (icHeight < 1) icHeight = 1;

            view.NupPreviewHeightValue = icHeight;
        }

        /// <summary>
        /// Counterpart for a height edit. For a 1000x500 original, height 100 gives width 200, and
        /// results below 1 become 1.
        /// </summary>
        public void ScalePreviewWidth()
        {
            decimal icWidth;
            icWidth = ((decimal)imgOriginal.Width * (decimal)view.NupPreviewHeightValue / imgOriginal.Height);
            if (icWidth < 1) icWidth = 1;

            view.NupPreviewWidthValue = icWidth;
        }

        /// <summary>
        /// Re-previews after user quality edits. It is skipped while the controller sets the value
        /// itself.
        /// </summary>
        public void nupQuality_ValueChanged()
        {
            if (ignoreUIevents)
                return;
            PreviewImage();
        }

        /// <summary>
        /// Runs for both the unchecked and the checked button, so it acts only on the checked one.
        /// With events blocked, it sets the label, the range and the cached or searched quality,
        /// then makes one preview. The PNG and WebP handlers repeat this pattern.
        /// </summary>
        public async void rbJPEG_CheckedChanged()
        {
            if (ignoreUIevents)
                return;

            if (view.RadioButtonJPEG_Checked)
            {
                ignoreUIevents = true;
                view.SetParamText(Strings.ImageOptimizer_LabelQuality);
                SetQualityOrColorRange(0, 100);
                int val = await this.GetLastPreviewQualityOrColor();
                view.NupPreviewQualityValue = val;
                ignoreUIevents = false;
                PreviewImage();
            }
        }

        /// <summary>
        /// Same sequence for PNG, where the parameter is a colour count from 2 to 256.
        /// </summary>
        public async void rbPNG_CheckedChanged()
        {
            if (ignoreUIevents)
                return;

            if (view.RadioButtonPNG_Checked == true)
            {
                ignoreUIevents = true;
                view.SetParamText(Strings.ImageOptimizer_LabelColors);
                SetQualityOrColorRange(2, 256);
                int val = await this.GetLastPreviewQualityOrColor();
                view.NupPreviewQualityValue = val;
                ignoreUIevents = false;
                PreviewImage();
            }
        }

        /// <summary>
        /// Same sequence for WebP, using a 0 to 100 quality.
        /// </summary>
        public async void rbWEBP_CheckedChanged()
        {
            if (ignoreUIevents)
                return;

            if (view.RadioButtonWEPB_Checked == true)
            {
                ignoreUIevents = true;
                view.SetParamText(Strings.ImageOptimizer_LabelQuality);
                SetQualityOrColorRange(0, 100);
                int val = await this.GetLastPreviewQualityOrColor();
                view.NupPreviewQualityValue = val;
                ignoreUIevents = false;
                PreviewImage();
            }
        }

        /// <summary>
        /// Moves the current value to max(old minimum, new min) before changing the range, so the
        /// value is valid under both ranges. Switching JPEG to PNG gives max(0, 2) = 2, and the
        /// range then becomes 2 to 256. Switching PNG to JPEG gives max(2, 0) = 2, which lies
        /// within 0 to 100. The caller overwrites the value right after.
        /// </summary>
        private void SetQualityOrColorRange(int min, int max)
        {
            int oldValue = (int)(view.NupPreviewQualityMinimum);
            int value = Math.Max(oldValue, min);

            view.NupPreviewQualityValue = value;

            view.NupPreviewQualityMinimum = min;
            view.NupPreviewQualityMaximum = max;
        }

        /// <summary>
        /// The last preview settings for one type: the size they were made at and the quality or
        /// colour count used.
        /// </summary>
        private class PreviewDescriptor
        {
            public ImageType ImageType { get; set; }
            public int Width { get; set; }
            public int Height { get; set; }
            public int LastQuality { get; set; }
        }
        
        /// <summary>
        /// Holds one entry per type, overwritten by each new preview. Returning to an earlier type
        /// at the same size reuses its quality instead of searching again.
        /// </summary>
        Dictionary<ImageType, PreviewDescriptor> dicLastSetting = new Dictionary<ImageType, PreviewDescriptor>();
        /// <summary>
        /// Type of the most recently stored preview; PreviewImage checks it before consulting the
        /// cache.
        /// </summary>
        private ImageType lastPreviedType;

        /// <summary>
        /// Records the view's current type, preview size and quality as the latest setting for that
        /// type.
        /// </summary>
        private void StoreLastPreviewedSetting()
        {
            var previewType = view.SelectedImageType;

            PreviewDescriptor pd = new PreviewDescriptor()
            {
                ImageType = previewType,
                Width = this.view.PreviewImageWidth,
                Height = this.view.PreviewImageHeight,
                LastQuality = (int)view.NupPreviewQualityValue
            };

            dicLastSetting[previewType] = pd;
            lastPreviedType = previewType;
        }

        /// <summary>
        /// Returns the cached quality when this type was last previewed at the current size.
        /// Otherwise, for a decodable image, it runs the search on a worker thread with the
        /// progress bar shown and returns the result. With no bitmap it returns the range maximum.
        /// </summary>
        private async Task<int> GetLastPreviewQualityOrColor()
        {
            var pd = this.GetLastPreviewDescriptorForCurrentType();
            if (pd != null)
            {
                if (pd.Width == this.view.PreviewImageWidth &&
                    pd.Height == this.view.PreviewImageHeight)
                {
                    return pd.LastQuality;
                }
            }

            if (imgOriginal == null)
                return (int)view.NupPreviewQualityMaximum;

            var type = view.SelectedImageType;
            // The range comes from SetQualityOrColorRange, which the calling type handler has
            // already applied.
            int max = (int)(view.NupPreviewQualityMaximum);
            int min = (int)(view.NupPreviewQualityMinimum);
            
            view.UpdateProgress(0);
            view.ProgressVisibility(true);

            var pos = await Task.Run(()=> {
       
                return FindinitialCompressionWithHighestQualityOrColor(type, max, min);
            });

            view.ProgressVisibility(false);

            return pos;
        }

        /// <summary>
        /// Returns null when this type has never been previewed.
        /// </summary>
        private PreviewDescriptor GetLastPreviewDescriptorForCurrentType()
        {
            var previewType = view.SelectedImageType;

            PreviewDescriptor descriptor;
            dicLastSetting.TryGetValue(previewType, out descriptor);

            return descriptor;
        }

        /// <summary>
        /// Save button handler: asks for a target file and writes the image with the view's current
        /// size, type and quality. It returns false when the user cancels, or when saving fails
        /// after showing the error. Otherwise it returns true after offering to open the file and
        /// closing the dialog.
        /// </summary>
        public bool ComputeOK()
        {
            //converter info

            int newWidth = view.PreviewImageWidth;
            int newHeight = view.PreviewImageHeight;
            var type = view.SelectedImageType;

            int param = view.SelectedQuality;
            //compute a default file name
            var commoUIHelper = TheApp.Instance.CommonUIHelper;

            string initialName = GetFileName();
            // The upper-case type name labels the single filter, for example JPEG Files followed
            // by the extension pattern.
            string filterStyle = type.ToString().ToUpperInvariant();
            string defExt = ImageTypeHelper.GetDefaultExtension(type);

            string fileName = null;

            var exportParams = new ExportParams
            {
                Title = Strings.SaveImageAs,
                DefaultExt = defExt,
                Filter = filterStyle + " Files|" + "*" + defExt,
                Filters = new string[] { filterStyle + " Files|" + defExt },
                DefaultFilterIndex = 0,
                FileName = initialName
            };

            fileName = commoUIHelper.ShowSaveFileDialog(exportParams, view.GetParentWindow());
            if (string.IsNullOrEmpty(fileName))
                return false;
            else
            {
                try
                {
                   
                        SaveImage(newWidth, newHeight, fileName, type, param);
                 
                }
                catch (Exception ex)
                {
                    string message = Strings.ImageSaving_ErrorColumn + Environment.NewLine + ex.Message;
                    commoUIHelper.ShowMessageBoxError(view, Strings.MessageTitleError, message);
                    return false;
                }

                if (commoUIHelper.ShowMessageBoxYesNo(view, Strings.ImageSaving_Saved, Strings.ImageSaving_QuestionOpenIt, true))
                {
                    FileOpener.Start(fileName, this.view.GetFormHandle());
                }

                view.DoClose();

                return true;
            }
        }

        #endregion

        #region Microstuff

        /// <summary>
        /// Formats the preview size and its change against the original. For example, an original
        /// of 200000 and a preview of 150000 give 25, shown as "-25%"; a preview of 201000 gives
        /// -0.5, shown as "+0.50%". originalSize must be non-zero, because decimal division by zero
        /// throws.
        /// </summary>
        public static string GetPreviewSizeText(long originalSize, long previewSize)
        {
            decimal percent = 100 * (1.0M - (decimal)previewSize / originalSize);
      
            string previewSizeText = SizeHelper.GetBeatifiedSizeText(previewSize);

            // A minus sign marks a saving; equal sizes show "+".
            string plusMinus = originalSize > previewSize ? "-" : "+";
            decimal absPercent = Math.Abs(percent);
            string formattedPercent;

            // Smaller changes get more decimals: 25 uses N0, 5.3 uses N1 and 0.5 uses N2.
            if (absPercent >= 1)
            {
                if (absPercent >= 10)
                    formattedPercent = "N0";
                else
                    formattedPercent = "N1";
            }
            else
            {
                formattedPercent = "N2";
            }


            string fileSizeText = previewSizeText + " (" + plusMinus + absPercent.ToString(formattedPercent) + "%)";
            return fileSizeText;
        }

        /// <summary>
        /// Recomputes and shows the preview for the current controls, unless they match the stored
        /// setting for the same type. A result no larger than the original enables Save; a larger
        /// one disables Save and switches the size label's colour.
        /// </summary>
        public void PreviewImage()
        {
            if (imgOriginal == null)
                return;

            int newWidth = (int)view.NupPreviewWidthValue;
            int newHeight = (int)view.NupPreviewHeightValue;
            int param = (int)view.NupPreviewQualityValue;
            ImageType type = view.SelectedImageType;

            // Skips the work when nothing changed, so repeated value-changed events don't
            // re-encode the image.
            if(type == lastPreviedType)
            {
                var last = this.GetLastPreviewDescriptorForCurrentType();

                if (last != null && last.ImageType == type && 
                                    last.Width == newWidth &&
                                    last.Height == newHeight && 
                                    last.LastQuality == param)
                {
                    return;
                }
            }

            // The setting is stored before encoding, so the next identical request returns early.
            this.StoreLastPreviewedSetting();

            byte[] imageBytes;
            long newImageSize = ComputePreviewImageSize(newWidth, newHeight, param, type, true, out imageBytes);
            

            string fileSizeText = GetPreviewSizeText(originalSize, newImageSize);
            view.PreviewFileSizeText = fileSizeText;

            // An equal size still counts as savable.
            bool okToSave = newImageSize <= originalSize;
            view.SetPreviewFileSizeColor(!okToSave);
            view.ButtonSaveEnabled = okToSave;
            view.SetPreviewBitmap(imageBytes, type);
        }

        /// <summary>
        /// Returns the zoom percentage that fits the image in the canvas along its longer side. It
        /// only shrinks, so it never exceeds 100. A 400x300 canvas with an 800x600 image gives 50,
        /// and square images use the width branch.
        /// </summary>
        public static float GetFittingZoomFactor(Size cnvSize, Size imgSize)
        {
            float zoomFactor = 100;
            if (imgSize.Width < imgSize.Height)
            {
                if (cnvSize.Height < imgSize.Height)
                    zoomFactor = (float)cnvSize.Height / (float)imgSize.Height * 100;
            }
            else
            {
                if (cnvSize.Width < imgSize.Width)
                    zoomFactor = (float)cnvSize.Width / (float)imgSize.Width * 100;
            }
            return zoomFactor;
        }

        /// <summary>
        /// With ImagesLocked set, panning the original moves the preview to the same position; the
        /// next method does the reverse.
        /// </summary>
        public void ImvOriginalImage_ImageViewerMouseMoved(float x, float y)
        {
            if (ImagesLocked)
            {
                view.MoveImagePreview(x, y);
            }
        }

        public void ImvPreviewImage_ImageViewerMouseMoved(float x, float y)
        {
            if (ImagesLocked)
            {
                view.MoveImageOriginal(x, y);
            }
        }

        #endregion

     

        #region Raise help


        /// <summary>
        /// Each help method passes a fixed topic key to TheApp.Instance.RaiseVSSHelpEvent. All keys
        /// start with ImageOptimizer, and each names one control or area of the dialog.
        /// </summary>
        internal void RaiseVSSHelpEvent_ImageOptimizer()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImageOptimizer");
        }

        internal void RaiseVSSHelpEvent_Url()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImageOptimizer_Url");
        }
        internal void RaiseVSSHelpEvent_OriginalWidth()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImageOptimizer_OriginalWidth");
        }
        internal void RaiseVSSHelpEvent_OriginalHeight()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImageOptimizer_OriginalHeight");
        }

        internal void RaiseVSSHelpEvent_OriginalFormat()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImageOptimizer_OriginalFormat");
        }
        internal void RaiseVSSHelpEvent_PreviewWidth()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImageOptimizer_PreviewWidth");
        }
        internal void RaiseVSSHelpEvent_PreviewHeight()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImageOptimizer_PreviewHeight");
        }

        internal void RaiseVSSHelpEvent_KeepRatio()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImageOptimizer_KeepRatio");
        }

        internal void RaiseVSSHelpEvent_PreviewFormat()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImageOptimizer_PreviewFormat");
        }
        internal void RaiseVSSHelpEvent_PreviewParam()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImageOptimizer_PreviewParam");
        }

        internal void RaiseVSSHelpEvent_OriginalFileSize()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImageOptimizer_OriginalFileSize");
        }
        internal void RaiseVSSHelpEvent_OriginalThumbnail()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImageOptimizer_OriginalThumbnail");
        }

        internal void RaiseVSSHelpEvent_ZoomOriginalImage()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImageOptimizer_ZoomOriginalImage");
        }
        internal void RaiseVSSHelpEvent_FitOriginalImage()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImageOptimizer_FitOriginalImage");
        }

        internal void RaiseVSSHelpEvent_PreviewFileSize()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImageOptimizer_PreviewFileSize");
        }
        internal void RaiseVSSHelpEvent_PreviewThumbnail()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImageOptimizer_PreviewThumbnail");
        }

        internal void RaiseVSSHelpEvent_ZoomPreviewImage()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImageOptimizer_ZoomPreviewImage");
        }
        internal void RaiseVSSHelpEvent_FitPreviewImage()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImageOptimizer_FitPreviewImage");
        }
        internal void RaiseVSSHelpEvent_Lock()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImageOptimizer_Lock");
        }

        internal void RaiseVSSHelpEvent_ButtonSave()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImageOptimizer_ButtonSave");
        }
        internal void RaiseVSSHelpEvent_ButtonCancel()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImageOptimizer_ButtonCancel");
        }

        #endregion
    }
}
