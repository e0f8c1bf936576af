/*
 * Implementers expose one event whose ItemEventArgs carries a CodeCoord position.
 */
using System;
using BrameVel.Spider;

namespace BrameVel.WinFormGui.Forms
{
    internal interface IShowInCodeSource
    {
        event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;
    }
}
