namespace BrameVel.WinFormGui
{
    partial class SiteFetcherDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SiteFetcherDialog));
            this.btnStop = new System.Windows.Forms.Button();
            this.progressBar = new BrameVel.WinFormGui.Controls.TextProgressBar();
            this.siteTree = new BrameVel.WinFormGui.Controls.SiteTree();
            this.btnPause = new System.Windows.Forms.Button();
            this.btnResume = new System.Windows.Forms.Button();
            this.overlayTimer = new BrameVel.WinFormGui.Controls.OverlayTimer();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.sessionHeadDescriptor = new BrameVel.WinFormGui.Controls.SessionHeadDescriptor();
            this.SuspendLayout();
            // 
            // btnStop
            // 
            this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStop.Image = ((System.Drawing.Image)(resources.GetObject("btnStop.Image")));
            this.btnStop.Location = new System.Drawing.Point(677, 453);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(53, 23);
            this.btnStop.TabIndex = 8;
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressBar.ForeColor = System.Drawing.Color.Black;
            this.progressBar.Location = new System.Drawing.Point(12, 453);
            this.progressBar.Name = "progressBar";
            this.progressBar.ShowPercentageOnly = false;
            this.progressBar.Size = new System.Drawing.Size(659, 23);
            this.progressBar.Step = 1;
            this.progressBar.TabIndex = 7;
            this.progressBar.Text = "0 / 100 (0%)";
            this.progressBar.TextMask = "{3}{0} / {1} ({2:0.##%})";
            // 
            // siteTree
            // 
            this.siteTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.siteTree.Location = new System.Drawing.Point(12, 41);
            this.siteTree.Name = "siteTree";
            this.siteTree.ShowProgressiveAsDefault = true;
            // this.siteTree.ShowTitlesAsDefault = false; (SiteTree has no titles option now)
            this.siteTree.Size = new System.Drawing.Size(836, 406);
            this.siteTree.TabIndex = 6;
            this.siteTree.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.siteTree.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // 
            // btnPause
            // 
            this.btnPause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPause.Image = ((System.Drawing.Image)(resources.GetObject("btnPause.Image")));
            this.btnPause.Location = new System.Drawing.Point(736, 453);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(53, 23);
            this.btnPause.TabIndex = 9;
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // btnResume
            // 
            this.btnResume.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResume.Image = ((System.Drawing.Image)(resources.GetObject("btnResume.Image")));
            this.btnResume.Location = new System.Drawing.Point(795, 453);
            this.btnResume.Name = "btnResume";
            this.btnResume.Size = new System.Drawing.Size(53, 23);
            this.btnResume.TabIndex = 10;
            this.btnResume.UseVisualStyleBackColor = true;
            this.btnResume.Click += new System.EventHandler(this.btnResume_Click);
            // 
            // overlayTimer
            // 
            this.overlayTimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.overlayTimer.BackColor = System.Drawing.Color.Transparent;
            this.overlayTimer.Location = new System.Drawing.Point(541, 108);
            this.overlayTimer.Name = "overlayTimer";
            this.overlayTimer.Size = new System.Drawing.Size(285, 188);
            this.overlayTimer.TabIndex = 11;
            // 
            // timer
            // 
            this.timer.Interval = 500;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // sessionHeadDescriptor
            // 
            this.sessionHeadDescriptor.Location = new System.Drawing.Point(12, 0);
            this.sessionHeadDescriptor.Margin = new System.Windows.Forms.Padding(0);
            this.sessionHeadDescriptor.Name = "sessionHeadDescriptor";
            this.sessionHeadDescriptor.Size = new System.Drawing.Size(549, 38);
            this.sessionHeadDescriptor.TabIndex = 18;
            // 
            // SiteFetcherDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(861, 485);
            this.Controls.Add(this.sessionHeadDescriptor);
            this.Controls.Add(this.overlayTimer);
            this.Controls.Add(this.btnResume);
            this.Controls.Add(this.btnPause);
            this.Controls.Add(this.siteTree);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.progressBar);
            this.DontUseLoadProgress = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SiteFetcherDialog";
            this.Text = "New Crawl";
            this.Load += new System.EventHandler(this.SiteFetcherDialog_Load);
            this.Controls.SetChildIndex(this.progressBar, 0);
            this.Controls.SetChildIndex(this.btnStop, 0);
            this.Controls.SetChildIndex(this.siteTree, 0);
            this.Controls.SetChildIndex(this.btnPause, 0);
            this.Controls.SetChildIndex(this.btnResume, 0);
            this.Controls.SetChildIndex(this.overlayTimer, 0);
            this.Controls.SetChildIndex(this.sessionHeadDescriptor, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnStop;
        private BrameVel.WinFormGui.Controls.SiteTree siteTree;
        private System.Windows.Forms.Button btnPause;
        private System.Windows.Forms.Button btnResume;
        private BrameVel.WinFormGui.Controls.OverlayTimer overlayTimer;
        private System.Windows.Forms.Timer timer;
        private BrameVel.WinFormGui.Controls.SessionHeadDescriptor sessionHeadDescriptor;
        private BrameVel.WinFormGui.Controls.TextProgressBar progressBar;
    }
}
