/*
 * Loads one web page in the embedded browser, fits it to a chosen screen width and saves a reduced
 * screenshot together with the page's load time. The caller must call SetUri before the dialog
 * loads. Load then starts Navigate, which times the page load with a stopwatch until
 * DocumentCompleted or the Stop button ends it. Both endings run the same finishing steps:
 * ZoomAndFit measures the page at the selected width and zooms the preview, the loaded flag
 * freezes the status text, and the save, reload and resolution controls are enabled. Saving reuses
 * the size that ZoomAndFit measured, captures the page at full size and hands the stored
 * screenshot to the application before the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Windows.Forms;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Exceptions;
using BrameVel.Spider.Helper;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
    public partial class ShotTakerDialog : Form, IScreenshotTaker 
    {
        /// <summary>
        /// Width of the first entry in the resolution list, the auto-detect entry, which is given
        /// no height.
        /// </summary>
        private int autoDetectWidth = 320;
        private Uri uri;
        /// <summary>
        /// Set once loading finishes or is stopped; it freezes the status text and lets resolution
        /// changes re-fit the page.
        /// </summary>
        private bool loaded;
        /// <summary>
        /// Set by the Navigated event; while it is true, myBrowser_Navigating cancels every further
        /// navigation request.
        /// </summary>
        private bool firstNav;
        /// <summary>
        /// Upper bound on the saved screenshot width, read from application state once when the
        /// dialog is built.
        /// </summary>
        private int maxMiniatureWidth = TheApp.Instance.AppState.MiniaturesMaxWidth;
        /// <summary>
        /// Page size measured at 100% zoom by ZoomAndFit; the save handler scales and captures from
        /// this size.
        /// </summary>
        private Size htmlFullSize;

        // Used to calculate page load time
        private Stopwatch stopWatch = new Stopwatch();


        bool processEvents = false; // bacause to set cmbResolution.SelectedIndex = 0; (in code in c-tor) calls cmbResolution_SelectedIndexChanged

        public ShotTakerDialog()
        {
            InitializeComponent();

            
            // The first entry carries its own description, so its Descr ignores size and name;
            // GetSelectedResItem also falls back to this entry at index 0.
            cmbResolution.Items.Add(new ResItem { Descr=Strings.ShotTakerDialogAutoDetectSize, Width=autoDetectWidth });

            // http://viewport-resolutions.com/
            // vertical / horizontal
            AddResItem(320, 533, "Nokia Lumia 520");
            AddResItem(320, 568, "Apple iPhone5");
            AddResItem(360, 400, "Nokia N9");
            AddResItem(360, 567, "Google Nexus 5");
            AddResItem(360, 640, "BlackBerry Z30");
            AddResItem(360, 640, "Samsung Galaxy Note 3");
            AddResItem(360, 640, "Samsung Galaxy Note II");
            AddResItem(360, 640, "Samsung Galaxy S III");
            AddResItem(360, 640, "Samsung Galaxy S 4");
            AddResItem(375, 627, "Apple iPhone6");
            AddResItem(384, 567, "Google Nexus 4");
            AddResItem(384, 640, "LG Optimus L70");
            AddResItem(412, 659, "Google Nexus 6");
            AddResItem(414, 763, "Apple iPhone6 Plus");
            AddResItem(600, 960, "Google Nexus 7");
            AddResItem(600, 1024, "BlackBerry PlayBook");
            AddResItem(768, 1024, "Apple iPad");
            AddResItem(768, 1024, "Apple iPad Mini");
            AddResItem(800, 1280, "Google Nexus 10");

            // The entries from here on pass canFlip as false and have no name, so each one is
            // described by its size alone.
            AddResItem(800, 600, null, false);
            AddResItem(1024, 768, null, false);
            AddResItem(1280, 800, null, false);
            AddResItem(1280, 1024, null, false);

            // Desktop
            AddResItem(1366, 768, null, false);
            AddResItem(1920, 1080, null, false);

            // indexChanged must be handled after full init done 
            cmbResolution.SelectedIndex = 0;
            // Every button except Cancel stays disabled until Navigate runs and then
            // DocumentCompleted or Stop switches the controls on.
            SafeGui.SetEnable(btnStop, false);
            SafeGui.SetEnable(btnSaveMiniature, false);
            SafeGui.SetEnable(btnReload, false);
            SafeGui.SetEnable(cmbResolution, false);


            processEvents = true;


            
        }

        /// <summary>
        /// After the form is shown, reports a screen-view event to the application that carries the
        /// form's Name.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            TheApp.Instance.RaiseAppEvent(
                            new AppEventArgs()
                            {
                                HitType = HitType.ScreenView,
                                ScreenName = Name
                            });
        
        }

        /// <summary>
        /// Adds a size entry; name may be null, and the entry is then described by its width and
        /// height only.
        /// </summary>
        private void AddResItem(int width, int height, string name, bool canFlip = true)
        {
            cmbResolution.Items.Add(new ResItem { Width = width, Height = height, Name = name, CanFlip = canFlip });
        }

        /// <summary>
        /// Returns the selected size entry, or the first (auto-detect) entry when nothing is
        /// selected.
        /// </summary>
        private ResItem GetSelectedResItem()
        {
            int n = cmbResolution.SelectedIndex;
            if (n == -1) n = 0;
            return (ResItem)cmbResolution.Items[n];
        }

        /// <summary>
        /// Validates and stores the address to load; this must be called before the dialog loads.
        /// </summary>
        public void SetUri(Uri uri)
        {
            // When the application limits screenshots to home pages, any other address is rejected
            // with a warning message box exception, and nothing is stored.
            if (ScreenshotTakerTrait.OnlyHomePageScreenshot(this))
            {
                if (!ScreenshotTakerTrait.IsAHomePage(this, uri))
                    throw new MessageBoxException(Strings.ValidationMessageOnlyHomePagesAllowed) { Caption = Strings.MessageTitleWarning, Icon = MessageType.Warning };
            }

            this.uri = uri;
            SafeGui.SetText(txtUrl, uri.ToString());
            SafeGui.SetForeColor(txtUrl, SystemColors.WindowText);
            SafeGui.SetBackColor(txtUrl, txtUrl.BackColor);
            

            // txtUrl keeps the address as given, while a hash-bang address is stored in the form
            // converted by LinkHelper, and that stored form is what Navigate loads.
            if (uri.Fragment.StartsWith("#!", StringComparison.InvariantCulture))
                this.uri = LinkHelper.GetUglyCrawlableAjaxUri(uri);
        }

       
        private void ShotTakerDialog_Load(object sender, EventArgs e)
        {
            // Opening the dialog without an address throws here, because SetUri was never called.
            if (uri == null)
                throw new ApplicationException("Uri to navigate was not set");

            Navigate();
        }

        private void Navigate()
        {
            // Only Stop is usable while the page loads.
            SafeGui.SetEnable(btnStop, true);
            SafeGui.SetEnable(btnSaveMiniature, false);
            SafeGui.SetEnable(btnReload, false);
            SafeGui.SetEnable(cmbResolution, false);


            // We don't want the scrollbars
            myBrowser.ScrollBarsEnabled = false;
            // Hide script errors
            myBrowser.ScriptErrorsSuppressed = true;
            // Prevent navigation
            myBrowser.AllowNavigation = false;
            myBrowser.IsWebBrowserContextMenuEnabled = false;

            // Cancelling NewWindow keeps pop-ups from opening outside this browser.
            myBrowser.NewWindow += myBrowser_NewWindow;

            
            // Ensure the webbrowser is clean
            myBrowser.Refresh(WebBrowserRefreshOption.Completely);

            // Navigate
            try
            {
                // Timing starts right before navigation and ends in DocumentCompleted or Stop, so
                // Elapsed is the load time stored with the screenshot.
                stopWatch.Reset();
                stopWatch.Start();
                myBrowser.Navigate(uri);
            }
            catch (Exception ex)
            {
                // Navigation errors are shown to the user instead of propagating; the controls
                // stay in the loading state, so Stop remains enabled.
                string message = string.Format(CultureInfo.CurrentCulture, Strings.MessageErrorOccurredMask, ex.Message);
                MessageBox.Show(this, message, Strings.MessageTitleError, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        void myBrowser_NewWindow(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Until the first Navigated event, requests proceed and the status shows the loading text.
        /// </summary>
        void myBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (firstNav)
            {
                // After the first navigation we stop further navigation 
                // to make sure scripts and redirects on the page don't accidentally redirect us away from the page
                e.Cancel = true;
            }
            else
                SetStatus(Strings.ShotTakerLoading); // to set info label
        }

        

        /// <summary>
        /// Progress only refreshes the loading text; SetStatus ignores it once loaded is set.
        /// </summary>
        void myBrowser_ProgressChanged(object sender, WebBrowserProgressChangedEventArgs e)
        {
            SetStatus(Strings.ShotTakerLoading);
        }

        /// <summary>
        /// Marks the first navigation as done, which makes myBrowser_Navigating cancel later ones,
        /// then checks for a redirect.
        /// </summary>
        void webBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            firstNav = true;

            SetStatus(Strings.ShotTakerDocumentCompleted);
            ChangeUrlColorIfRedirected();
        }

        /// <summary>
        /// Compares the pretty forms of the requested address and the browser's current address, so
        /// a hash-bang address and its converted form count as equal.
        /// </summary>
        private void ChangeUrlColorIfRedirected()
        {
            var actualUri = LinkHelper.GetPrettyCrawlableAjaxUri(uri);
            // When the browser has no Url yet, the requested address is used on both sides, so no
            // redirect is reported.
            var redirectedUri = myBrowser.Url != null ? LinkHelper.GetPrettyCrawlableAjaxUri(myBrowser.Url) : actualUri;
            if (redirectedUri != actualUri)
            {
                // A throwaway page with status Found is used only to get the redirect colour from
                // StatusCodeGuiHelper.
                var crawledPage = new CrawledPage { StatusCode = HttpStatusCode.Found };
                var color = StatusCodeGuiHelper.GetWinTextColor(crawledPage);
                SafeGui.SetForeColor(txtUrl, color);
                SafeGui.SetText(txtUrl, redirectedUri.ToString());
            }
            else
                SafeGui.SetForeColor(txtUrl, SystemColors.WindowText);
        }

        void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            stopWatch.Stop();
            
            // Prevent further navigation
            myBrowser.AllowNavigation = false;

            ZoomAndFit();

            
            // SetStatus must run before loaded is set, because SetStatus ignores every call once
            // loaded is true.
            SetStatus(Strings.ShotTakerSaveItQuestion);
            loaded = true;
            SafeGui.SetEnable(btnSaveMiniature, true);

            SafeGui.SetEnable(btnStop, false);
            SafeGui.SetEnable(btnReload, true);
            SafeGui.SetEnable(cmbResolution, true);

            SafeGui.SetFocus(btnSaveMiniature);
        }


        /// <summary>
        /// Status updates are dropped once the page is loaded or stopped, so late progress events
        /// cannot overwrite the final prompt; Reload clears loaded so updates are accepted again.
        /// </summary>
        private void SetStatus(string text)
        {
            if (loaded)
                return; // it's no longer needed

            SafeGui.SetText(txtStatus, text);
        }

        // We can't show zoom in a IE webbrowser just setting with a proper css, cause user will be able to change it so it's best to do it as a last step and avoid any complexity
        private void ZoomAndFit()
        {
            // Resets to 100% zoom so that a zoom left from an earlier fit does not distort the
            // measurement.
            SetZoom(1.0);

            var resItem = GetSelectedResItem();
            int width = resItem.Width;
            
            var container = pnlBrowserHolder;
            // Lays the page out at the selected entry's width; an empty size means nothing could
            // be measured, and the preview is then left as it is.
            htmlFullSize = BrameVel.WinFormGui.Controls.ScreenCapturer.GetHtmlSize(container, myBrowser, width);
            if (htmlFullSize == System.Drawing.Size.Empty)
                return;


            const int DEFAULT_ZOOM_WIDTH = 400;
            // try to scale to our Constant witdth
            int zoomW = DEFAULT_ZOOM_WIDTH;
            // Targets a preview 400 pixels wide, never wider than the page. For example, a page
            // 1366 wide gives a scale of 400/1366 ≈ 0.293, which SetZoom turns into 29%, while a
            // page 300 wide gives a scale of 1 and no zoom.
            zoomW = Math.Min(zoomW, htmlFullSize.Width);

            // A zero page width makes zoomW zero as well, so this guard keeps the scale at 1
            // instead of dividing by zero.
            float scale = htmlFullSize.Width != 0 ? (float)zoomW / (float)htmlFullSize.Width : 1.0f;
            if (scale > 1.0f) scale = 1.0f; // no zoom for small content
            if (scale != 1.0f)
                SetZoom(scale);
                
            var zoomedSize = BrameVel.WinFormGui.Controls.ScreenCapturer.GetZoomedSize(htmlFullSize, scale);
            // The holder panel is resized to the zoomed size so that the panel matches the zoomed
            // page.
            container.ClientSize = zoomedSize;
        }

        /// <summary>
        /// Converts a fraction to a whole percent by truncating, so 0.293 becomes 29 and 1.0
        /// becomes 100; does nothing before a document exists.
        /// </summary>
        private void SetZoom(double zoomPerc)
        {
            if (myBrowser.Document == null)
                return;
            // Zoom seems to come as a percentage in whole numbers, while the zoom must be given as a parameter in decimal format.
            int zoom = (int) (100*zoomPerc);
            myBrowser.Zoom(zoom);
        }

       
        private void btnSaveMiniature_Click(object sender, EventArgs e)
        {
            var screenshotUri = BrameVel.Spider.Helper.LinkHelper.GetPrettyCrawlableAjaxUri(this.uri); // The pretty one is as the one we got from the spider
            try
            {
                // Nothing was laid out (the page never appeared, as with a host not found or a
                // browser that does not load): there is nothing to capture
                if (htmlFullSize.IsEmpty)
                    throw new InvalidOperationException("The page was not loaded.");

                // Scale for the stored image is maxMiniatureWidth divided by the page width,
                // capped at 1 so that small pages are not enlarged. For example, a limit of 300
                // and a page 1200 wide give 0.25.
                float factor = (float)maxMiniatureWidth / (float)htmlFullSize.Width;
                if (factor > 1.0f)
                    factor = 1.0f;
                Size zoomedSize = BrameVel.WinFormGui.Controls.ScreenCapturer.GetZoomedSize(htmlFullSize, factor);

                // The capture works at 100% zoom with the panel at the full measured size, so the
                // preview zoom is undone first.
                SetZoom(1.0);
                Control container = pnlBrowserHolder;
                container.ClientSize = htmlFullSize; // it's unbelievable! we need it to capture the entire content

                PageScreenshot pageScreenshot;
                // The bitmap is disposed once StoreMiniature has built the PageScreenshot from it,
                // the two sizes, the address and the elapsed load time.
                using (Bitmap bitmap = BrameVel.WinFormGui.Controls.ScreenCapturer.GetMiniature(zoomedSize, htmlFullSize, myBrowser, fromFullSize: true))
                {
                    pageScreenshot = BrameVel.WinFormGui.Controls.ScreenCapturer.StoreMiniature(bitmap, zoomedSize, htmlFullSize, screenshotUri, this.stopWatch.Elapsed);
                }
                

                TheApp.Instance.Shots.OnScreenShot(pageScreenshot);
            }
            catch (Exception ex)
            {
                // Any failure is shown as a ScreenshotException, with its cause, while the dialog
                // is still open, as navigation errors are.
                var exps = new ScreenshotException(ex);
                exps.ScreenshotUri = screenshotUri;
                string message = string.Format(CultureInfo.CurrentCulture, Strings.MessageErrorOccurredMask, exps.Message + " " + ex.Message);
                MessageBox.Show(this, message, Strings.MessageTitleError, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                // The dialog closes with OK whether or not saving succeeded.
                DialogResult = DialogResult.OK;
                Close();
            } // try
        }


        /// <summary>
        /// Ends loading early and runs the same finishing steps as DocumentCompleted, so a partly
        /// loaded page can still be saved.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            stopWatch.Stop();
            // Prevent further navigation
            myBrowser.AllowNavigation = false;
            myBrowser.Stop();
            
            if (myBrowser.Url != null) //If the user clicked before something appears => host not found
            {
                ZoomAndFit();
            }

            SetStatus(Strings.ShotTakerSaveItQuestion);
            loaded = true;
            SafeGui.SetEnable(btnSaveMiniature, true);

            SafeGui.SetEnable(btnStop, false);
            SafeGui.SetEnable(btnReload, true);
            SafeGui.SetEnable(cmbResolution, true);

            SafeGui.SetFocus(btnSaveMiniature);

            // The redirect check also runs here, since Stop can end loading before any Navigated
            // event.
            ChangeUrlColorIfRedirected();
        }


        // An event in which a possible full miniature can be avalaible to save
        private void cmbResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while the constructor sets the initial selection and before a page is
            // loaded; otherwise the page is measured and fitted again at the new width.
            if (!processEvents)
                return;

            if (!loaded)
                return;

            ZoomAndFit();
        }

        private void btnReload_Click(object sender, EventArgs e)
        {
            if (!processEvents)
                return;

             
            myBrowser.Stop();
    

            // loaded is cleared first, so SetStatus accepts text again and resolution changes are
            // ignored until the new load finishes.
            loaded = false;
            firstNav = false;
            SetStatus(String.Empty); 
            // Restores the requested address and the normal colour in case a redirect changed
            // them.
            SafeGui.SetText(txtUrl, uri.ToString());
            SafeGui.SetForeColor(txtUrl, SystemColors.WindowText);

            // ReLoad Original URL 
            Navigate();
        }

        /// <summary>
        /// One entry of the resolution list; the combo box shows it through ToString.
        /// </summary>
        public class ResItem
        {
            private string descr;

            public int Width { get; set; }
            public int Height { get; set; }
            public string Name { get; set; }
            public bool CanFlip { get; set; }

            public string Descr
            {
                get
                {
                    // A description that was set explicitly wins. Otherwise it is built from the
                    // size: Width 1366, Height 768 and no Name give "1366 x 768 px", and a Name
                    // adds " - " followed by the name.
                    if (descr != null)
                        return descr;

                    string text = string.Format(CultureInfo.InvariantCulture, "{0} x {1} px", Width, Height);
                    if (Name != null)
                        text = text + " - " + Name;
                    return text;
                }
                set
                {
                    descr = value;
                }
            }

            public override string ToString()
            {
                return Descr;
            }
        }
    }
}
