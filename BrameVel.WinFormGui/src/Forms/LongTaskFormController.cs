/*
 * Runs a job on its own thread and passes its reported progress to a view. OnFormLoad subscribes
 * to the emitter before it starts the action, so no early report is missed; both properties must
 * be set before that call. Reaching 100 percent unsubscribes and completes the view. Abort
 * silences late reports, passes the abort on to the emitter and terminates the view; after Complete
 * it does nothing.
 */
using System;
using System.Threading;
using BrameVel.BL;

namespace BrameVel.WinFormGui.Forms {
   public class LongTaskFormController {
      private readonly ILongTaskFormView view;
      private Thread thread = null;
      private bool aborted = false;
      private bool completed = false;
      private readonly object syncRoot = new object();

      public LongTaskFormController(ILongTaskFormView view) {
         this.view = view;
      }

      public IProgressEmitter progressEmitter {
         get;
         set;
      }

      public Action starter {
         get;
         set;
      }

      public void OnFormLoad() {
         if(progressEmitter != null) {
            progressEmitter.PercentageChanged += progressEmitter_PercentageChanged;
         }
         if(starter != null) {
            thread = new Thread(() => starter());
            thread.Start();
         }
      }

      private void progressEmitter_PercentageChanged(object sender, ProgressionEventArgs e) {
         if (aborted) return;
         // Progress arrives as a fraction, and the cast truncates it: 0.456 becomes 45, and 1.2
         // becomes 120, which is then capped at 100.
         int percentage = (int)(e.Percentage * 100);
         if(percentage > 100)
            percentage = 100;
         view.UpdateProgress(percentage);
         if(percentage == 100) {
            // Only the flags are locked: the view calls wait for the UI thread, which may be
            // waiting for the lock in Abort.
            lock(syncRoot) {
               if (aborted) return;
               completed = true;
            }
            progressEmitter.PercentageChanged -= progressEmitter_PercentageChanged;
            view.Complete();
         }
      }

      public void Abort() {
         lock(syncRoot) {
            if (completed) return;
            aborted = true;
         }
         if(progressEmitter != null) {
            progressEmitter.PercentageChanged -= progressEmitter_PercentageChanged;
            progressEmitter.Abort();
         }
         if(thread != null) {
            thread = null;
         }
         view.Terminate();
      }
   }
}
