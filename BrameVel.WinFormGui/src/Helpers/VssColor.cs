/*
 * A colour as red, green, blue and alpha components from 0 to 255, used where colours are
 * computed or stored apart from a drawing surface (gradients, exports, options). VssColorHelper
 * converts to and from System.Drawing.Color. It is a class, so null stands for "no colour"
 * (for example a grid cell that keeps its default background).
 */
using System.Drawing;

namespace BrameVel.WinFormGui.Helpers
{
    public class VssColor
    {
        public static readonly VssColor Red = FromArgb(255, 0, 0, 255);
        public static readonly VssColor Green = FromArgb(0, 255, 0, 255);

        public int R { get; private set; }
        public int G { get; private set; }
        public int B { get; private set; }
        public int A { get; private set; }

        /// <summary>
        /// The components in the order red, green, blue, alpha.
        /// </summary>
        public static VssColor FromArgb(int red, int green, int blue, int alpha)
        {
            return new VssColor { R = red, G = green, B = blue, A = alpha };
        }

        public static bool operator ==(VssColor left, VssColor right)
        {
            if (ReferenceEquals(left, right)) return true;
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null)) return false;
            return left.R == right.R && left.G == right.G && left.B == right.B && left.A == right.A;
        }

        public static bool operator !=(VssColor left, VssColor right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return this == obj as VssColor;
        }

        public override int GetHashCode()
        {
            return (A << 24) | (R << 16) | (G << 8) | B;
        }
    }

    public static class VssColorHelper
    {
        public static VssColor ToVssColor(this Color color)
        {
            return VssColor.FromArgb(color.R, color.G, color.B, color.A);
        }

        public static Color ToColor(this VssColor color)
        {
            return Color.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}
