/*
 * Runs a long task on a background thread and relays its progress to a view, ending in either
 * completion or abort. OnFormLoad subscribes to the progress emitter and starts the starter
 * action. The progress handler turns fractions into whole percentages and finishes the view at
 * 100. Abort stops the emitter and the thread. The aborted and completed flags are set under one
 * lock, so only one of Complete and Terminate reaches the view.
 */
using System;
using System.Threading;
using BrameVel.BL;

namespace BrameVel.WinFormGui.Forms
{
	public class LongTaskFormController
	{
		private readonly ILongTaskFormView view;
		private Thread thread;
		private bool aborted;
		private bool completed;
		private readonly object sync = new object();

		public LongTaskFormController(ILongTaskFormView view)
		{
			this.view = view;
		}

		public IProgressEmitter progressEmitter
		{
			get;
			set;
		}

		public Action starter
		{
			get;
			set;
		}

		public void OnFormLoad()
		{
			if (this.progressEmitter != null)
			{
				this.progressEmitter.PercentageChanged += new EventHandler<ProgressionEventArgs>(this.progressEmitter_PercentageChanged);
			}

			if (this.starter != null)
			{
				this.thread = new Thread(new ThreadStart(() => this.starter()));
				this.thread.Start();
			}
		}

		private void progressEmitter_PercentageChanged(object sender, ProgressionEventArgs e)
		{
			// A quick check without the lock drops progress that arrives after Abort. The locked
			// re-check below settles the race at 100.
			if (this.aborted)
			{
				return;
			}

			// Truncates a fraction to a whole percentage: 0.257 gives 25. An overshoot such as 1.2
			// gives 120, which is clamped to 100 so that it still completes.
			int percentage = (int)(e.Percentage * 100d);

			if (percentage > 100)
			{
				percentage = 100;
			}

			view.UpdateProgress(percentage);

			if (percentage == 100)
			{
				lock (this.sync)
				{
					if (this.aborted)
					{
						return;
					}
					this.completed = true;
				}
				this.progressEmitter.PercentageChanged -= new EventHandler<ProgressionEventArgs>(this.progressEmitter_PercentageChanged);
				view.Complete();
			}
		}

		public void Abort()
		{
			// If completion has already been recorded, the abort is ignored so that the view is
			// not terminated after it has completed.
			lock (this.sync)
			{
				if (this.completed)
				{
					return;
				}
				this.aborted = true;
			}

			if (this.progressEmitter != null)
			{
				this.progressEmitter.PercentageChanged -= new EventHandler<ProgressionEventArgs>(this.progressEmitter_PercentageChanged);
				this.progressEmitter.Abort();
			}
			if (this.thread != null)
			{
				this.thread.Abort();
			}

			view.Terminate();
		}
	}
}
