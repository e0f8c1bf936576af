/*
 * Event arguments that carry one Color, set by the constructor and read-only afterwards.
 */
using System;
using System.Drawing;

namespace BrameVel.WinFormGui.Controls
{
    public class ColorChangeArgs : EventArgs
    {
        public ColorChangeArgs(Color color)
        {
            Color = color;
        }

        public Color Color { get; private set; }
    }
}
