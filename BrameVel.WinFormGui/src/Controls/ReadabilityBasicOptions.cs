/*
 * Provides an options panel with a language drop-down and an XPath text box, paired with a
 * controller that the panel creates and hands itself to as IReadabilityBasicOptionsView. The panel
 * fills the drop-down and routes clicks and selection changes to the controller, which re-raises
 * them as its own events. The controller's Skip flag is shared state: the panel sets it around
 * selections made in code so they are not reported as user choices. The controller also picks a
 * starting language from the UI culture, checks XPath text and shows errors through the view.
 */
using System;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls
{
    public class ReadabilityBasicOptions : UserControl, IReadabilityBasicOptionsView
    {
        ReadabilityBasicOptionsController controller;
        public ReadabilityBasicOptionsController Controller { get => controller;  }

        private System.ComponentModel.IContainer components = null;
        private TextBox txtXPath;
        private Label lblXPath;
        private Label lblLanguage;
        private ComboBox cmbLanguage;
        private ErrorProvider errorProvider;

        public ReadabilityBasicOptions()
        {
            InitializeComponent();
            // Created after InitializeComponent and before the wiring below, which points at
            // controller methods.
            controller = new ReadabilityBasicOptionsController(this);

            ObjectModel.TheApp.Instance.LanguageChanged += AppLanguageChanged;
            ChangeLanguage();

            lblXPath.Click += controller.OnXPath_Click;
            txtXPath.Click += controller.OnXPath_Click;
            // Any edit clears a shown XPath error.
            txtXPath.TextChanged += TxtXPath_TextChanged;

            lblLanguage.Click += controller.OnLanguage_Click;
            cmbLanguage.Click += controller.OnLanguage_Click;
            cmbLanguage.SelectedIndexChanged += controller.OnLanguage_SelectedIndexChanged;
        }

        private void TxtXPath_TextChanged(object sender, EventArgs e)
        {
            errorProvider.Clear();
        }

        /// <summary>
        /// Rebuilds the items when the application language changes and keeps the same position,
        /// with Skip hiding the index changes from clearing and refilling. Example: with Italian at
        /// index 2, Clear drops the selection, the five items are re-added and index 2 is selected
        /// again.
        /// </summary>
        private void AppLanguageChanged(object sender, EventArgs e)
        {
            controller.Skip = true;
            var selectedIndex = cmbLanguage.SelectedIndex;
            cmbLanguage.Items.Clear();
            ChangeLanguage();
            cmbLanguage.SelectedIndex = selectedIndex;
            controller.Skip = false;
        }

        /// <summary>
        /// Adds five items in fixed order (en, fr, it, es, then the other-language item), and every
        /// index used elsewhere depends on this order; display and value members take the names of
        /// NativeName and TwoLetterISOLanguageName.
        /// </summary>
        private void ChangeLanguage()
        {
            var enLanguageItem = new Forms.Readability.LanguageItem("en");
            cmbLanguage.DisplayMember = Spider.ObjectTrait.ExtractPropertyName(enLanguageItem, () => enLanguageItem.NativeName);
            cmbLanguage.ValueMember = Spider.ObjectTrait.ExtractPropertyName(enLanguageItem, () => enLanguageItem.TwoLetterISOLanguageName);
            cmbLanguage.Items.Add(enLanguageItem);
            cmbLanguage.Items.Add(new Forms.Readability.LanguageItem("fr"));
            cmbLanguage.Items.Add(new Forms.Readability.LanguageItem("it"));
            cmbLanguage.Items.Add(new Forms.Readability.LanguageItem("es"));
            cmbLanguage.Items.Add(new Forms.Readability.OtherLanguageItem());
        }

        /// <summary>
        /// Needs a selection: with SelectedIndex -1 the Items indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string GetSelectedTextLanguage()
        {
            return ((Forms.Readability.LanguageItem)this.cmbLanguage.Items[cmbLanguage.SelectedIndex]).TwoLetterISOLanguageName;
        }

        /// <summary>
        /// Compares two-letter codes ignoring case and selects the first match with Skip set, so no
        /// selection event is forwarded; with no match the current selection stays.
        /// </summary>
        public void SetSelectedLanguage(string language)
        {
            for (int i = 0; i < cmbLanguage.Items.Count; i++)
            {
                var languageCode = ((Forms.Readability.LanguageItem)cmbLanguage.Items[i]).TwoLetterISOLanguageName;
                if (String.Compare(languageCode, language, true) == 0)
                {
                    controller.Skip = true;
                    cmbLanguage.SelectedIndex = i;
                    controller.Skip = false;
                    return;
                }
            }
        }

        public int LanguageCount => cmbLanguage.Items.Count;

        public Forms.Readability.LanguageItem GetLanguageItem(int idx)
        {
            return ((Forms.Readability.LanguageItem)cmbLanguage.Items[idx]);
        }

        /// <summary>
        /// Unlike SetSelectedLanguage, these setters leave Skip alone, so the change is forwarded
        /// as SelectedIndexChanged.
        /// </summary>
        public int SelectLanguageIndex
        {
            set => cmbLanguage.SelectedIndex = value;
        }

        public int SelectedIndex
        {
            get => cmbLanguage.SelectedIndex;
            set => cmbLanguage.SelectedIndex = value;
        }
        
        public string XPathText
        {
            get => txtXPath.Text;
            set => txtXPath.Text = value;
        }

        /// <summary>
        /// A padding of -20 draws the error icon over the box's right edge; focus moves to the box,
        /// and the next edit clears the error.
        /// </summary>
        public void XPathErrorProvider(string text)
        {
            errorProvider.SetIconPadding(txtXPath, -20);
            errorProvider.SetError(this.txtXPath, text);
            txtXPath.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ObjectModel.TheApp.Instance.LanguageChanged -= AppLanguageChanged;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReadabilityBasicOptions));
            this.txtXPath = new TextBox();
            this.lblXPath = new Label();
            this.lblLanguage = new Label();
            this.cmbLanguage = new ComboBox();
            this.errorProvider = new ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // txtXPath
            // 
            resources.ApplyResources(this.txtXPath, "txtXPath");
            this.txtXPath.Name = "txtXPath";
            // 
            // lblXPath
            // 
            resources.ApplyResources(this.lblXPath, "lblXPath");
            this.lblXPath.Name = "lblXPath";
            // 
            // lblLanguage
            // 
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Name = "lblLanguage";
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLanguage.DropDownWidth = 170;
            this.cmbLanguage.FormattingEnabled = true;
            resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
            this.cmbLanguage.Name = "cmbLanguage";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // ReadabilityBasicOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtXPath);
            this.Controls.Add(this.lblXPath);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.cmbLanguage);
            this.Name = "ReadabilityBasicOptions";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }


    public class ReadabilityBasicOptionsController
    {
        IReadabilityBasicOptionsView view;
        public bool Skip { get; set; }

        public ReadabilityBasicOptionsController(IReadabilityBasicOptionsView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Selects the item whose code matches the current UI culture, else index 0, the English
        /// item. Example: a French UI selects index 1, a German UI selects 0.
        /// </summary>
        public void PreSelectLanguage()
        {
            var uiCultureIso = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            for (int i = 0; i < view.LanguageCount; i++)
            {
                var cultureIso = view.GetLanguageItem(i).TwoLetterISOLanguageName;
                if (String.Compare(uiCultureIso, cultureIso, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    view.SelectLanguageIndex = i;
                    return;
                }
            }
            view.SelectLanguageIndex = 0;
        }

        /// <summary>
        /// Null or empty text counts as valid; any other text must pass the node-set check.
        /// </summary>
        public bool ValidateXPath(string xPath)
        {
            //verify xPath
            if (!String.IsNullOrEmpty(xPath) && !BL.Utils.XPathHelper.ValidateXPathAsNodeSet(xPath))
            {
                return false;
            }
            return true;
        }
        
        public void XPathErrorProvider(string msg)
        {
            view.XPathErrorProvider(msg);
        }
       
        public event EventHandler SelectedIndexChanged;
        /// <summary>
        /// Forwards the original sender and arguments unless Skip is set.
        /// </summary>
        public void OnLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Skip)//When load we set ComboBoxIndex with a code and an event handler can fire for unknowen reasons.
                return;
            SelectedIndexChanged?.Invoke(sender, e);
        }

        public event EventHandler LanguageClick;
        public void OnLanguage_Click(object sender, EventArgs e)
        {
            LanguageClick?.Invoke(sender, e);
        }

        public event EventHandler XPathClick;
        public void OnXPath_Click(object sender, EventArgs e)
        {
            XPathClick?.Invoke(sender, e);
        }
    }
}
