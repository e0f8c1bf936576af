namespace BrameVel.WinFormGui.Forms
{
    partial class ViewIndexForm
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewIndexForm));
            this.siteTree = new BrameVel.WinFormGui.Controls.SiteTree();
            this.sessionHeadDescriptor = new BrameVel.WinFormGui.Controls.SessionHeadDescriptor();
            this.btnFind = new System.Windows.Forms.Button();
            this.viewSwitcher = new BrameVel.WinFormGui.Controls.ViewSwitcher();
            this.SuspendLayout();
            // 
            // siteTree
            // 
            resources.ApplyResources(this.siteTree, "siteTree");
            this.siteTree.Name = "siteTree";
            this.siteTree.ShowProgressiveAsDefault = false;
            // 
            // sessionHeadDescriptor
            // 
            resources.ApplyResources(this.sessionHeadDescriptor, "sessionHeadDescriptor");
            this.sessionHeadDescriptor.Name = "sessionHeadDescriptor";
            // 
            // btnFind
            // 
            this.btnFind.Image = global::BrameVel.WinFormGui.Properties.Resources.FindHS;
            resources.ApplyResources(this.btnFind, "btnFind");
            this.btnFind.Name = "btnFind";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // viewSwitcher
            // 
            resources.ApplyResources(this.viewSwitcher, "viewSwitcher");
            this.viewSwitcher.Name = "viewSwitcher";
            this.viewSwitcher.View = BrameVel.WinFormGui.Controls.ViewSwitcherController.Views.Index;
            // 
            // ViewIndexForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.viewSwitcher);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.sessionHeadDescriptor);
            this.Controls.Add(this.siteTree);

            this.Name = "ViewIndexForm";
            this.Load += new System.EventHandler(this.ViewSessionForm_Load);
            this.Controls.SetChildIndex(this.siteTree, 0);
            this.Controls.SetChildIndex(this.sessionHeadDescriptor, 0);
            this.Controls.SetChildIndex(this.btnFind, 0);
            this.Controls.SetChildIndex(this.viewSwitcher, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private BrameVel.WinFormGui.Controls.SiteTree siteTree;
        private BrameVel.WinFormGui.Controls.SessionHeadDescriptor sessionHeadDescriptor;
        private System.Windows.Forms.Button btnFind;
        private BrameVel.WinFormGui.Controls.ViewSwitcher viewSwitcher;
    }
}
