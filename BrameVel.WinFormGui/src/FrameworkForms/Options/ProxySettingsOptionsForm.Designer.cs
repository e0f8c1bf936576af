namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    partial class ProxySettingsOptionsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProxySettingsOptionsForm));
            this.rbUseSystemProxy = new System.Windows.Forms.RadioButton();
            this.rbUseNoProxy = new System.Windows.Forms.RadioButton();
            this.rbUseCustomProxy = new System.Windows.Forms.RadioButton();
            this.pnlCustomProxy = new System.Windows.Forms.Panel();
            this.txtProxyAddress = new BrameVel.WinFormGui.Controls.WatermarkTextbox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtDomainName = new System.Windows.Forms.TextBox();
            this.lblDomainName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblProxyAddress = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.pnlCustomProxy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // rbUseSystemProxy
            // 
            this.rbUseSystemProxy.Checked = true;
            resources.ApplyResources(this.rbUseSystemProxy, "rbUseSystemProxy");
            this.rbUseSystemProxy.Name = "rbUseSystemProxy";
            this.rbUseSystemProxy.TabStop = true;
            this.rbUseSystemProxy.UseVisualStyleBackColor = true;
            this.rbUseSystemProxy.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbUseNoProxy
            // 
            resources.ApplyResources(this.rbUseNoProxy, "rbUseNoProxy");
            this.rbUseNoProxy.Name = "rbUseNoProxy";
            this.rbUseNoProxy.UseVisualStyleBackColor = true;
            this.rbUseNoProxy.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbUseCustomProxy
            // 
            resources.ApplyResources(this.rbUseCustomProxy, "rbUseCustomProxy");
            this.rbUseCustomProxy.Name = "rbUseCustomProxy";
            this.rbUseCustomProxy.UseVisualStyleBackColor = true;
            this.rbUseCustomProxy.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // pnlCustomProxy
            // 
            this.pnlCustomProxy.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlCustomProxy.Controls.Add(this.txtProxyAddress);
            this.pnlCustomProxy.Controls.Add(this.txtPassword);
            this.pnlCustomProxy.Controls.Add(this.lblPassword);
            this.pnlCustomProxy.Controls.Add(this.txtDomainName);
            this.pnlCustomProxy.Controls.Add(this.lblDomainName);
            this.pnlCustomProxy.Controls.Add(this.txtUserName);
            this.pnlCustomProxy.Controls.Add(this.lblUserName);
            this.pnlCustomProxy.Controls.Add(this.lblProxyAddress);
            resources.ApplyResources(this.pnlCustomProxy, "pnlCustomProxy");
            this.pnlCustomProxy.Name = "pnlCustomProxy";
            // 
            // txtProxyAddress
            // 
            resources.ApplyResources(this.txtProxyAddress, "txtProxyAddress");
            this.txtProxyAddress.Name = "txtProxyAddress";
            this.txtProxyAddress.TextChanged += new System.EventHandler(this.txtProxyParam_TextChanged);
            this.txtProxyAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtProxyAddress_Validating);
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.TextChanged += new System.EventHandler(this.txtProxyParam_TextChanged);
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // txtDomainName
            // 
            resources.ApplyResources(this.txtDomainName, "txtDomainName");
            this.txtDomainName.Name = "txtDomainName";
            this.txtDomainName.TextChanged += new System.EventHandler(this.txtProxyParam_TextChanged);
            // 
            // lblDomainName
            // 
            resources.ApplyResources(this.lblDomainName, "lblDomainName");
            this.lblDomainName.Name = "lblDomainName";
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.TextChanged += new System.EventHandler(this.txtProxyParam_TextChanged);
            // 
            // lblUserName
            // 
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.Name = "lblUserName";
            // 
            // lblProxyAddress
            // 
            resources.ApplyResources(this.lblProxyAddress, "lblProxyAddress");
            this.lblProxyAddress.Name = "lblProxyAddress";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // ProxySettingsOptionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlCustomProxy);
            this.Controls.Add(this.rbUseCustomProxy);
            this.Controls.Add(this.rbUseNoProxy);
            this.Controls.Add(this.rbUseSystemProxy);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ProxySettingsOptionsForm";
            this.pnlCustomProxy.ResumeLayout(false);
            this.pnlCustomProxy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rbUseSystemProxy;
        private System.Windows.Forms.RadioButton rbUseNoProxy;
        private System.Windows.Forms.RadioButton rbUseCustomProxy;
        private System.Windows.Forms.Panel pnlCustomProxy;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtDomainName;
        private System.Windows.Forms.Label lblDomainName;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblProxyAddress;
        private BrameVel.WinFormGui.Controls.WatermarkTextbox txtProxyAddress;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
