/*
 * Declares a header view that displays a session's name and start URL and holds its controller.
 */
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls
{
    #region interface

    public interface ISessionHeadDescriptorView
    {
        SessionHeadDescriptorController Controller { get; set; }
        void SetStartURL(string startURL);
        void SetSessionName(string sessionName);
    }

    #endregion
}
