/*
 * Bottom-docked window that holds one SerpItem control previewing a search-result snippet. The
 * controller fills that control through GetSerpItemView and is notified when the form closes.
 */
using WeifenLuo.WinFormsUI.Docking;
using System.ComponentModel;
using System.Windows.Forms;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Tools
{
    public class SingleSerpPreviewWindow : ToolWindow, ISingleSerpPreviewWindowView
    {
        /// <summary>
        /// Assigned by the controller through the Controller property; OnFormClosed depends on it.
        /// </summary>
        SingleSerpPreviewWindowController controller;
 
        public SingleSerpPreviewWindow()
		{
			InitializeComponent();
		}

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Base handling runs first, then the controller is notified.
            base.OnFormClosed(e);
            controller.OnFormClosed();
        }

        #region ICloseView Members
        public void CloseForm()
        {
            
        }

        public void DisposeForm()
        {
            
        }

        /// <summary>
        /// Reports the form's own disposal, separate from the preview control's.
        /// </summary>
        public bool IsFormDisposed
        {
            get { return this.IsDisposed; }
        }
        #endregion

        public bool IsSomethingDisposed()
        {
            // Checks the preview control, not the form.
            return serpItem.IsDisposed;
        }

        #region IView Members

        public IController Controller
        {
            get
            {
                return controller;
            }
            set
            {
                controller = (SingleSerpPreviewWindowController)value;
            }
        }
        #endregion

        #region ISerpPreviewViewExpose Members

        public ISerpItemView GetSerpItemView()
        {
            // Returns the child control itself, so the controller writes straight into it.
            return serpItem;
        }
        #endregion
		#region Visual Studio .NET generated methods
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
			  if (components != null)
				{
				components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code

		private BrameVel.WinFormGui.Controls.SerpItem serpItem;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SingleSerpPreviewWindow));
			this.serpItem = new BrameVel.WinFormGui.Controls.SerpItem();
			this.SuspendLayout();
			// 
			// serpItem
			// 
			resources.ApplyResources(this.serpItem, "serpItem");
			this.serpItem.BackColor = System.Drawing.Color.White;
			this.serpItem.Name = "serpItem";
			// 
			// SingleSerpPreviewWindow
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.serpItem);
			this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom;
			this.Name = "SingleSerpPreviewWindow";
			this.ResumeLayout(false);
		}
		#endregion

		#endregion
    }
}
