/*
 * Works as a passive view for ImageOptimizerDialogController, which is created in the constructor
 * and does the sizing, encoding and saving. The form exposes its controls through
 * IImageOptimizerDialogView and forwards user actions to the controller, which then writes results
 * back through those same members. Editing width or height can rescale the other dimension and
 * rebuild the preview bitmap. The two zoom pickers can be locked together so that a change on one
 * moves the other by the same amount. The boolean flags keep these events from feeding back into
 * each other. Clicking or entering most labels and fields raises a help event on the controller.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.BL.Helpers;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

#endregion

namespace BrameVel.WinFormGui.FrameworkForms
{
    /// <summary>
    /// Only sets up controls. All decisions about sizes, formats and output go through the
    /// controller, and the controller reaches the controls only through the explicit interface
    /// members.
    /// </summary>
    public class ImageOptimizerDialog : Form, IImageOptimizerDialogView
    {
        #region Fields

        /// <summary>
        /// Owns the lock state, the original size and the preview generation. It is created before
        /// InitializeComponent, so any handler raised while the designer code lays out the controls
        /// finds it already set.
        /// </summary>
        private readonly ImageOptimizerDialogController controller;

        // the original image
        private Bitmap imgOriginal;

        /// <summary>
        /// Last known value of each zoom picker. While the lock is on, the zoom handlers subtract
        /// it from the new value to get the step they apply to the other picker.
        /// </summary>
        private int prevZoomOriginal;
        private int prevZoomPreview;
        /// <summary>
        /// Set while the controller rescales the other dimension, so the ValueChanged it causes
        /// returns at once instead of rebuilding the preview a second time. The format radio
        /// handlers also return while it is set.
        /// </summary>
        private bool ignore = false;
        /// <summary>
        /// Set while one zoom handler writes the partner picker. The partner's handler then applies
        /// the zoom but does not push the change back.
        /// </summary>
        private bool ignoreZoomChange;
        /// <summary>
        /// True while a zoom change comes from fitting. That keeps the matching Fit box checked,
        /// because any other zoom change unchecks it.
        /// </summary>
        private bool keepFitOriginalImage = false;
        private bool keepFitPreviewImage = false;

        #endregion

        #region Constructor

        public ImageOptimizerDialog()
        {
            controller = new ImageOptimizerDialogController(this);

            InitializeComponent();

            // Both viewers start in actual-size mode. Fitting is done by choosing a zoom
            // percentage in FitOriginalImage and FitPreviewImage.
            imvOriginalImage.UsedFitMode = ImageViewer.FitMode.Actual;
            imvPreviewImage.UsedFitMode = ImageViewer.FitMode.Actual;

            // Set before the ValueChanged handlers below are attached, so this starting value does
            // not call the controller.
            nupQuality.Value = 100;

            // These handlers are attached after InitializeComponent and after the initial values,
            // so the designer's zero values raise nothing.
            nupPreviewWidth.ValueChanged += nupPreviewWidth_ValueChanged;
            nupPreviewHeight.ValueChanged += nupPreviewHeight_ValueChanged;
            nupQuality.ValueChanged += nupQuality_ValueChanged;

            nupZoomOriginalImage.ValueChanged += nupZoomOriginalImage_ValueChanged;
            nupZoomPreviewImage.ValueChanged += nupZoomPreviewImage_ValueChanged;

            // Pointer positions in the viewers go to the controller. It can pan either viewer
            // through MoveImageOriginal and MoveImagePreview.
            imvOriginalImage.ImageViewerMouseMoved += ImvOriginalImage_ImageViewerMouseMoved;
            imvPreviewImage.ImageViewerMouseMoved += ImvPreviewImage_ImageViewerMouseMoved;

            // set the tooltip for the lock button
            new ToolTip().SetToolTip(pbLock, Strings.ImageOptimizer_TooltipLockUnlock);

            Icon = ImgResources.Resource_Bitmap_Opt;
            ThemeManager.SetActionButtomTheme(btnOK, ThemeManager.CurrentTheme.ActionButton);
        }

        private void pbLock_Click(object sender, EventArgs e)
        {
            ToggleLock();
            controller.RaiseVSSHelpEvent_Lock();
        }

        /// <summary>
        /// The controller holds the lock flag, and the padlock icon only mirrors it. This is also
        /// called from the Fit boxes, which release the lock.
        /// </summary>
        private void ToggleLock()
        {
            controller.ImagesLocked = !controller.ImagesLocked;
            pbLock.Image = controller.ImagesLocked ? Properties.Resources.lock_closed_16 : Properties.Resources.lock_opened_16;
        }

        private void ImvOriginalImage_ImageViewerMouseMoved(object sender, ImageViewer.ImageViewerMouseMovedEventArgs e)
        {
            controller.ImvOriginalImage_ImageViewerMouseMoved(e.Point.X, e.Point.Y);
        }

        private void ImvPreviewImage_ImageViewerMouseMoved(object sender, ImageViewer.ImageViewerMouseMovedEventArgs e)
        {
            controller.ImvPreviewImage_ImageViewerMouseMoved(e.Point.X, e.Point.Y);
        }

        #endregion Constructor

        #region IImageOptimizerDialogView Members

        /// <summary>
        /// The interface members from here on are thin pass-throughs to single controls, which lets
        /// the controller read and set them without knowing the control types.
        /// </summary>
        string IImageOptimizerDialogView.OriginalImageWidthText
        {
            get => txtOriginalWidth.Text;
            set => txtOriginalWidth.Text = value;
        }

        string IImageOptimizerDialogView.OriginalImageHeightText
        {
            get => txtOriginalHeight.Text;
            set => txtOriginalHeight.Text = value;
        }

        string IImageOptimizerDialogView.OriginalFileSizeText
        {
            get => lblOriginalSizeOnDiskValue.Text;
            set => lblOriginalSizeOnDiskValue.Text = value;
        }

        string IImageOptimizerDialogView.PreviewFileSizeText
        {
            get => lblPreviewSizeOnDiskValue.Text;
            set => lblPreviewSizeOnDiskValue.Text = value;
        }

        /// <summary>
        /// Red marks a preview file size the controller flags. Otherwise the normal text color is
        /// restored.
        /// </summary>
        void IImageOptimizerDialogView.SetPreviewFileSizeColor(bool red)
        {
            lblPreviewSizeOnDiskValue.ForeColor = red ? Color.Red : SystemColors.ControlText;
        }

        /// <summary>
        /// The designer gives the size pickers a 0–100 range. The controller replaces the bounds
        /// through these members once the original size is known.
        /// </summary>
        decimal IImageOptimizerDialogView.NupPreviewWidthMinimum
        {
            get => nupPreviewWidth.Minimum;
            set => nupPreviewWidth.Minimum = value;
        }

        decimal IImageOptimizerDialogView.NupPreviewWidthMaximum
        {
            get => nupPreviewWidth.Maximum;
            set => nupPreviewWidth.Maximum = value;
        }

        decimal IImageOptimizerDialogView.NupPreviewWidthValue
        {
            get => nupPreviewWidth.Value;
            set => nupPreviewWidth.Value = value;
        }

        decimal IImageOptimizerDialogView.NupPreviewHeightMinimum
        {
            get => nupPreviewHeight.Minimum;
            set => nupPreviewHeight.Minimum = value;
        }

        decimal IImageOptimizerDialogView.NupPreviewHeightMaximum
        {
            get => nupPreviewHeight.Maximum;
            set => nupPreviewHeight.Maximum = value;
        }

        decimal IImageOptimizerDialogView.NupPreviewHeightValue
        {
            get => nupPreviewHeight.Value;
            set => nupPreviewHeight.Value = value;
        }

        bool IImageOptimizerDialogView.KeepRatio => chkKeepRatio.Checked;

        decimal IImageOptimizerDialogView.NupPreviewQualityMinimum
        {
            get => nupQuality.Minimum;
            set => nupQuality.Minimum = value;
        }

        decimal IImageOptimizerDialogView.NupPreviewQualityMaximum
        {
            get => nupQuality.Maximum;
            set => nupQuality.Maximum = value;
        }

        decimal IImageOptimizerDialogView.NupPreviewQualityValue
        {
            get => nupQuality.Value;
            set => nupQuality.Value = value;
        }

        bool IImageOptimizerDialogView.RadioButtonJPEG_Checked
        {
            get => rbJPEG.Checked;
            set => rbJPEG.Checked = value;
        }

        bool IImageOptimizerDialogView.RadioButtonPNG_Checked
        {
            get => rbPNG.Checked;
            set => rbPNG.Checked = value;
        }

        bool IImageOptimizerDialogView.RadioButtonWEPB_Checked
        {
            get => rbWEBP.Checked;
            set => rbWEBP.Checked = value;
        }

        /// <summary>
        /// Caption beside the quality picker, set by the controller for the chosen format.
        /// </summary>
        void IImageOptimizerDialogView.SetParamText(string text) => lblParam.Text = text;

        bool IImageOptimizerDialogView.ButtonSaveEnabled
        {
            get => btnOK.Enabled;
            set => btnOK.Enabled = value;
        }

        void IImageOptimizerDialogView.MoveImageOriginal(float x, float y)
        {
            imvOriginalImage.MoveImage(new PointF(x, y));
        }

        void IImageOptimizerDialogView.MoveImagePreview(float x, float y)
        {
            imvPreviewImage.MoveImage(new PointF(x, y));
        }

        /// <summary>
        /// Uses the already-decoded bitmap when one is passed and decodes the bytes only when it is
        /// not. If both yield null, the method returns and leaves the viewer unchanged. Fitting
        /// runs with keepFitOriginalImage set so the Fit box stays checked. The zoom handler is
        /// then run directly so ZoomFactor and prevZoomOriginal follow the fitted value even if
        /// setting the picker raised no event.
        /// </summary>
        void IImageOptimizerDialogView.SetOriginalImage(byte[] imgBytes, object orgBitmap, ImageType imageType)
        {
            imgOriginal = orgBitmap as Bitmap;
            if (imgOriginal == null)
                imgOriginal = BitmapHelperWin.GetBitmap(imgBytes, imageType);
            if (imgOriginal == null) return;
            imvOriginalImage.Image = imgOriginal;
            keepFitOriginalImage = true;
            FitOriginalImage();
            nupZoomOriginalImage_ValueChanged(this, EventArgs.Empty);
            keepFitOriginalImage = false;
        }

        /// <summary>
        /// Same pattern as SetOriginalImage: fit with the flag raised, run the zoom handler, then
        /// clear the flag.
        /// </summary>
        void IImageOptimizerDialogView.FitPreviewImage()
        {
            keepFitPreviewImage = true;
            FitPreviewImage();
            nupZoomPreviewImage_ValueChanged(this, EventArgs.Empty);
            keepFitPreviewImage = false;
        }

        string IImageOptimizerDialogView.OriginalFormatName
        {
            get => txtOriginalFormat.Text;
            set => txtOriginalFormat.Text = value;
        }

        /// <summary>
        /// The controller starts loading only after the form is shown, so fitting works with the
        /// laid-out viewer bounds.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            controller.RaiseVSSHelpEvent_ImageOptimizer();
            controller.OnFormLoad();
        }

        ImageOptimizerDialogController IImageOptimizerDialogView.GetController() => controller;

        /// <summary>
        /// PNG is tested first and UNKNOWN is returned when no format is checked. The setter
        /// ignores other values and keeps the current selection.
        /// </summary>
        ImageType IImageOptimizerDialogView.SelectedImageType
        {
            get
            {
                if (rbPNG.Checked) return ImageType.PNG;
                if (rbJPEG.Checked) return ImageType.JPEG;
                if (rbWEBP.Checked) return ImageType.WEBP;
                return ImageType.UNKNOWN;
            }
            set
            {
                if (value == ImageType.PNG) rbPNG.Checked = true;
                else if (value == ImageType.JPEG) rbJPEG.Checked = true;
                else if (value == ImageType.WEBP) rbWEBP.Checked = true;
            }
        }

        #endregion IImageOptimizerDialogView Members

        #region Event Handlers

        /// <summary>
        /// Returns while the controller itself writes both dimensions, and while this form is
        /// rescaling the height. With keep ratio on, the height change caused by ScalePreviewHeight
        /// hits the height handler with ignore set. A width edit therefore rebuilds the preview
        /// only once. Painting is suspended while the preview is rebuilt and refitted, so the
        /// viewer repaints only once, on Invalidate.
        /// </summary>
        private void nupPreviewWidth_ValueChanged(object sender, EventArgs e)
        {
            if (controller.IgnorePreviewWidthAndHeightChanges)
                return;
            if (ignore) return;
            var view = this as IImageOptimizerDialogView;
            if (view.KeepRatio)
            {
                ignore = true;
                controller.ScalePreviewHeight();
                ignore = false;
            }

            imvPreviewImage.SkipPainting = true;
            controller.PreviewImage();
            if (chbFitPreviewImage.Checked)
            {
                keepFitPreviewImage = true;
                FitPreviewImage();
                keepFitPreviewImage = false;
            }

            imvPreviewImage.SkipPainting = false;
            imvPreviewImage.Invalidate();
        }

        /// <summary>
        /// Mirror of the width handler: the controller recomputes the width from the new height,
        /// and the width handler stays silent because ignore is set.
        /// </summary>
        private void nupPreviewHeight_ValueChanged(object sender, EventArgs e)
        {
            if (controller.IgnorePreviewWidthAndHeightChanges)
                return;
            if (ignore) return;
            var view = this as IImageOptimizerDialogView;
            if (view.KeepRatio)
            {
                ignore = true;
                controller.ScalePreviewWidth();
                ignore = false;
            }

            imvPreviewImage.SkipPainting = true;
            controller.PreviewImage();
            if (chbFitPreviewImage.Checked)
            {
                keepFitPreviewImage = true;
                FitPreviewImage();
                keepFitPreviewImage = false;
            }
            imvPreviewImage.SkipPainting = false;
            imvPreviewImage.Invalidate();
        }

        /// <summary>
        /// Quality is forwarded without the size guards.
        /// </summary>
        private void nupQuality_ValueChanged(object sender, EventArgs e)
        {
            controller.nupQuality_ValueChanged();
        }

        /// <summary>
        /// A radio group raises CheckedChanged on both the button losing the check and the one
        /// gaining it, so this can reach the controller on a switch even when JPEG is being
        /// unchecked.
        /// </summary>
        private void rbJPEG_CheckedChanged(object sender, EventArgs e)
        {
            if (ignore)
                return;
            controller.rbJPEG_CheckedChanged();
        }

        private void rbPNG_CheckedChanged(object sender, EventArgs e)
        {
            if (ignore)
                return;
            controller.rbPNG_CheckedChanged();
        }

        private void rbWEBP_CheckedChanged(object sender, EventArgs e)
        {
            if (ignore)
                return;
            controller.rbWEBP_CheckedChanged();
        }

        /// <summary>
        /// The previous preview bitmap is disposed before it is replaced. If decoding yields null,
        /// the preview viewer is left empty.
        /// </summary>
        void IImageOptimizerDialogView.SetPreviewBitmap(byte[] bytes, ImageType imageType)
        {
            var bitmap = BitmapHelperWin.GetBitmap(bytes, imageType);
            if (imvPreviewImage.Image != null) imvPreviewImage.Image.Dispose();
            imvPreviewImage.Image = bitmap;
        }

        /// <summary>
        /// The picker holds a percentage, so 150 gives ZoomFactor 1.5. Any change not made by
        /// fitting unchecks Fit. While locked, the change is applied as a step to the preview
        /// picker and clamped to its range. For example, original 100 to 120 moves a preview at 390
        /// to 410, which is clamped to 400. The partner's Fit box is unchecked too, because its
        /// keep flag is false.
        /// </summary>
        private void nupZoomOriginalImage_ValueChanged(object sender, EventArgs e)
        {
            imvOriginalImage.ZoomFactor = (float) (nupZoomOriginalImage.Value / 100);
            if (!keepFitOriginalImage) chbFitOriginalImage.Checked = false;
            if (ignoreZoomChange)
            {
                prevZoomOriginal = (int) nupZoomOriginalImage.Value;
                return;
            }

            if (controller.ImagesLocked)
            {
                var diff = (int) nupZoomOriginalImage.Value - prevZoomOriginal;
                var valueOriginal = (int) nupZoomPreviewImage.Value + diff;
                if (valueOriginal < nupZoomPreviewImage.Minimum)
                    valueOriginal = (int) nupZoomPreviewImage.Minimum;
                if (valueOriginal > nupZoomPreviewImage.Maximum)
                    valueOriginal = (int) nupZoomPreviewImage.Maximum;
                ignoreZoomChange = true;
                if (nupZoomPreviewImage.Value != valueOriginal)
                    nupZoomPreviewImage.Value = valueOriginal;
                ignoreZoomChange = false;
            }

            prevZoomOriginal = (int) nupZoomOriginalImage.Value;
        }

        /// <summary>
        /// Mirror of the original zoom handler, moving the original picker by the preview's step
        /// while locked.
        /// </summary>
        private void nupZoomPreviewImage_ValueChanged(object sender, EventArgs e)
        {
            imvPreviewImage.ZoomFactor = (float) (nupZoomPreviewImage.Value / 100);
            if (!keepFitPreviewImage) chbFitPreviewImage.Checked = false;
            if (ignoreZoomChange)
            {
                prevZoomPreview = (int) nupZoomPreviewImage.Value;
                return;
            }

            if (controller.ImagesLocked)
            {
                var diff = (int) nupZoomPreviewImage.Value - prevZoomPreview;
                var valueOriginal = (int) nupZoomOriginalImage.Value + diff;
                if (valueOriginal < nupZoomOriginalImage.Minimum)
                    valueOriginal = (int) nupZoomOriginalImage.Minimum;
                if (valueOriginal > nupZoomOriginalImage.Maximum)
                    valueOriginal = (int) nupZoomOriginalImage.Maximum;
                ignoreZoomChange = true;
                if (nupZoomOriginalImage.Value != valueOriginal)
                    nupZoomOriginalImage.Value = valueOriginal;
                ignoreZoomChange = false;
            }

            prevZoomPreview = (int) nupZoomPreviewImage.Value;
        }

        /// <summary>
        /// Fits to the size reported by the controller, not the bitmap's own size. prevZoomOriginal
        /// is saved before the new value is written, so while locked the handler moves the preview
        /// zoom by the fitting step.
        /// </summary>
        private void FitOriginalImage()
        {
            var sizeContainer = imvOriginalImage.Bounds.Size;
            var sizeImage = controller.OrgSize;

            var zoom = ImageOptimizerDialogController.GetFittingZoomFactor(sizeContainer, sizeImage);
            prevZoomOriginal = (int) nupZoomOriginalImage.Value;
            nupZoomOriginalImage.Value = (decimal) zoom;
        }

        /// <summary>
        /// Returns when no preview has been built yet. It fits to the preview bitmap's actual pixel
        /// size.
        /// </summary>
        private void FitPreviewImage()
        {
            if (imvPreviewImage.Image == null)
                return;
            var sizeContainer = imvPreviewImage.Bounds.Size;
            var sizeImage = imvPreviewImage.Image.Size;
            var zoom = ImageOptimizerDialogController.GetFittingZoomFactor(sizeContainer, sizeImage);
            prevZoomPreview = (int) nupZoomPreviewImage.Value;
            nupZoomPreviewImage.Value = (decimal) zoom;
        }

        /// <summary>
        /// Checking Fit releases the lock first, so fitting one image does not drag the other zoom
        /// along. Scrolling is reset to the top-left before the zoom changes. The viewer mode is
        /// set last, after the picker already holds the fitted value.
        /// </summary>
        private void chbFitOriginalImage_CheckedChanged(object sender, EventArgs e)
        {
            if (chbFitOriginalImage.Checked && controller.ImagesLocked)
                ToggleLock();
            imvOriginalImage.HorizontalScroll.Value = 0;
            imvOriginalImage.VerticalScroll.Value = 0;
            if (chbFitOriginalImage.Checked)
            {
                keepFitOriginalImage = true;
                FitOriginalImage();
                keepFitOriginalImage = false;
            }

            imvOriginalImage.UsedFitMode =
                chbFitOriginalImage.Checked ? ImageViewer.FitMode.Fit : ImageViewer.FitMode.Actual;
        }

        /// <summary>
        /// Same steps as chbFitOriginalImage_CheckedChanged, applied to the preview viewer.
        /// </summary>
        private void chbFitPreviewImage_CheckedChanged(object sender, EventArgs e)
        {
            if (chbFitPreviewImage.Checked && controller.ImagesLocked)
                ToggleLock();
            imvPreviewImage.HorizontalScroll.Value = 0;
            imvPreviewImage.VerticalScroll.Value = 0;
            if (chbFitPreviewImage.Checked)
            {
                keepFitPreviewImage = true;
                FitPreviewImage();
                keepFitPreviewImage = false;
            }

            imvPreviewImage.UsedFitMode =
                chbFitPreviewImage.Checked ? ImageViewer.FitMode.Fit : ImageViewer.FitMode.Actual;
        }

        /// <summary>
        /// The pickers hold whole numbers (no decimal places), so these casts lose nothing.
        /// </summary>
        int IImageOptimizerDialogView.PreviewImageWidth => (int) nupPreviewWidth.Value;

        int IImageOptimizerDialogView.PreviewImageHeight => (int) nupPreviewHeight.Value;

        int IImageOptimizerDialogView.SelectedQuality => (int) nupQuality.Value;

        void IImageOptimizerDialogView.DoClose()
        {
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            controller.ComputeOK();
        }


        /// <summary>
        /// While a Fit box is checked, resizing the image area refits that image to its new
        /// container size.
        /// </summary>
        private void tlpImages_Resize(object sender, EventArgs e)
        {
            if (chbFitOriginalImage.Checked)
            {
                keepFitOriginalImage = true;
                FitOriginalImage();
                keepFitOriginalImage = false;
            }

            if (chbFitPreviewImage.Checked)
            {
                keepFitPreviewImage = true;
                FitPreviewImage();
                keepFitPreviewImage = false;
            }
        }

        #endregion Event Handlers

        #region INameableGui and other members

        public IntPtr GetFormHandle()
        {
            return Handle;
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        public object GetParentWindow()
        {
            return null;
        }

        public object GetFormAsObject()
        {
            return this;
        }

        #endregion INameableGui and other members

        #region Some events with handler

        /// <summary>
        /// The URL goes into the read-only box in the tool strip through SafeGui rather than a
        /// direct assignment.
        /// </summary>
        void IImageOptimizerDialogView.DisplayContentUrl(string resourceUrl)
        {
            SafeGui.SetToolStripItemText(toolStrip, tsTxtUrl, resourceUrl);
        }

        #endregion Some events with handler

        #region VSS

        /// <summary>
        /// Each field's label click and its own Enter event raise the same help event, so either
        /// gesture shows the same topic.
        /// </summary>
        private void tsLblUrl_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_Url();
        }

        private void tsTxtUrl_Enter(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_Url();
        }

        private void lblOriginalWidth_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_OriginalWidth();
        }

        private void txtOriginalWidth_Enter(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_OriginalWidth();
        }

        private void lblOriginalHeight_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_OriginalHeight();
        }

        private void txtOriginalHeight_Enter(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_OriginalHeight();
        }

        private void lblOriginalFormat_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_OriginalFormat();
        }

        private void txtOriginalFormat_Enter(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_OriginalFormat();
        }

        private void lblPreviewWidth_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_PreviewWidth();
        }

        private void nupPreviewWidth_Enter(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_PreviewWidth();
        }

        private void lblPreviewHeight_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_PreviewHeight();
        }

        private void nupPreviewHeight_Enter(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_PreviewHeight();
        }

        private void chkKeepRatio_Enter(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_KeepRatio();
        }

        private void lblExportAs_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_PreviewFormat();
        }

        private void rbJPEG_Enter(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_PreviewFormat();
        }

        private void rbPNG_Enter(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_PreviewFormat();
        }

        private void rbWEBP_Enter(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_PreviewFormat();
        }

        private void lblParam_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_PreviewParam();
        }

        private void nupQuality_Enter(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_PreviewParam();
        }

        private void lblOriginalSizeOnDisk_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_OriginalFileSize();
        }

        private void lblOriginalSizeOnDiskValue_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_OriginalFileSize();
        }

        private void imvOriginalImage_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_OriginalThumbnail();
        }

        private void lblZoomOriginalImage_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_ZoomOriginalImage();
        }

        private void nupZoomOriginalImage_Enter(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_ZoomOriginalImage();
        }

        private void chbFitOriginalImage_Enter(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_FitOriginalImage();
        }

        private void lblPreviewSizeOnDisk_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_PreviewFileSize();
        }

        private void lblPreviewSizeOnDiskValue_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_PreviewFileSize();
        }

        private void imvPreviewImage_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_PreviewThumbnail();
        }

        private void lblZoomPreviewImage_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_ZoomPreviewImage();
        }

        private void nupZoomPreviewImage_Enter(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_ZoomPreviewImage();
        }

        private void chbFitPreviewImage_Enter(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_FitPreviewImage();
        }

        private void btnOK_Enter(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_ButtonSave();
        }

        private void btnCancel_Enter(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_ButtonCancel();
        }

        #endregion VSS

        #region IProgressControl implementation

        /// <summary>
        /// Progress updates and visibility changes both go through SafeGui.SafeSend.
        /// </summary>
        public void UpdateProgress(int percent)
        {
            SafeGui.SafeSend(() => { prgBarWait.SetValue(percent); }, false);
        }

        public void ProgressVisibility(bool visible)
        {
            SafeGui.SafeSend(() => { prgBarWait.Visible = visible; }, false);
        }

        /// <summary>
        /// The bar is created with CanStopProcessing, and its stop action asks the controller to
        /// abort.
        /// </summary>
        private void prgBarWait_Stopped(object sender, EventArgs e)
        {
            controller.Abort();
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds the components created with it, such as the two viewers, so Dispose releases them
        /// together.
        /// </summary>
        private IContainer components = null;

        private Label lblOriginalWidth;
        private Label lblOriginalSizeOnDisk;
        private Label lblOriginalHeight;
        private Button btnCancel;
        private Button btnOK;
        private Label lblPreviewHeight;
        private Label lblPreviewWidth;
        private CheckBox chkKeepRatio;
        private Label lblExportAs;
        private RadioButton rbJPEG;
        private RadioButton rbPNG;
        /// <summary>
        /// The picker ranges set in InitializeComponent are placeholders. The constructor and the
        /// controller set the real bounds and values.
        /// </summary>
        private NumericPicker nupPreviewWidth;
        private NumericPicker nupPreviewHeight;
        private NumericPicker nupQuality;
        private Label lblPreviewSizeOnDisk;
        private Label lblOriginalSizeOnDiskValue;
        private Label lblPreviewSizeOnDiskValue;
        private ImageViewer imvPreviewImage;
        private ImageViewer imvOriginalImage;
        private NumericPicker nupZoomPreviewImage;
        private Label lblZoomPreviewImage;
        private NumericPicker nupZoomOriginalImage;
        private Label lblZoomOriginalImage;
        private CheckBox chbFitOriginalImage;
        private CheckBox chbFitPreviewImage;
        private Label lblParam;
        private ToolStrip toolStrip;
        private ToolStripLabel tsLblUrl;
        private ToolStripSpringTextBox tsTxtUrl;
        private GroupBox grpOriginal;
        private TextBox txtOriginalHeight;
        private TextBox txtOriginalWidth;
        private GroupBox grpPreview;
        private TableLayoutPanel tableLayoutPanel;
        private Panel pnlPreviewSize;
        private TableLayoutPanel tlpImages;
        private Panel pnlOriginalSizeOnDisk;
        private Panel pnlPreviewSizeOnDisk;
        private Panel pnlPreviewImageHolder;
        private Panel pnlZoomOriginalImage;
        private Panel pnlZoomPreviewImage;
        private Panel pnlOriginalImageHolder;
        private Panel pnlImgesMiddle;
        private PictureBox pbLock;
        private TextBox txtOriginalFormat;
        private Label lblOriginalFormat;
        private RadioButton rbWEBP;
        /// <summary>
        /// Progress bar that can be stopped; the Stopped event is handled by prgBarWait_Stopped.
        /// </summary>
        private SplitProgress prgBarWait;

        /// <summary>
        /// Only the components container is disposed here before the base Form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts and layout come from the form's resources. Keep ratio and both Fit boxes start
        /// checked, and the padlock starts open. Each checkbox's Checked value is set before its
        /// CheckedChanged handler is attached, so none of them fires during setup.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(ImageOptimizerDialog));
            lblOriginalWidth = new Label();
            lblOriginalSizeOnDisk = new Label();
            lblOriginalHeight = new Label();
            btnCancel = new Button();
            btnOK = new Button();
            lblPreviewHeight = new Label();
            lblPreviewWidth = new Label();
            chkKeepRatio = new CheckBox();
            lblExportAs = new Label();
            rbJPEG = new RadioButton();
            rbPNG = new RadioButton();
            lblPreviewSizeOnDisk = new Label();
            lblOriginalSizeOnDiskValue = new Label();
            lblPreviewSizeOnDiskValue = new Label();
            lblZoomPreviewImage = new Label();
            lblZoomOriginalImage = new Label();
            imvOriginalImage = new ImageViewer(components);
            imvPreviewImage = new ImageViewer(components);
            chbFitOriginalImage = new CheckBox();
            chbFitPreviewImage = new CheckBox();
            nupZoomOriginalImage = new NumericPicker();
            nupZoomPreviewImage = new NumericPicker();
            lblParam = new Label();
            nupQuality = new NumericPicker();
            nupPreviewHeight = new NumericPicker();
            nupPreviewWidth = new NumericPicker();
            toolStrip = new ToolStrip();
            tsLblUrl = new ToolStripLabel();
            tsTxtUrl = new ToolStripSpringTextBox();
            grpOriginal = new GroupBox();
            txtOriginalFormat = new TextBox();
            lblOriginalFormat = new Label();
            txtOriginalHeight = new TextBox();
            txtOriginalWidth = new TextBox();
            grpPreview = new GroupBox();
            pnlPreviewSize = new Panel();
            rbWEBP = new RadioButton();
            tableLayoutPanel = new TableLayoutPanel();
            tlpImages = new TableLayoutPanel();
            pnlPreviewSizeOnDisk = new Panel();
            pnlPreviewImageHolder = new Panel();
            pnlZoomPreviewImage = new Panel();
            pnlImgesMiddle = new Panel();
            pbLock = new PictureBox();
            pnlOriginalSizeOnDisk = new Panel();
            pnlZoomOriginalImage = new Panel();
            pnlOriginalImageHolder = new Panel();
            prgBarWait = new SplitProgress();
            ((ISupportInitialize) nupZoomOriginalImage).BeginInit();
            ((ISupportInitialize) nupZoomPreviewImage).BeginInit();
            ((ISupportInitialize) nupQuality).BeginInit();
            ((ISupportInitialize) nupPreviewHeight).BeginInit();
            ((ISupportInitialize) nupPreviewWidth).BeginInit();
            toolStrip.SuspendLayout();
            grpOriginal.SuspendLayout();
            grpPreview.SuspendLayout();
            pnlPreviewSize.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            tlpImages.SuspendLayout();
            pnlPreviewSizeOnDisk.SuspendLayout();
            pnlPreviewImageHolder.SuspendLayout();
            pnlZoomPreviewImage.SuspendLayout();
            pnlImgesMiddle.SuspendLayout();
            ((ISupportInitialize) pbLock).BeginInit();
            pnlOriginalSizeOnDisk.SuspendLayout();
            pnlZoomOriginalImage.SuspendLayout();
            pnlOriginalImageHolder.SuspendLayout();
            SuspendLayout();
            // 
            // lblOriginalWidth
            // 
            resources.ApplyResources(lblOriginalWidth, "lblOriginalWidth");
            lblOriginalWidth.Name = "lblOriginalWidth";
            lblOriginalWidth.Click += lblOriginalWidth_Click;
            // 
            // lblOriginalSizeOnDisk
            // 
            resources.ApplyResources(lblOriginalSizeOnDisk, "lblOriginalSizeOnDisk");
            lblOriginalSizeOnDisk.Name = "lblOriginalSizeOnDisk";
            lblOriginalSizeOnDisk.Click += lblOriginalSizeOnDisk_Click;
            // 
            // lblOriginalHeight
            // 
            resources.ApplyResources(lblOriginalHeight, "lblOriginalHeight");
            lblOriginalHeight.Name = "lblOriginalHeight";
            lblOriginalHeight.Click += lblOriginalHeight_Click;
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Enter += btnCancel_Enter;
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            btnOK.Enter += btnOK_Enter;
            // 
            // lblPreviewHeight
            // 
            resources.ApplyResources(lblPreviewHeight, "lblPreviewHeight");
            lblPreviewHeight.Name = "lblPreviewHeight";
            lblPreviewHeight.Click += lblPreviewHeight_Click;
            // 
            // lblPreviewWidth
            // 
            resources.ApplyResources(lblPreviewWidth, "lblPreviewWidth");
            lblPreviewWidth.Name = "lblPreviewWidth";
            lblPreviewWidth.Click += lblPreviewWidth_Click;
            // 
            // chkKeepRatio
            // 
            resources.ApplyResources(chkKeepRatio, "chkKeepRatio");
            chkKeepRatio.Checked = true;
            chkKeepRatio.CheckState = CheckState.Checked;
            chkKeepRatio.Name = "chkKeepRatio";
            chkKeepRatio.UseVisualStyleBackColor = true;
            chkKeepRatio.Enter += chkKeepRatio_Enter;
            // 
            // lblExportAs
            // 
            resources.ApplyResources(lblExportAs, "lblExportAs");
            lblExportAs.Name = "lblExportAs";
            lblExportAs.Click += lblExportAs_Click;
            // 
            // rbJPEG
            // 
            resources.ApplyResources(rbJPEG, "rbJPEG");
            rbJPEG.Name = "rbJPEG";
            rbJPEG.TabStop = true;
            rbJPEG.UseVisualStyleBackColor = true;
            rbJPEG.CheckedChanged += rbJPEG_CheckedChanged;
            rbJPEG.Enter += rbJPEG_Enter;
            // 
            // rbPNG
            // 
            resources.ApplyResources(rbPNG, "rbPNG");
            rbPNG.Name = "rbPNG";
            rbPNG.TabStop = true;
            rbPNG.UseVisualStyleBackColor = true;
            rbPNG.CheckedChanged += rbPNG_CheckedChanged;
            rbPNG.Enter += rbPNG_Enter;
            // 
            // lblPreviewSizeOnDisk
            // 
            resources.ApplyResources(lblPreviewSizeOnDisk, "lblPreviewSizeOnDisk");
            lblPreviewSizeOnDisk.Name = "lblPreviewSizeOnDisk";
            lblPreviewSizeOnDisk.Click += lblPreviewSizeOnDisk_Click;
            // 
            // lblOriginalSizeOnDiskValue
            // 
            resources.ApplyResources(lblOriginalSizeOnDiskValue, "lblOriginalSizeOnDiskValue");
            lblOriginalSizeOnDiskValue.Name = "lblOriginalSizeOnDiskValue";
            lblOriginalSizeOnDiskValue.Click += lblOriginalSizeOnDiskValue_Click;
            // 
            // lblPreviewSizeOnDiskValue
            // 
            resources.ApplyResources(lblPreviewSizeOnDiskValue, "lblPreviewSizeOnDiskValue");
            lblPreviewSizeOnDiskValue.Name = "lblPreviewSizeOnDiskValue";
            lblPreviewSizeOnDiskValue.Click += lblPreviewSizeOnDiskValue_Click;
            // 
            // lblZoomPreviewImage
            // 
            resources.ApplyResources(lblZoomPreviewImage, "lblZoomPreviewImage");
            lblZoomPreviewImage.ForeColor = SystemColors.ControlText;
            lblZoomPreviewImage.Name = "lblZoomPreviewImage";
            lblZoomPreviewImage.Click += lblZoomPreviewImage_Click;
            // 
            // lblZoomOriginalImage
            // 
            resources.ApplyResources(lblZoomOriginalImage, "lblZoomOriginalImage");
            lblZoomOriginalImage.ForeColor = SystemColors.ControlText;
            lblZoomOriginalImage.Name = "lblZoomOriginalImage";
            lblZoomOriginalImage.Click += lblZoomOriginalImage_Click;
            // 
            // imvOriginalImage
            // 
            resources.ApplyResources(imvOriginalImage, "imvOriginalImage");
            imvOriginalImage.Image = null;
            imvOriginalImage.Name = "imvOriginalImage";
            imvOriginalImage.SkipPainting = false;
            imvOriginalImage.UseBorder = false;
            imvOriginalImage.UsedFitMode = ImageViewer.FitMode.Actual;
            imvOriginalImage.ZoomFactor = 1f;
            imvOriginalImage.Click += imvOriginalImage_Click;
            // 
            // imvPreviewImage
            // 
            resources.ApplyResources(imvPreviewImage, "imvPreviewImage");
            imvPreviewImage.Image = null;
            imvPreviewImage.Name = "imvPreviewImage";
            imvPreviewImage.SkipPainting = false;
            imvPreviewImage.UseBorder = false;
            imvPreviewImage.UsedFitMode = ImageViewer.FitMode.Actual;
            imvPreviewImage.ZoomFactor = 1f;
            imvPreviewImage.Click += imvPreviewImage_Click;
            // 
            // chbFitOriginalImage
            // 
            resources.ApplyResources(chbFitOriginalImage, "chbFitOriginalImage");
            chbFitOriginalImage.Checked = true;
            chbFitOriginalImage.CheckState = CheckState.Checked;
            chbFitOriginalImage.Name = "chbFitOriginalImage";
            chbFitOriginalImage.UseVisualStyleBackColor = true;
            chbFitOriginalImage.CheckedChanged += chbFitOriginalImage_CheckedChanged;
            chbFitOriginalImage.Enter += chbFitOriginalImage_Enter;
            // 
            // chbFitPreviewImage
            // 
            resources.ApplyResources(chbFitPreviewImage, "chbFitPreviewImage");
            chbFitPreviewImage.Checked = true;
            chbFitPreviewImage.CheckState = CheckState.Checked;
            chbFitPreviewImage.Name = "chbFitPreviewImage";
            chbFitPreviewImage.UseVisualStyleBackColor = true;
            chbFitPreviewImage.CheckedChanged += chbFitPreviewImage_CheckedChanged;
            chbFitPreviewImage.Enter += chbFitPreviewImage_Enter;
            // 
            // nupZoomOriginalImage
            // 
            nupZoomOriginalImage.DecimalPlaces = 0;
            nupZoomOriginalImage.Increment = 1;
            resources.ApplyResources(nupZoomOriginalImage, "nupZoomOriginalImage");
            nupZoomOriginalImage.Maximum = 400;
            nupZoomOriginalImage.Minimum = 0;
            nupZoomOriginalImage.Name = "nupZoomOriginalImage";
            nupZoomOriginalImage.SliderBackColor = SystemColors.ControlLightLight;
            nupZoomOriginalImage.Value = 0;
            nupZoomOriginalImage.Enter += nupZoomOriginalImage_Enter;
            // 
            // nupZoomPreviewImage
            // 
            nupZoomPreviewImage.DecimalPlaces = 0;
            nupZoomPreviewImage.Increment = 1;
            resources.ApplyResources(nupZoomPreviewImage, "nupZoomPreviewImage");
            nupZoomPreviewImage.Maximum = 400;
            nupZoomPreviewImage.Minimum = 0;
            nupZoomPreviewImage.Name = "nupZoomPreviewImage";
            nupZoomPreviewImage.SliderBackColor = SystemColors.ControlLightLight;
            nupZoomPreviewImage.Value = 0;
            nupZoomPreviewImage.Enter += nupZoomPreviewImage_Enter;
            // 
            // lblParam
            // 
            resources.ApplyResources(lblParam, "lblParam");
            lblParam.Name = "lblParam";
            lblParam.Click += lblParam_Click;
            // 
            // nupQuality
            // 
            nupQuality.DecimalPlaces = 0;
            nupQuality.Increment = 1;
            resources.ApplyResources(nupQuality, "nupQuality");
            nupQuality.Maximum = 100;
            nupQuality.Minimum = 0;
            nupQuality.Name = "nupQuality";
            nupQuality.SliderBackColor = SystemColors.Control;
            nupQuality.Value = 0;
            nupQuality.Enter += nupQuality_Enter;
            // 
            // nupPreviewHeight
            // 
            nupPreviewHeight.DecimalPlaces = 0;
            nupPreviewHeight.Increment = 1;
            resources.ApplyResources(nupPreviewHeight, "nupPreviewHeight");
            nupPreviewHeight.Maximum = 100;
            nupPreviewHeight.Minimum = 0;
            nupPreviewHeight.Name = "nupPreviewHeight";
            nupPreviewHeight.SliderBackColor = SystemColors.Control;
            nupPreviewHeight.Value = 0;
            nupPreviewHeight.Enter += nupPreviewHeight_Enter;
            // 
            // nupPreviewWidth
            // 
            nupPreviewWidth.DecimalPlaces = 0;
            nupPreviewWidth.Increment = 1;
            resources.ApplyResources(nupPreviewWidth, "nupPreviewWidth");
            nupPreviewWidth.Maximum = 100;
            nupPreviewWidth.Minimum = 0;
            nupPreviewWidth.Name = "nupPreviewWidth";
            nupPreviewWidth.SliderBackColor = SystemColors.Control;
            nupPreviewWidth.Value = 0;
            nupPreviewWidth.Enter += nupPreviewWidth_Enter;
            // 
            // toolStrip
            // 
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Items.AddRange(new ToolStripItem[] { tsLblUrl, tsTxtUrl });
            resources.ApplyResources(toolStrip, "toolStrip");
            toolStrip.Name = "toolStrip";
            // 
            // tsLblUrl
            // 
            tsLblUrl.Name = "tsLblUrl";
            tsLblUrl.Padding = new Padding(22, 0, 0, 0);
            resources.ApplyResources(tsLblUrl, "tsLblUrl");
            tsLblUrl.Click += tsLblUrl_Click;
            // 
            // tsTxtUrl
            // 
            tsTxtUrl.Name = "tsTxtUrl";
            tsTxtUrl.ReadOnly = true;
            resources.ApplyResources(tsTxtUrl, "tsTxtUrl");
            tsTxtUrl.Enter += tsTxtUrl_Enter;
            // 
            // grpOriginal
            // 
            grpOriginal.Controls.Add(txtOriginalFormat);
            grpOriginal.Controls.Add(lblOriginalFormat);
            grpOriginal.Controls.Add(txtOriginalHeight);
            grpOriginal.Controls.Add(txtOriginalWidth);
            grpOriginal.Controls.Add(lblOriginalWidth);
            grpOriginal.Controls.Add(lblOriginalHeight);
            resources.ApplyResources(grpOriginal, "grpOriginal");
            grpOriginal.Name = "grpOriginal";
            grpOriginal.TabStop = false;
            // 
            // txtOriginalFormat
            // 
            resources.ApplyResources(txtOriginalFormat, "txtOriginalFormat");
            txtOriginalFormat.Name = "txtOriginalFormat";
            txtOriginalFormat.ReadOnly = true;
            txtOriginalFormat.TabStop = false;
            txtOriginalFormat.Enter += txtOriginalFormat_Enter;
            // 
            // lblOriginalFormat
            // 
            resources.ApplyResources(lblOriginalFormat, "lblOriginalFormat");
            lblOriginalFormat.Name = "lblOriginalFormat";
            lblOriginalFormat.Click += lblOriginalFormat_Click;
            // 
            // txtOriginalHeight
            // 
            resources.ApplyResources(txtOriginalHeight, "txtOriginalHeight");
            txtOriginalHeight.Name = "txtOriginalHeight";
            txtOriginalHeight.ReadOnly = true;
            txtOriginalHeight.TabStop = false;
            txtOriginalHeight.Enter += txtOriginalHeight_Enter;
            // 
            // txtOriginalWidth
            // 
            resources.ApplyResources(txtOriginalWidth, "txtOriginalWidth");
            txtOriginalWidth.Name = "txtOriginalWidth";
            txtOriginalWidth.ReadOnly = true;
            txtOriginalWidth.TabStop = false;
            txtOriginalWidth.Enter += txtOriginalWidth_Enter;
            // 
            // grpPreview
            // 
            grpPreview.Controls.Add(pnlPreviewSize);
            resources.ApplyResources(grpPreview, "grpPreview");
            grpPreview.Name = "grpPreview";
            grpPreview.TabStop = false;
            // 
            // pnlPreviewSize
            // 
            resources.ApplyResources(pnlPreviewSize, "pnlPreviewSize");
            pnlPreviewSize.Controls.Add(rbWEBP);
            pnlPreviewSize.Controls.Add(nupQuality);
            pnlPreviewSize.Controls.Add(lblParam);
            pnlPreviewSize.Controls.Add(nupPreviewHeight);
            pnlPreviewSize.Controls.Add(rbPNG);
            pnlPreviewSize.Controls.Add(chkKeepRatio);
            pnlPreviewSize.Controls.Add(lblExportAs);
            pnlPreviewSize.Controls.Add(lblPreviewWidth);
            pnlPreviewSize.Controls.Add(rbJPEG);
            pnlPreviewSize.Controls.Add(nupPreviewWidth);
            pnlPreviewSize.Controls.Add(lblPreviewHeight);
            pnlPreviewSize.Name = "pnlPreviewSize";
            // 
            // rbWEBP
            // 
            resources.ApplyResources(rbWEBP, "rbWEBP");
            rbWEBP.Name = "rbWEBP";
            rbWEBP.TabStop = true;
            rbWEBP.UseVisualStyleBackColor = true;
            rbWEBP.CheckedChanged += rbWEBP_CheckedChanged;
            rbWEBP.Enter += rbWEBP_Enter;
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
            tableLayoutPanel.Controls.Add(grpOriginal, 0, 0);
            tableLayoutPanel.Controls.Add(grpPreview, 1, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // tlpImages
            // 
            resources.ApplyResources(tlpImages, "tlpImages");
            tlpImages.BackColor = SystemColors.ControlLightLight;
            tlpImages.Controls.Add(pnlPreviewSizeOnDisk, 3, 0);
            tlpImages.Controls.Add(pnlPreviewImageHolder, 3, 1);
            tlpImages.Controls.Add(pnlZoomPreviewImage, 3, 2);
            tlpImages.Controls.Add(pnlImgesMiddle, 2, 1);
            tlpImages.Controls.Add(pnlOriginalSizeOnDisk, 1, 0);
            tlpImages.Controls.Add(pnlZoomOriginalImage, 1, 2);
            tlpImages.Controls.Add(pnlOriginalImageHolder, 1, 1);
            tlpImages.Name = "tlpImages";
            tlpImages.Resize += tlpImages_Resize;
            // 
            // pnlPreviewSizeOnDisk
            // 
            resources.ApplyResources(pnlPreviewSizeOnDisk, "pnlPreviewSizeOnDisk");
            pnlPreviewSizeOnDisk.Controls.Add(lblPreviewSizeOnDiskValue);
            pnlPreviewSizeOnDisk.Controls.Add(lblPreviewSizeOnDisk);
            pnlPreviewSizeOnDisk.Name = "pnlPreviewSizeOnDisk";
            // 
            // pnlPreviewImageHolder
            // 
            resources.ApplyResources(pnlPreviewImageHolder, "pnlPreviewImageHolder");
            pnlPreviewImageHolder.BorderStyle = BorderStyle.FixedSingle;
            pnlPreviewImageHolder.Controls.Add(imvPreviewImage);
            pnlPreviewImageHolder.Name = "pnlPreviewImageHolder";
            // 
            // pnlZoomPreviewImage
            // 
            resources.ApplyResources(pnlZoomPreviewImage, "pnlZoomPreviewImage");
            pnlZoomPreviewImage.Controls.Add(chbFitPreviewImage);
            pnlZoomPreviewImage.Controls.Add(nupZoomPreviewImage);
            pnlZoomPreviewImage.Controls.Add(lblZoomPreviewImage);
            pnlZoomPreviewImage.Name = "pnlZoomPreviewImage";
            // 
            // pnlImgesMiddle
            // 
            resources.ApplyResources(pnlImgesMiddle, "pnlImgesMiddle");
            pnlImgesMiddle.Controls.Add(pbLock);
            pnlImgesMiddle.Name = "pnlImgesMiddle";
            // 
            // pbLock
            // 
            resources.ApplyResources(pbLock, "pbLock");
            pbLock.Cursor = Cursors.Hand;
            pbLock.Image = Properties.Resources.lock_opened_16;
            pbLock.Name = "pbLock";
            pbLock.TabStop = false;
            pbLock.Click += pbLock_Click;
            // 
            // pnlOriginalSizeOnDisk
            // 
            resources.ApplyResources(pnlOriginalSizeOnDisk, "pnlOriginalSizeOnDisk");
            pnlOriginalSizeOnDisk.Controls.Add(lblOriginalSizeOnDiskValue);
            pnlOriginalSizeOnDisk.Controls.Add(lblOriginalSizeOnDisk);
            pnlOriginalSizeOnDisk.Name = "pnlOriginalSizeOnDisk";
            // 
            // pnlZoomOriginalImage
            // 
            resources.ApplyResources(pnlZoomOriginalImage, "pnlZoomOriginalImage");
            pnlZoomOriginalImage.Controls.Add(chbFitOriginalImage);
            pnlZoomOriginalImage.Controls.Add(nupZoomOriginalImage);
            pnlZoomOriginalImage.Controls.Add(lblZoomOriginalImage);
            pnlZoomOriginalImage.Name = "pnlZoomOriginalImage";
            // 
            // pnlOriginalImageHolder
            // 
            resources.ApplyResources(pnlOriginalImageHolder, "pnlOriginalImageHolder");
            pnlOriginalImageHolder.BorderStyle = BorderStyle.FixedSingle;
            pnlOriginalImageHolder.Controls.Add(imvOriginalImage);
            pnlOriginalImageHolder.Name = "pnlOriginalImageHolder";
            // 
            // prgBarWait
            // 
            resources.ApplyResources(prgBarWait, "prgBarWait");
            prgBarWait.CanStopProcessing = true;
            prgBarWait.Name = "prgBarWait";
            prgBarWait.Percentage = 0d;
            prgBarWait.ShowPercentageOnly = true;
            prgBarWait.Stopped += prgBarWait_Stopped;
            // 
            // ImageOptimizerDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(prgBarWait);
            Controls.Add(tlpImages);
            Controls.Add(tableLayoutPanel);
            Controls.Add(toolStrip);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MinimizeBox = false;
            Name = "ImageOptimizerDialog";
            ((ISupportInitialize) nupZoomOriginalImage).EndInit();
            ((ISupportInitialize) nupZoomPreviewImage).EndInit();
            ((ISupportInitialize) nupQuality).EndInit();
            ((ISupportInitialize) nupPreviewHeight).EndInit();
            ((ISupportInitialize) nupPreviewWidth).EndInit();
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            grpOriginal.ResumeLayout(false);
            grpOriginal.PerformLayout();
            grpPreview.ResumeLayout(false);
            pnlPreviewSize.ResumeLayout(false);
            pnlPreviewSize.PerformLayout();
            tableLayoutPanel.ResumeLayout(false);
            tlpImages.ResumeLayout(false);
            pnlPreviewSizeOnDisk.ResumeLayout(false);
            pnlPreviewSizeOnDisk.PerformLayout();
            pnlPreviewImageHolder.ResumeLayout(false);
            pnlZoomPreviewImage.ResumeLayout(false);
            pnlZoomPreviewImage.PerformLayout();
            pnlImgesMiddle.ResumeLayout(false);
            ((ISupportInitialize) pbLock).EndInit();
            pnlOriginalSizeOnDisk.ResumeLayout(false);
            pnlOriginalSizeOnDisk.PerformLayout();
            pnlZoomOriginalImage.ResumeLayout(false);
            pnlZoomOriginalImage.PerformLayout();
            pnlOriginalImageHolder.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
