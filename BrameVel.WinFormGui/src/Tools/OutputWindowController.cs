/*
 * Buffers output rows from callers and hands them to the view in batches, at most once every
 * msWait (250) ms. AppendText adds rows under prLocker and then tries a flush. A flush that comes
 * too soon leaves the rows pending and arms a one-shot 1000 ms timer, whose handler tries the
 * flush again.
 */
using System;
using System.Collections.Generic;
using BrameVel.Spider;

using System.Timers;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;

namespace BrameVel.WinFormGui.Tools
{
	public class OutputWindowController : IController, GuiInterfaces.ICloseController {

		#region props and vars
		object prLocker = new object();
		IOutputWindowView view;
		int msWait = 250;
		const int topLines = 500;
		DateTime lastOutput;
		OutputMessages pendingRows;
		System.Timers.Timer timer;
		#endregion


		public OutputWindowController(IOutputWindowView view){
			
			this.view = view;
			this.view.Controller = this;
			
			pendingRows = new OutputMessages();
			timer = new System.Timers.Timer();
		}

		

		//Public funcdtions
		public void AppendText(OutputMessages rows) {
			lock (prLocker) {
				pendingRows.AddRange(rows);
			}
			AppendPendingRows();
		}



		//Helper functions
		private void AppendPendingRows(){
			OutputMessages rows = new OutputMessages();
			lock (prLocker) {
				// The timer is stopped and its handler detached first, so at most one Elapsed
				// handler is attached at any time.
				timer.Stop();
				timer.Enabled = false;
				timer.Elapsed -= timer_Elapsed;

				// For example, after a flush at 0 ms, a call at 100 ms leaves the rows pending and
				// the timer retries at about 1100 ms.
				if (DateTime.Now.Subtract(lastOutput).TotalMilliseconds < msWait){
					if (pendingRows.Count == 0)
						return;
					timer.Interval = 1000;
					timer.AutoReset = false;
					timer.Elapsed += timer_Elapsed;
					timer.Enabled = true;
					return;
				}
				// Rows are copied out under the lock, so the view call runs without holding it.
				rows.AddRange(pendingRows);
				pendingRows.Clear();
				lastOutput = DateTime.Now;
			}
                view.AppendText(rows, topLines);
		}


		//Events
		private void timer_Elapsed(object sender, ElapsedEventArgs e) {
			lock (prLocker) {
				timer.Stop();
				timer.Enabled = false;
				timer.Elapsed -= timer_Elapsed;
			}
			AppendPendingRows();
		}




		//Views
		#region close form
		public void CloseForm() {
			if (!ObjectModel.TheApp.Instance.Eto)
				return;
			((GuiInterfaces.ICloseView)view).CloseForm();
			((GuiInterfaces.ICloseView)view).DisposeForm();
			view = null;
		}
		public void OnFormClosed(){
		}
		#endregion
		public IView View {
			get {
				return view;
			}
		}
	}
}
