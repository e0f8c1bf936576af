/*
 * Lets the user choose XML sitemap export settings and passes every user action to a controller,
 * which drives the view back through its setters. The Controller must be assigned before the
 * control loads, because the Load handler and every change handler call it without a null check.
 * GetSitemapOptions reads all boxes into one options object when the export needs them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BrameVel.BL.XmlSitemaps;

namespace BrameVel.WinFormGui.Controls
{
	/// <summary> Sitemaps Export Options, presented as UI </summary>
	public partial class XmlSitemapExportOptionsUI : UserControl, IXmlSitemapExportOptionsUIView
	{
		
		public XmlSitemapExportOptionsUIController Controller
		{
			get { return controller; }
			set { controller = value; }
		}
		XmlSitemapExportOptionsUIController controller;

		/// <summary>
		/// Constructor, initialize UI control
		/// </summary>
		public XmlSitemapExportOptionsUI()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}

        /// <summary>
        /// Show's or hides the option to skip, when the httpcode is not 200. This is used in the analysis
        /// </summary>
	    public void ShowSkipNon200Option(bool show)
	    {
	        // Hiding the box leaves its checked state unchanged, so GetSitemapOptions still
	        // reports it; it starts checked.
	        chkSkipNon200.Visible = show;
	    }

        /// <summary>
        /// Show's or hides the option to skip, when noindex is on. This is used in the analysis
        /// </summary>
	    public void ShowSkipNoIndexOption(bool show)
	    {
	        // As with the non-200 box, a hidden box keeps its value, which starts checked.
	        chkSkipNoIndex.Visible = show;
	    }

		private void XmlSitemapExportOptionsUI_Load(object sender, EventArgs e)
		{
			// There is no controller at design time; DesignMode alone can be false for a nested
			// user control, hence the second check.
			if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				return;

			// initialize to you won't see this junk
			chkGrpAddPriority.Checked = false;
			// The priority group starts checked in the designer; both groups are unchecked at run
			// time before the controller sees the form.
			chkGrpAddImages.Checked = false;

		    controller.FormLoad();
		}

        /// <summary>
        /// When the checkbox state changes, skip urls that only have a non-canonical URL. 
        /// </summary>
        private void chkSkipNonCanonical_CheckedChanged(object sender, EventArgs e)
        {
            controller.ChkSkipNonCanonical_CheckedChanged();
        }

        /// <summary>
        /// Switching between the order buttons raises CheckedChanged on both, so the controller
        /// gets one call for the cleared button and one for the newly set one.
        /// </summary>
        private void rbOrderByCrawlProg_CheckedChanged(object sender, EventArgs e)
        {
            controller.RbOrderByCrawlProg_CheckedChanged();
        }

        private void rbOrderByAlphabet_CheckedChanged(object sender, EventArgs e)
        {
            controller.RbOrderByAlphabet_CheckedChanged();
        }

		private void chkAddPriority_CheckedChanged(object sender, EventArgs e)
		{
            controller.ChkAddPriority_CheckedChanged();
		}

        public void SetGrpLevelEnabled(bool enabled)
        {
        }

        public bool GetAddPriorityValue()
        {
            return chkGrpAddPriority.Checked;
        }

        public bool OrderByCrawlProg_Checked
        {
            get { return rbOrderByCrawlProg.Checked; }
            set { rbOrderByCrawlProg.Checked = value; }
        }


        public bool OrderByAlphabet_Checked
        {
            get { return rbOrderByAlphabet.Checked; }
            set { rbOrderByAlphabet.Checked = value; }
        }

        public XmlSitemapExportOptions GetSitemapOptions()
        {
            // Priority values are copied even when AddPriority is false. Only the alphabet button
            // is read, so crawl order means OrderAlphabetically is false. The references box holds
            // whole numbers from 1 to 99 (default 10), so the int cast loses nothing.
            var options = new XmlSitemapExportOptions()
                              {
                                  AddPriority = chkGrpAddPriority.Checked,
                                  PriorityHomePage = nudPriorityLevHP.Value,
                                  PriorityLevel1st = nudPriorityLev1st.Value,
                                  PriorityLevel2nd = nudPriorityLev2nd.Value,
                                  UseCanonical = chkUseCanonical.Checked,
                                  SkipNonCanonical = chkSkipNonCanonical.Checked,
                                  SkipNon200 = chkSkipNon200.Checked,
                                  SkipNoIndex = chkSkipNoIndex.Checked,
                                  OrderAlphabetically = rbOrderByAlphabet.Checked,

                                  AddImages = chkGrpAddImages.Checked,
                                  SkipNonRelevantImages = chkSkipNonRelevantImages.Checked,
                                  RelevantImageMaxReferences = (int)nudRelevantImageMaxReferences.Value,
                                  SkipImagesWithNoAlt = chkSkipImagesWithNoAlt.Checked
                              };
            return options;
        }
	}
}
