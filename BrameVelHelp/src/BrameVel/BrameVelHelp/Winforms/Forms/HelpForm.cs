/*
 * Hosts the help pages in a WebBrowser control and hands every user or IPC request to
 * HelpFormController, which decides what to load and calls back through IHelpFormView. The
 * constructor wires the controller and the IPC listener, so the form starts receiving file
 * messages as soon as it exists. A flag gates navigation. NavigateTo sets it so the next load goes
 * through, and DocumentCompleted clears it. Any later navigation to another page is cancelled and
 * opened in the default browser instead. After each full page load, a page script is asked to
 * scroll to the current topic.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using BrameVelHelp;
using BrameVelHelp.Resources;
using BrameVelHelp.Winforms;

namespace BrameVel.BrameVelHelp.Winforms.Forms
{
    public partial class HelpForm : Form, IHelpFormView
    {
        /// <summary>
        /// Holds the page, language and topic ids; the form itself keeps only the navigation flag
        /// below.
        /// </summary>
        HelpFormController controller;
        /// <summary>
        /// True only between NavigateTo and the following DocumentCompleted, so loads requested by
        /// the controller are not redirected to the external browser.
        /// </summary>
        bool enableLinkNavigation;

        //---------------- ctors  -------------------------------------------

        public HelpForm()
        {
            InitializeComponent();

            // Created before the IPC listener starts, since the methods HelpFormIPC calls on this
            // form all go through the controller.
            controller = new HelpFormController(this);

            //Init IPC
            _ = new HelpFormIPC(this);

            // Redirect target="_blank" links
            webBrowser1.Navigating += WebBrowser1_Navigating;

            // Redirect window.open() and target="_blank" links
            webBrowser1.NewWindow += WebBrowser1_NewWindow;

            // Each completed load resets the navigation flag and, unless it was an in-page jump,
            // scrolls to the topic.
            webBrowser1.DocumentCompleted += WebBrowser1_DocumentCompleted;

            // Hooked once the controller and the IPC exist: size and activation are reported to
            // the main program.
            SizeChanged += HelpForm_SizeChanged;
            Activated += HelpForm_Activated;
        }

        //-------------- public methods --------------------------------------

        public void Theme(string theme)
        {
            // Only stores the theme for the next URL that GetUri builds; the page is not reloaded
            // here.
            controller.Theme(theme);
        }

        public void ThemeChanged()
        {
            // A null id makes the controller navigate again to the current page in the current
            // language, so the theme now in shared state goes into the query string.
            controller.Instance_VSSHelpEvent(null);
        }

        public void Language(string language)
        {
            // Unlike LanguageChanged, this sets the texts and stores the language without
            // navigating.
            SetUITexts(language);
            controller.Language(language);
        }

        public void LanguageChanged(string language)
        {
            SetUITexts(language);
            controller.LanguageChanged(language);
        }

        void SetUITexts(string language)
        {
            ResourceManager resources = new ResourceManager(GetType());
            CultureInfo culture = new CultureInfo(language);
            try
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
            catch (Exception) { }

            object obj;

            // The title is looked up with the thread UI culture set above, while the link text
            // passes the culture explicitly; both give the same language when that assignment
            // succeeded.
            obj = resources.GetObject("$this.Text");
            if (obj != null)
                Text = (string)obj;

            obj = resources.GetObject("tsLnkReadOnline.Text", culture);
            if (obj != null)
                tsLnkReadOnline.Text = (string)obj;
        }

        public void HelpClosingShown(bool helpClosingShown)
        {
            controller.HelpClosingShown(helpClosingShown);
        }

        //------------------- private - events -------------------------------

        void WebBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            //no redirect for internal links, because integrated help will disapper
            //with redirect (JS called by tgarget not works)

            Uri currUri = webBrowser1.Url;
            // GetLeftPart(Query) drops only the fragment, so page?theme=Modern#sec and
            // page?theme=Modern count as the same page and the jump is allowed to scroll in place.
            if (currUri != null &&
                e.Url.GetLeftPart(UriPartial.Query) == currUri.GetLeftPart(UriPartial.Query))
            {
                //internal links        (same page, but scroll)
                return;
            }
            //external links (not same page, so open browser)
            else if (!enableLinkNavigation)
            {
                // Cancelling keeps the help page loaded in the control while the target opens
                // outside it.
                e.Cancel = true;
                controller.BrowseExternal(webBrowser1.Url, e.Url, Handle);
            }
        }

        void WebBrowser1_NewWindow(object sender, CancelEventArgs e)
        {
            // Popups are always suppressed; the target is taken from the control's status text,
            // and only absolute http or https addresses are opened.
            e.Cancel = true;

            string url = webBrowser1.StatusText;

            Uri uri = null;
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ||
                url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                // TryCreate leaves uri null on failure, so a malformed address opens nothing.
                Uri.TryCreate(url, UriKind.Absolute, out uri);
            }

            if (uri != null)
            {
                controller.BrowseExternal(webBrowser1.Url, uri, Handle);
            }
        }

        private void WebBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Cleared so links clicked in the loaded page are routed outside again.
            enableLinkNavigation = false;
            Uri currUri = webBrowser1.Url;
            // avoid scroll to id when internal link is clicked
            if (currUri != null &&
                !string.IsNullOrEmpty(e.Url.Fragment))
            {
                // A fragment means an in-page jump, and running the scroll script here would move
                // away from the anchor's position.
                return;
            }

            ExecuteScript();
        }

        private void ExecuteScript()
        {
            // Passes the previous and current topic ids to the page's scrolltoMiddle function;
            // before any page has loaded Document is null and nothing runs.
            object[] d = new object[] { controller.LastId, controller.CurrentId };
            _ = webBrowser1.Document?.InvokeScript("scrolltoMiddle", d);
        }

        void HelpForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //SEND IPC Message closing Help Form
            Screen screen = Screen.FromControl(this);
            // The width and the device name of the screen holding the form go into the closing
            // message.
            controller.HelpForm_Closing(Width, screen.DeviceName);
        }

        void HelpForm_SizeChanged(object sender, EventArgs e)
        {
            controller.HelpForm_SizeChanged(Width);
        }

        void HelpForm_Activated(object sender, EventArgs e)
        {
            controller.HelpForm_Activated();
        }

        public bool ShowMessageBoxYesNo(string caption, string message)
        {
            DialogResult answer = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            return answer == DialogResult.Yes;
        }

        public void Reload()
        {
            controller.ReloadContent();
        }

        public void NavigateTo(Uri uri)
        {
            // Must be set before assigning Url so WebBrowser1_Navigating lets this load through.
            enableLinkNavigation = true;
            webBrowser1.Url = uri;
        }

        public void ScrollToContent()
        {
            ExecuteScript();
        }

        public void HandleHelpId(string helpId)
        {
            // A non-empty id loads or scrolls to that topic; null or empty re-navigates the
            // current page.
            controller.Instance_VSSHelpEvent(helpId);
        }

        private void tsLnkReadOnline_Click(object sender, EventArgs e)
        {
            // Handle becomes the parent of any error dialog raised while launching the browser.
            controller.LnkReadOnline_Click(Handle);
        }
    }
}
