namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    partial class ProjectsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.checkOpenLastPrj = new System.Windows.Forms.CheckBox();
            this.checkShowStartWindow = new System.Windows.Forms.CheckBox();
            this.groupProjectsFolder = new System.Windows.Forms.GroupBox();
            this.radioDefaultLocation = new System.Windows.Forms.RadioButton();
            this.radioCustomLocation = new System.Windows.Forms.RadioButton();
            this.txtProjectsFolderPath = new System.Windows.Forms.TextBox();
            this.btnProjectsFolderPath = new System.Windows.Forms.Button();
            this.groupOfferToOpen = new System.Windows.Forms.GroupBox();
            this.radioOfferToOpenAsk = new System.Windows.Forms.RadioButton();
            this.radioOfferToOpenAlways = new System.Windows.Forms.RadioButton();
            this.radioOfferToOpenNever = new System.Windows.Forms.RadioButton();
            this.groupProjectsFolder.SuspendLayout();
            this.groupOfferToOpen.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkOpenLastPrj
            // 
            this.checkOpenLastPrj.Name = "checkOpenLastPrj";
            this.checkOpenLastPrj.AutoSize = true;
            this.checkOpenLastPrj.Location = new System.Drawing.Point(12, 12);
            this.checkOpenLastPrj.Text = "Open the last project at startup";
            this.checkOpenLastPrj.UseVisualStyleBackColor = true;
            // 
            // checkShowStartWindow
            // 
            this.checkShowStartWindow.Name = "checkShowStartWindow";
            this.checkShowStartWindow.AutoSize = true;
            this.checkShowStartWindow.Location = new System.Drawing.Point(12, 36);
            this.checkShowStartWindow.Text = "Show the start page at startup";
            this.checkShowStartWindow.UseVisualStyleBackColor = true;
            // 
            // groupProjectsFolder
            // 
            this.groupProjectsFolder.Name = "groupProjectsFolder";
            this.groupProjectsFolder.Location = new System.Drawing.Point(12, 64);
            this.groupProjectsFolder.Size = new System.Drawing.Size(456, 100);
            this.groupProjectsFolder.Text = "Projects folder";
            // 
            // radioDefaultLocation
            // 
            this.radioDefaultLocation.Name = "radioDefaultLocation";
            this.radioDefaultLocation.AutoSize = true;
            this.radioDefaultLocation.Location = new System.Drawing.Point(10, 20);
            this.radioDefaultLocation.Text = "Default folder";
            this.radioDefaultLocation.UseVisualStyleBackColor = true;
            // 
            // radioCustomLocation
            // 
            this.radioCustomLocation.Name = "radioCustomLocation";
            this.radioCustomLocation.AutoSize = true;
            this.radioCustomLocation.Location = new System.Drawing.Point(10, 44);
            this.radioCustomLocation.Text = "This folder:";
            this.radioCustomLocation.UseVisualStyleBackColor = true;
            this.radioCustomLocation.CheckedChanged += new System.EventHandler(this.radioCustomLocation_CheckedChanged);
            // 
            // txtProjectsFolderPath
            // 
            this.txtProjectsFolderPath.Name = "txtProjectsFolderPath";
            this.txtProjectsFolderPath.Location = new System.Drawing.Point(110, 43);
            this.txtProjectsFolderPath.Size = new System.Drawing.Size(300, 20);
            this.txtProjectsFolderPath.ReadOnly = true;
            // 
            // btnProjectsFolderPath
            // 
            this.btnProjectsFolderPath.Name = "btnProjectsFolderPath";
            this.btnProjectsFolderPath.Location = new System.Drawing.Point(414, 42);
            this.btnProjectsFolderPath.Size = new System.Drawing.Size(30, 23);
            this.btnProjectsFolderPath.Text = "...";
            this.btnProjectsFolderPath.UseVisualStyleBackColor = true;
            this.btnProjectsFolderPath.Click += new System.EventHandler(this.btnProjectsFolderPath_Click);
            // 
            // groupOfferToOpen
            // 
            this.groupOfferToOpen.Name = "groupOfferToOpen";
            this.groupOfferToOpen.Location = new System.Drawing.Point(12, 172);
            this.groupOfferToOpen.Size = new System.Drawing.Size(456, 100);
            this.groupOfferToOpen.Text = "After exporting a sheet, offer to open it";
            // 
            // radioOfferToOpenAsk
            // 
            this.radioOfferToOpenAsk.Name = "radioOfferToOpenAsk";
            this.radioOfferToOpenAsk.AutoSize = true;
            this.radioOfferToOpenAsk.Location = new System.Drawing.Point(10, 20);
            this.radioOfferToOpenAsk.Text = "Ask each time";
            this.radioOfferToOpenAsk.UseVisualStyleBackColor = true;
            // 
            // radioOfferToOpenAlways
            // 
            this.radioOfferToOpenAlways.Name = "radioOfferToOpenAlways";
            this.radioOfferToOpenAlways.AutoSize = true;
            this.radioOfferToOpenAlways.Location = new System.Drawing.Point(10, 44);
            this.radioOfferToOpenAlways.Text = "Always open it";
            this.radioOfferToOpenAlways.UseVisualStyleBackColor = true;
            // 
            // radioOfferToOpenNever
            // 
            this.radioOfferToOpenNever.Name = "radioOfferToOpenNever";
            this.radioOfferToOpenNever.AutoSize = true;
            this.radioOfferToOpenNever.Location = new System.Drawing.Point(10, 68);
            this.radioOfferToOpenNever.Text = "Never open it";
            this.radioOfferToOpenNever.UseVisualStyleBackColor = true;
            // 
            // ProjectsForm
            // 
            this.ClientSize = new System.Drawing.Size(480, 300);
            this.Controls.Add(this.checkOpenLastPrj);
            this.Controls.Add(this.checkShowStartWindow);
            this.Controls.Add(this.groupProjectsFolder);
            this.groupProjectsFolder.Controls.Add(this.radioDefaultLocation);
            this.groupProjectsFolder.Controls.Add(this.radioCustomLocation);
            this.groupProjectsFolder.Controls.Add(this.txtProjectsFolderPath);
            this.groupProjectsFolder.Controls.Add(this.btnProjectsFolderPath);
            this.Controls.Add(this.groupOfferToOpen);
            this.groupOfferToOpen.Controls.Add(this.radioOfferToOpenAsk);
            this.groupOfferToOpen.Controls.Add(this.radioOfferToOpenAlways);
            this.groupOfferToOpen.Controls.Add(this.radioOfferToOpenNever);
            this.Name = "ProjectsForm";
            this.Text = "Projects";
            this.groupProjectsFolder.ResumeLayout(false);
            this.groupProjectsFolder.PerformLayout();
            this.groupOfferToOpen.ResumeLayout(false);
            this.groupOfferToOpen.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox checkOpenLastPrj;
        private System.Windows.Forms.CheckBox checkShowStartWindow;
        private System.Windows.Forms.GroupBox groupProjectsFolder;
        private System.Windows.Forms.RadioButton radioDefaultLocation;
        private System.Windows.Forms.RadioButton radioCustomLocation;
        private System.Windows.Forms.TextBox txtProjectsFolderPath;
        private System.Windows.Forms.Button btnProjectsFolderPath;
        private System.Windows.Forms.GroupBox groupOfferToOpen;
        private System.Windows.Forms.RadioButton radioOfferToOpenAsk;
        private System.Windows.Forms.RadioButton radioOfferToOpenAlways;
        private System.Windows.Forms.RadioButton radioOfferToOpenNever;
    }
}
