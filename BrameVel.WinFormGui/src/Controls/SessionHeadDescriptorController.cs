/*
 * Passes a crawl session's start address and name straight to its view, turns a completion reason
 * into localized text, and raises help events. The help keys are VSSHelpId plus a fixed suffix.
 * Unlike the other controllers, this one does not register itself with the view.
 * GetTextualCompletionReason is static, so it can label a reason without an instance.
 */
using System.Globalization;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls
{
    public class SessionHeadDescriptorController
    {
        #region Private fields
        private ISessionHeadDescriptorView view;
        DateTimeFormatInfo dtfi;
        #endregion

        #region Constructor
        public SessionHeadDescriptorController(ISessionHeadDescriptorView view)
        {
            this.view = view;
            dtfi = FormatHelper.GetShortenedFullDateTimeFormatInfo();
        }
        #endregion
        #region Public methods        
        public void SetStartURL(string startURL)
        {
            view.SetStartURL(startURL);
        }
        public void SetSessionName(string sessionName)
        {
            view.SetSessionName(sessionName);
        }
        /// <summary>
        /// Devuelve un texto con el motivo de finalización de la sesión
        /// </summary>
        public static string GetTextualCompletionReason(CompletionReason reason)
        {
            switch (reason)
            {
                case CompletionReason.BlockedByRobotsTxt:
                    return Strings.CompletionReasonBlockedByRobotsTxt;                    
                case CompletionReason.MaximumPagesLimitReached:
                    return Strings.CompletionReasonMaximumPagesLimitReached;
                case CompletionReason.MaximumTimeLimitReached:
                    return Strings.CompletionReasonMaximumTimeLimitReached;
                case CompletionReason.NotYetCompleted:
                    return Strings.CompletionReasonNotYetCompleted;
                case CompletionReason.QueueCompleted:
                    return Strings.CompletionReasonQueueCompleted;
                case CompletionReason.RepeatedServerError:
                    return Strings.CompletionReasonRepeatedServerError;
                case CompletionReason.StoppedByUser:
                    return Strings.CompletionReasonStoppedByUser;
                case CompletionReason.UnexpectedException:
                    return Strings.CompletionReasonUnexpectedException;
                case CompletionReason.InsufficientMemory:
                    return Strings.CompletionReasonInsufficientMemoryDetected;
                case CompletionReason.RobotTxtUnexpectedStatusCode:
                    return Strings.CompletionReasonUnexpectedRobotsTxtStatusCode;
                case CompletionReason.RobotTxtUnexpectedDownloadError:
                    return Strings.CompletionReasonUnexpectedRobotsTxtDownloadError;
                case CompletionReason.Unknown:
                // Seguramente internamente nunca se crea una sesión con razón de finalización "unknown". Pero por si acaso
                    return
                        Strings.
                            CompletionReasonUnknown;                    
                // For an enum member with no case, this returns the member name, or the number if
                // the value is undefined, so a reason added later still shows something instead of
                // throwing.
                default:
                    // If we arrive here is because there is a missing enum item.
                    return reason.ToString();
            }
        }

        /// <summary>
        /// The prefix for this control's help keys. If it is null, concatenation treats it as
        /// empty, so the key becomes just "_StartURL".
        /// </summary>
        public string VSSHelpId { get; set; }

        /// <summary>
        /// The key is the prefix plus "_StartURL"; for a prefix of "Head" it is "Head_StartURL".
        /// </summary>
        internal void RaiseVSSHelpEvent_StartURL()
        {
            TheApp.Instance.RaiseVSSHelpEvent(VSSHelpId + "_StartURL");
        }

        internal void RaiseVSSHelpEvent_SessionName()
        {
            TheApp.Instance.RaiseVSSHelpEvent(VSSHelpId + "_SessionName");
        }
        #endregion
    }
}
