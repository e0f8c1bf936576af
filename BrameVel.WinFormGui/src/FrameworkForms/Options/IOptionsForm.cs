/*
 * Common shape of an options page: a dirty flag, a method taking the application state, a title,
 * and disposal.
 */
using System;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public interface IOptionsForm : IDisposable
    {
        bool IsDirty { get; }
        void UpdateState(AppState appState);

        string Text { get; }
    }
}
