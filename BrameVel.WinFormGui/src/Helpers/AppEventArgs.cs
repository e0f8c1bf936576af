/*
 * Describes one analytics hit raised in the app: hit type, event category, action and label,
 * document path and screen name. For exception hits it also carries a description and whether the
 * exception was fatal.
 */
using System;
using BrameVel.WinFormGui.AppServiceReference;

namespace BrameVel.WinFormGui.Helpers
{
    public class AppEventArgs : EventArgs
    {
        public HitType HitType { get; set; }
        public EventCategory Category { get; set; }
        public EventAction Action { get; set; }
        public string EventLabel { get; set; }
        public string DocumentPath { get; set; }
        public string ScreenName { get; set; }
        public string ExceptionDescription { get; set; }
        public bool IsExceptionFatal { get; set; }
    }
}
