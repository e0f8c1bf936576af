/*
 * Wraps one grid column, exposing visibility, whether it is bound, its type, data property,
 * format, tag and the native column object.
 */
using System;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public interface IColumnWrapper
    {
        bool Visible { get; }
        bool Bounded { get; }
        Type ItsType { get; }
        String DataPropertyName { get; }
        Object NativeColumn { get; }
        String Format { get; }
        Object Tag { get; }
    }
}
