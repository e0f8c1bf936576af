/*
 * Lets a caller force the header to a given string.
 */
using System;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public interface IForceableHeader
    {
        void ForceHeader(String forcedHeader);
    }
}
