/*
 * Separates closing into a controller side and a view side. The controller has a member that asks
 * to close and one called once the form has closed. The view closes, disposes and reports whether
 * it or its parts are already disposed.
 */
using System.Windows;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Forms;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Tools;

namespace BrameVel.WinFormGui.GuiInterfaces
{
    public interface IDisposableForm
    {
        void Dispose(bool disposing);
    }

    public interface ICloseController
    {
        void CloseForm();
        void OnFormClosed();
    }
    public interface IClosableForm
    {
        void OnFormClosed();
    }
    public interface ICloseView
    {
        void CloseForm();
        void DisposeForm();
        bool IsFormDisposed { get; }
        bool IsSomethingDisposed();
    }
    public interface IRunnable
    {
        bool CanClose { get;}

        /// <summary>
        /// User Message Box answer which represent close response
        /// </summary>
        /// <returns></returns>
        bool AfterUserInteractionCanIBeClosed();
    }
}
