/*
 * Preview panel with three heading-and-text label pairs. Each pair exposes localizable text
 * properties, plus color properties for its heading label; all of them pass straight through to
 * the labels. The constructor fills the headings from StartPageForm's resource strings and gives
 * each text label fixed sample text.
 */
using BrameVel.WinFormGui.Forms;

namespace BrameVel.WinFormGui.Controls
{
    public partial class HelpPreview : System.Windows.Forms.UserControl
    {
        public HelpPreview()
        {
            this.InitializeComponent();

            // Reads StartPageForm's resources rather than this control's; GetString returns null
            // for a missing key, and a label given null shows empty text.
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(StartPageForm));

            this.H1 = resources.GetString("$this.Text");
            this.TextH1 = "bla bla bla bla";

            this.H2 = resources.GetString("grpProjects.Text");
            this.TextH2 = "bla bla bla bla bla";

            this.H3 = resources.GetString("colSessionName.HeaderText");
            this.TextH3 = "bla bla bla";
        }

        /// <summary>
        /// Localizable lets a host form's designer store these values per culture in its own
        /// resources. Those values override the constructor's, because the host sets properties
        /// after creating the control.
        /// </summary>
        [System.ComponentModel.Localizable(true)]
        public string H1
        {
            get { return lblH1.Text; }
            set { lblH1.Text = value; }
        }

        [System.ComponentModel.Localizable(true)]
        public string TextH1
        {
            get { return lblTextH1.Text; }
            set { lblTextH1.Text = value; }
        }

        /// <summary>
        /// Color properties act only on the heading label of each pair; nothing here sets the text
        /// labels' colors.
        /// </summary>
        public System.Drawing.Color ForeColorH1
        {
            get { return lblH1.ForeColor; }
            set { lblH1.ForeColor = value; }
        }

        public System.Drawing.Color BackColorH1
        {
            get { return lblH1.BackColor; }
            set { lblH1.BackColor = value; }
        }

        [System.ComponentModel.Localizable(true)]
        public string H2
        {
            get { return lblH2.Text; }
            set { lblH2.Text = value; }
        }

        [System.ComponentModel.Localizable(true)]
        public string TextH2
        {
            get { return lblTextH2.Text; }
            set { lblTextH2.Text = value; }
        }

        public System.Drawing.Color ForeColorH2
        {
            get { return lblH2.ForeColor; }
            set { lblH2.ForeColor = value; }
        }

        public System.Drawing.Color BackColorH2
        {
            get { return lblH2.BackColor; }
            set { lblH2.BackColor = value; }
        }

        [System.ComponentModel.Localizable(true)]
        public string H3
        {
            get { return lblH3.Text; }
            set { lblH3.Text = value; }
        }

        /// <summary>
        /// Like the other text properties, this only reads and writes the label, with no trimming;
        /// AutoEllipsis set in the designer shortens text that does not fit.
        /// </summary>
        [System.ComponentModel.Localizable(true)]
        public string TextH3
        {
            get { return lblTextH3.Text; }
            set { lblTextH3.Text = value; }
        }

        public System.Drawing.Color ForeColorH3
        {
            get { return lblH3.ForeColor; }
            set { lblH3.ForeColor = value; }
        }

        public System.Drawing.Color BackColorH3
        {
            get { return lblH3.BackColor; }
            set { lblH3.BackColor = value; }
        }
    }
}
