/*
 * Defines a disposable view for entering an OAuth authorization code. ShowIt displays the view
 * over an owner and returns a bool.
 */
using System;

namespace BrameVel.WinFormGui.Forms
{
    public interface IGwtOAuthInputView : IDisposable
    {
        string AuthorizationCode { get; }

        void SetButtonOKEnabled(bool enabled);
        bool ShowIt(object owner);
    }
}
