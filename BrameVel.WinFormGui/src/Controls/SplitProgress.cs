/*
 * Wraps a text progress bar and a stop button in a split container, with an optional message
 * label, and exposes them through ISplitProgressView to a SplitProgressController created in the
 * constructor. Percentage, value and maximum calls go straight to the bar's own controller.
 * Collapsing the button panel hides the stop button, and clicking the button raises Stopped.
 * ShowMessage and Message are write-only and are applied through SafeGui.SafeSend.
 */
using System;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls {
	public partial class SplitProgress : UserControl, ISplitProgressView {
		public SplitProgress() {
			InitializeComponent();

			// The controller is created after InitializeComponent because its constructor fetches
			// pbLoad through GetTextProgerssBarView and sets its maximum.
			Controller = new SplitProgressController(this);

			ShowMessage = false;
		}

		private SplitProgressController controller;
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public SplitProgressController Controller {
			get { return controller; }
			set { controller = value; }
		}

		public void SetProgressStyle(SplitProgressController.ProgressStyle progressStyle) {
			switch (progressStyle) {
				case SplitProgressController.ProgressStyle.Blocks:
					pbLoad.Style = ProgressBarStyle.Blocks;
					break;
				case SplitProgressController.ProgressStyle.Marquee:
					pbLoad.Style = ProgressBarStyle.Marquee;
					break;
				default:
					throw new NotImplementedException();
			}
		}

		public bool CanStopProcessing {
			get {
				// The stop button is visible exactly when Panel2, which holds it, is not
				// collapsed.
				return !splitContainer.Panel2Collapsed;
			}
			set {
				splitContainer.Panel2Collapsed = !value;
			}
		}

		public double Percentage {
			get {
				return pbLoad.Controller.Percentage;
			}
			set {
				pbLoad.Controller.Percentage = value;
			}
		}
		
		public void SetValue(int current) {
			pbLoad.Controller.SetValue(current);
		}
		
		public void SetMaximum(int total) {
			pbLoad.Controller.SetMaximum(total);
		}

		public bool ShowPercentageOnly { 
			get { return pbLoad.ShowPercentageOnly; } 
			set { pbLoad.ShowPercentageOnly = value; } 
		}

		public void CenterInParent() {
			// Integer division centres the control. For example, a 400x300 client area and a
			// 200x100 control give (100, 100). A control larger than its parent gets negative
			// coordinates.
			if (Parent == null)
				throw new Exception("SplitProgress parent was not set");

			this.Location = new System.Drawing.Point(
				(Parent.ClientSize.Width - this.Size.Width) / 2,
				(Parent.ClientSize.Height - this.Size.Height) / 2
				);
		}

		private void btnStopProcessing_Click(object sender, EventArgs e) {
			OnStopped(e);
		}

		public event EventHandler Stopped;
		protected void OnStopped(EventArgs e) {
			// Copying the delegate first means a handler removed between the null check and the
			// call can't cause a NullReferenceException.
			var tmp = Stopped;
			if (tmp != null)
				tmp(this, e);
		}

		#region ISplitProgressView implementation
		public bool IsFormDisposed {
			get {
				return this.IsDisposed;
			}
		}

		public ITextProgressBarView GetTextProgerssBarView() {
			return pbLoad;
		}

		public bool ShowMessage {
			set {
				SafeGui.SafeSend(new Action(() => {
					lblMessage.Visible = value;
					
					//in this way the progress bar is always at the bottom of the panel
					const int HEIGHT_WITH_LABEL = 45, HEIGHT_NO_LABEL = 29;
					this.Height = value ? HEIGHT_WITH_LABEL : HEIGHT_NO_LABEL;
				}), false);
			}
		}

		public string Message {
			set {
				SafeGui.SafeSend(new Action(() => {
					lblMessage.Text = value;
				}), false);
			}
		}
		#endregion
	}
}
