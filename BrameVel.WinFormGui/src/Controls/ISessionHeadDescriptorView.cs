/*
 * Shows a crawl session's start URL and name for its controller.
 */
using System;

namespace BrameVel.WinFormGui.Controls
{
    public interface ISessionHeadDescriptorView
    {
        SessionHeadDescriptorController Controller { get; set; }

        void SetStartURL(String startURL);
        void SetSessionName(String sessionName);
    }
}
