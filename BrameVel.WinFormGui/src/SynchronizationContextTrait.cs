/*
 * Extension methods on SynchronizationContext marshal work to the UI thread but silently drop Send
 * and Post after the application has exited. They rely on a flag set by an ApplicationExit handler
 * that the static constructor hooks.
 */
using System;
using System.Threading;

namespace BrameVel.WinFormGui
{
    public static class SynchronizationContextTrait
    {
        private static bool applicationNoLongerExists;

        static SynchronizationContextTrait()
        {
               System.Windows.Forms.Application.ApplicationExit += Application_ApplicationExit;
        }      

        private static void Application_ApplicationExit(object sender, EventArgs e) 
        {
            // Mono raises the exit whenever a thread's message loop ends (the splash's): it counts
            // only once no form is left open.
            if (System.Windows.Forms.Application.OpenForms.Count > 0) return;
            // Unhooking after the flag is set means the handler stops running once an exit has
            // counted; the flag is never reset.
            applicationNoLongerExists = true;
            System.Windows.Forms.Application.ApplicationExit -= Application_ApplicationExit; 
        } 

        public static void SafeSend(this SynchronizationContext @this,
            SendOrPostCallback d, object state)
        {
            if (applicationNoLongerExists) 
            { 
                return; 
            }

            @this.Send(d, state);
        }

        public static void SafePost(this SynchronizationContext @this,
            SendOrPostCallback d, object state)
        {
            if (applicationNoLongerExists) 
            { 
                return; 
            }

            @this.Post(d, state);        
        }

        public static TResult SafeSendReturnValue<TResult>(this SynchronizationContext @this,
            Func<TResult> func, object state = null)
        {
            TResult retval = default(TResult);
            // Send is synchronous, so the closure has assigned retval before it is returned; state
            // is passed to Send, but func never receives it.
            @this.Send(x =>
                           {
                               retval = func();
                           }, state);

            return retval;
        }
    }
}
