/*
 * Clamps an integer into the inclusive range lo to hi.
 */
namespace BrameVel.WinFormGui.Controls.SearchPanelStuff {
	public static class Globals {
		public static int InRange(this int x, int lo, int hi) {
			if (x < lo)
				return lo;
			if (x > hi)
				return hi;
			return x;
		}
	}
}
