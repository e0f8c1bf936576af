/*
 * Carries the Color that was chosen to the handlers of a color-change event, set once at
 * construction.
 */
using System;
using System.Drawing;

namespace BrameVel.WinFormGui.Controls
{
    /// <summary>
    /// arg for color change
    /// </summary>
    public class ColorChangeArgs : EventArgs
    {
        public ColorChangeArgs(Color color)
        {
            Color = color;
        }

        /// <summary>
        /// color
        /// </summary>
        public Color Color { get; private set; }
    }
}
