/*
 * Wraps a ShotViewer with a toolbar that shows the capture date and pixel size, fold percentages
 * to draw, fold colour, a ruler toggle and a fit-or-actual-size choice, plus a panel that offers a
 * capture button. The constructor takes the fold colour from application state and subscribes to
 * the application's screenshot events. A capture of the page on display then replaces it, and
 * removal of the displayed capture clears it and raises CurrentScreenshotRemoved. SetContent and
 * the Screenshot setter both go through SetScreenshot, which shows the toolbar and viewer only
 * when bitmap data exists. Toolbar changes are pushed straight into the viewer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Controls
{
    public class ShotViewerTooled : UserControl
    {
        private TableLayoutPanel pnlNoShotsAvailable;
        private Button btnShootOne;
        private Label lblNoImageAvailable;
        private Panel pnlControls;
        private ColorComboBox colorCombo;
        private TextBox txtShotSize;
        private Label lblShotSize;
        private TextBox txtShotDate;
        private Label lblShotDate;
        private GroupBox grpMiniatureSize;
        private RadioButton rbKeep;
        private RadioButton rbAdaptSize;
        private CheckBox cbDrawRules;
        private CheckedListBox clbFolds;
        private ShotViewer shotViewer;
        private IContainer components = null;

        public ShotViewerTooled()
        {
            // Must run first: the lines below use shotViewer and colorCombo, which it creates.
            InitializeComponent();
            // DesignMode is not yet reliable inside a constructor, so the LicenseManager check is
            // what keeps the designer from reaching TheApp.Instance.
            if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                Color foldColor = TheApp.Instance.AppState.FoldColor;
                shotViewer.FoldColor = foldColor;
                colorCombo.SelectedColor = foldColor;
                colorCombo.DefaultColor = foldColor;
                TheApp.Instance.Shots.ScreenShot += Shots_ScreenShot;
                TheApp.Instance.Shots.ScreenshotRemoved += Shots_ScreenshotRemoved;
            }
        }

        void Shots_ScreenShot(object sender, ItemEventArgs<PageScreenshot> e)
        {
            PageScreenshot curScreenshot = Screenshot;
            // Nothing shown means nothing to follow, so new captures are ignored until a
            // screenshot has been set.
            if (curScreenshot == null)
                return;
            PageScreenshot screenshot = e.Item;
            if (ScreenshotsAreFromSamePage(curScreenshot, screenshot))
                Screenshot = screenshot;
        }

        void Shots_ScreenshotRemoved(object sender, ItemEventArgs<PageScreenshot> e)
        {
            PageScreenshot curScreenshot = Screenshot;
            if (curScreenshot == null)
                return;
            PageScreenshot screenshot = e.Item;
            // Clears only when the removed item is the same object or comes from the same page,
            // and its fetch date is within one second. For example, 10:00:00.300 shown against
            // 10:00:00.900 removed is 0.6 s apart and clears, while an older capture of the same
            // page leaves the display alone.
            if (curScreenshot == screenshot || ScreenshotsAreFromSamePage(curScreenshot, screenshot))
            {
                if (ScreenshotsHaveSameShotTimeApprox(curScreenshot.FetchDate, screenshot.FetchDate))
                {
                    // Goes through the setter, which hides the toolbar, the viewer and the
                    // capture-button panel.
                    Screenshot = null;
                    OnCurrentScreenshotRemoved(EventArgs.Empty);
                }
            }
        }

        public event EventHandler CurrentScreenshotRemoved;

        protected void OnCurrentScreenshotRemoved(EventArgs e)
        {
            // Copying to a local means a handler detached between the check and the call cannot
            // cause a null invocation.
            EventHandler handler = CurrentScreenshotRemoved;
            if (handler != null)
                handler(this, e);
        }

        static bool ScreenshotsAreFromSamePage(PageScreenshot curScreenshot, PageScreenshot screenshot)
        {
            // Pages match by exact, case-sensitive string equality of the domain-authority name
            // and the path.
            return curScreenshot.PageLocator.DomainAuthority.Name == screenshot.PageLocator.DomainAuthority.Name
                && curScreenshot.PageLocator.Path == screenshot.PageLocator.Path;
        }

        static bool ScreenshotsHaveSameShotTimeApprox(DateTime dateTime1, DateTime dateTime2)
        {
            if (dateTime1 == dateTime2)
                return true;
            // The comparison is strict, so dates exactly one second apart do not count as the same
            // shot.
            var secondSpan = new TimeSpan(0, 0, 1);
            if (dateTime1 > dateTime2)
                return dateTime1.Subtract(dateTime2) < secondSpan;
            return dateTime2.Subtract(dateTime1) < secondSpan;
        }

        private void ShotViewerTooled_Load(object sender, EventArgs e)
        {
            LoadFoldsCombo(clbFolds);
        }

        public static void LoadFoldsCombo(CheckedListBox clbFolds)
        {
            // The backslash makes % literal, so a Perc of 95 displays as "95%" rather than being
            // scaled by 100.
            clbFolds.DisplayMember = "Perc";
            clbFolds.FormatString = @"0\%";
            SizeUsage[] resTable = ScreenCapturer.resTable;
            // The bound stops one short, so the last resTable entry is never listed; entries in
            // the defaults start checked.
            for (int i = 0; i < resTable.Length - 1; i++)
            {
                SizeUsage su = resTable[i];
                bool isInDefaults = IsInDefaults(su);
                clbFolds.Items.Add(su, isInDefaults);
            }
        }

        public PageScreenshot Screenshot
        {
            get
            {
                return shotViewer.Screenshot;
            }
            set
            {
                PageScreenshot screenshot = value;
                SetScreenshot(screenshot);
                // Unlike SetContent, this setter always hides the capture-button panel, whatever
                // the value.
                SafeGui.SetVisible(pnlNoShotsAvailable, false);
            }
        }

        static bool IsInDefaults(SizeUsage su)
        {
            return su.Perc == 98 || su.Perc == 95 || su.Perc == 10;
        }

        public void SetContent(PageScreenshot screenshot, CrawledPage page)
        {
            SetScreenshot(screenshot);
            var hasScreenshot = screenshot != null && screenshot.BitmapData != null;
            // The capture button appears only for a known page with no bitmap that is not a
            // redirect and has HTML content.
            bool shownButtonToShootOne = page != null && !hasScreenshot
                && !HttpFetcher.IsRedirect(page.StatusCode) && HttpFetcher.IsContentTypeHtml(page.ContentType);
            if (shownButtonToShootOne)
                pnlNoShotsAvailable.Dock = DockStyle.Top;
            SafeGui.SetVisible(pnlNoShotsAvailable, shownButtonToShootOne);
        }

        void SetScreenshot(PageScreenshot screenshot)
        {
            shotViewer.Screenshot = screenshot;
            // The "U" pattern converts the fetch date to UTC before formatting it as a full date
            // and time.
            string shotDateTxt = screenshot == null ? string.Empty : screenshot.FetchDate.ToString("U");
            // Gives text such as "1366 x 3200 px" from the original dimensions.
            string shotSizeTxt = screenshot == null ? string.Empty : string.Format(CultureInfo.CurrentCulture, "{0} x {1} px", screenshot.OriginalWidth, screenshot.OriginalHeight);
            SafeGui.SetText(txtShotDate, shotDateTxt);
            SafeGui.SetText(txtShotSize, shotSizeTxt);
            bool hasScreenshot = (screenshot != null && screenshot.BitmapData != null);
            // The Top dock is set only when the panel is about to be shown; when hidden, the panel
            // keeps its last dock.
            if (hasScreenshot)
                pnlControls.Dock = DockStyle.Top;
            SafeGui.SetVisible(pnlControls, hasScreenshot);
            SafeGui.SetVisible(shotViewer, hasScreenshot);
        }

        private void clbFolds_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            //The ItemCheck event fires BEFORE the changes are applied hence the analysis.
            List<SizeUsage> lstSizeUsage = GetSelectedFolds(e, clbFolds);
            // Folds are replaced by a fresh array on every check change, never edited in place.
            shotViewer.Folds = lstSizeUsage.ToArray();
        }

        public static List<SizeUsage> GetSelectedFolds(ItemCheckEventArgs e, CheckedListBox clbFolds)
        {
            var lstSizeUsage = new List<SizeUsage>();
            for (int i = 0; i < clbFolds.Items.Count; i++)
            {
                // For the item being changed, NewValue is used because CheckedIndices still holds
                // the old state. Example: items 0 and 2 are checked and the user unchecks 2, so
                // e.Index is 2 with NewValue Unchecked, and the result is only item 0.
                if ((e.Index == i && e.NewValue == CheckState.Checked) || (e.Index != i && clbFolds.CheckedIndices.Contains(i)))
                    lstSizeUsage.Add((SizeUsage)clbFolds.Items[i]);
            }
            return lstSizeUsage;
        }

        private void colorCombo_ColorChanged(object sender, ColorChangeArgs e)
        {
            shotViewer.FoldColor = e.Color;
        }

        private void cbDrawRules_CheckedChanged(object sender, EventArgs e)
        {
            shotViewer.DrawRulers = cbDrawRules.Checked;
        }

        /// <summary>
        /// Each handler sets the other radio button, which raises that button's CheckedChanged.
        /// This flag makes the nested call return at once, so the fit mode is set a single time per
        /// user change.
        /// </summary>
        bool processFitMode = true;
        private void rbAdaptSize_CheckedChanged(object sender, EventArgs e)
        {
            if (!processFitMode)
                return;
            // Fit scales the image to the panel, while Scale is the "keep" option.
            ImageViewer.FitMode fitMode = rbAdaptSize.Checked ? ImageViewer.FitMode.Fit : ImageViewer.FitMode.Scale;
            shotViewer.UsedFitMode = fitMode;
            processFitMode = false;
            rbKeep.Checked = !rbAdaptSize.Checked;
            processFitMode = true;
        }

        private void rbKeep_CheckedChanged(object sender, EventArgs e)
        {
            if (!processFitMode)
                return;
            ImageViewer.FitMode fitMode = rbKeep.Checked ? ImageViewer.FitMode.Scale : ImageViewer.FitMode.Fit;
            shotViewer.UsedFitMode = fitMode;
            processFitMode = false;
            rbAdaptSize.Checked = !rbKeep.Checked;
            processFitMode = true;
        }

        public event EventHandler ShootOneClicked;

        private void btnShootOne_Click(object sender, EventArgs e)
        {
            EventHandler handler = ShootOneClicked;
            // The button is passed as sender, not this control.
            if (handler != null) handler(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Red colour defaults set here are overwritten at run time by the constructor with the
        /// saved fold colour.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShotViewerTooled));
            this.pnlNoShotsAvailable = new System.Windows.Forms.TableLayoutPanel();
            this.btnShootOne = new System.Windows.Forms.Button();
            this.lblNoImageAvailable = new System.Windows.Forms.Label();
            this.pnlControls = new System.Windows.Forms.Panel();
            this.txtShotSize = new System.Windows.Forms.TextBox();
            this.lblShotSize = new System.Windows.Forms.Label();
            this.txtShotDate = new System.Windows.Forms.TextBox();
            this.lblShotDate = new System.Windows.Forms.Label();
            this.grpMiniatureSize = new System.Windows.Forms.GroupBox();
            this.rbKeep = new System.Windows.Forms.RadioButton();
            this.rbAdaptSize = new System.Windows.Forms.RadioButton();
            this.cbDrawRules = new System.Windows.Forms.CheckBox();
            this.clbFolds = new System.Windows.Forms.CheckedListBox();
            this.colorCombo = new ColorComboBox();
            this.shotViewer = new ShotViewer(this.components);
            this.pnlNoShotsAvailable.SuspendLayout();
            this.pnlControls.SuspendLayout();
            this.grpMiniatureSize.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlNoShotsAvailable
            // 
            resources.ApplyResources(this.pnlNoShotsAvailable, "pnlNoShotsAvailable");
            this.pnlNoShotsAvailable.Controls.Add(this.btnShootOne, 1, 1);
            this.pnlNoShotsAvailable.Controls.Add(this.lblNoImageAvailable, 0, 0);
            this.pnlNoShotsAvailable.Name = "pnlNoShotsAvailable";
            // 
            // btnShootOne
            // 
            resources.ApplyResources(this.btnShootOne, "btnShootOne");
            this.btnShootOne.Name = "btnShootOne";
            this.btnShootOne.UseVisualStyleBackColor = true;
            this.btnShootOne.Click += new System.EventHandler(this.btnShootOne_Click);
            // 
            // lblNoImageAvailable
            // 
            this.pnlNoShotsAvailable.SetColumnSpan(this.lblNoImageAvailable, 3);
            resources.ApplyResources(this.lblNoImageAvailable, "lblNoImageAvailable");
            this.lblNoImageAvailable.Name = "lblNoImageAvailable";
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this.txtShotSize);
            this.pnlControls.Controls.Add(this.txtShotDate);
            this.pnlControls.Controls.Add(this.colorCombo);
            this.pnlControls.Controls.Add(this.lblShotSize);
            this.pnlControls.Controls.Add(this.lblShotDate);
            this.pnlControls.Controls.Add(this.grpMiniatureSize);
            this.pnlControls.Controls.Add(this.cbDrawRules);
            this.pnlControls.Controls.Add(this.clbFolds);
            resources.ApplyResources(this.pnlControls, "pnlControls");
            this.pnlControls.Name = "pnlControls";
            // 
            // txtShotSize
            // 
            resources.ApplyResources(this.txtShotSize, "txtShotSize");
            this.txtShotSize.Name = "txtShotSize";
            this.txtShotSize.ReadOnly = true;
            // 
            // lblShotSize
            // 
            resources.ApplyResources(this.lblShotSize, "lblShotSize");
            this.lblShotSize.Name = "lblShotSize";
            // 
            // txtShotDate
            // 
            resources.ApplyResources(this.txtShotDate, "txtShotDate");
            this.txtShotDate.Name = "txtShotDate";
            this.txtShotDate.ReadOnly = true;
            // 
            // lblShotDate
            // 
            resources.ApplyResources(this.lblShotDate, "lblShotDate");
            this.lblShotDate.Name = "lblShotDate";
            // 
            // grpMiniatureSize
            // 
            this.grpMiniatureSize.Controls.Add(this.rbKeep);
            this.grpMiniatureSize.Controls.Add(this.rbAdaptSize);
            resources.ApplyResources(this.grpMiniatureSize, "grpMiniatureSize");
            this.grpMiniatureSize.Name = "grpMiniatureSize";
            this.grpMiniatureSize.TabStop = false;
            // 
            // rbKeep
            // 
            resources.ApplyResources(this.rbKeep, "rbKeep");
            this.rbKeep.Name = "rbKeep";
            this.rbKeep.TabStop = true;
            this.rbKeep.UseVisualStyleBackColor = true;
            this.rbKeep.CheckedChanged += new System.EventHandler(this.rbKeep_CheckedChanged);
            // 
            // rbAdaptSize
            // 
            resources.ApplyResources(this.rbAdaptSize, "rbAdaptSize");
            this.rbAdaptSize.Checked = true;
            this.rbAdaptSize.Name = "rbAdaptSize";
            this.rbAdaptSize.TabStop = true;
            this.rbAdaptSize.UseVisualStyleBackColor = true;
            this.rbAdaptSize.CheckedChanged += new System.EventHandler(this.rbAdaptSize_CheckedChanged);
            // 
            // cbDrawRules
            // 
            resources.ApplyResources(this.cbDrawRules, "cbDrawRules");
            this.cbDrawRules.Name = "cbDrawRules";
            this.cbDrawRules.UseVisualStyleBackColor = true;
            this.cbDrawRules.CheckedChanged += new System.EventHandler(this.cbDrawRules_CheckedChanged);
            // 
            // clbFolds
            // 
            this.clbFolds.CheckOnClick = true;
            this.clbFolds.FormattingEnabled = true;
            resources.ApplyResources(this.clbFolds, "clbFolds");
            this.clbFolds.Name = "clbFolds";
            this.clbFolds.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbFolds_ItemCheck);
            // 
            // colorCombo
            // 
            this.colorCombo.DefaultColor = System.Drawing.Color.Red;
            this.colorCombo.Extended = false;
            resources.ApplyResources(this.colorCombo, "colorCombo");
            this.colorCombo.Name = "colorCombo";
            this.colorCombo.SelectedColor = System.Drawing.Color.Red;
            this.colorCombo.ShowUseDefaultColor = true;
            this.colorCombo.ColorChanged += new ColorChangedHandler(this.colorCombo_ColorChanged);
            // 
            // shotViewer
            // 
            resources.ApplyResources(this.shotViewer, "shotViewer");
            this.shotViewer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.shotViewer.DrawFolds = true;
            this.shotViewer.DrawRulers = false;
            this.shotViewer.FoldColor = System.Drawing.Color.Red;
            this.shotViewer.Folds = null;
            this.shotViewer.Image = null;
            this.shotViewer.Name = "shotViewer";
            this.shotViewer.Screenshot = null;
            this.shotViewer.UsedFitMode = ImageViewer.FitMode.Scale;
            // 
            // ShotViewerTooled
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlNoShotsAvailable);
            this.Controls.Add(this.pnlControls);
            this.Controls.Add(this.shotViewer);
            this.Name = "ShotViewerTooled";
            this.Load += new System.EventHandler(this.ShotViewerTooled_Load);
            this.pnlNoShotsAvailable.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            this.pnlControls.PerformLayout();
            this.grpMiniatureSize.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
