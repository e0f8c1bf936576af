/*
 * A check over administered sites runs in two steps. CanRunCheck is asked first and can hand back
 * a message through its ref argument. RunCheck then gets the sites keyed by Uri and returns a Task
 * for the caller to await.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BrameVel.BL.Sites;

namespace BrameVel.WinFormGui.Forms
{
    public interface ISiteChecker
    {
        /// <summary>
        /// Allows select checks before starting them up
        /// </summary>
        /// <returns>true, when the select process succeeds and the check can run</returns>
        bool CanRunCheck(ref string message);

        Task RunCheck(IDictionary<Uri, AdministeredSite> dic);
    }
}
