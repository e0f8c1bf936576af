/*
 * Implementers expose one event whose ItemEventArgs carries a CodeCoord position for the DOM view.
 */
using System;
using BrameVel.Spider;

namespace BrameVel.WinFormGui.Forms
{
    internal interface IShowInDomSource
    {
        event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;
    }
}
