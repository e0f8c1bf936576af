/*
 * Window constants of the Windows API that the framework forms use.
 */
namespace BrameVel.WinFormGui.FrameworkForms
{
    internal static class NativeMethods
    {
        /// <summary>
        /// Window class style that disables the close button and the Close item of the system menu.
        /// </summary>
        internal const int CS_NOCLOSE = 0x200;
    }
}
