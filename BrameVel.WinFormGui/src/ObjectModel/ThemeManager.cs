/*
 * Defines green colour themes as subclasses of VssThemeGreenGeneric that each replace a few
 * colours and inherit every other colour from that base class. Each theme overrides ActionButton.
 * Some also override the second button colour, the LaunchPad background, or the title background
 * and font. Three of the themes read their button colour from static fields on ThemeManager.
 */
namespace BrameVel.WinFormGui.ObjectModel {
	using System.Drawing;
	using BrameVel.WinFormGui.Resources;
	using BrameVel.WinFormGui.Persistence;

	/// <summary>
	/// A single static pastel colour is used for both action buttons, the LaunchPad background and
	/// the title background, so the title font is set to black instead of the inherited colour.
	/// </summary>
	public class VssThemePastelGreen : VssThemeGreenGeneric, IVssTheme {
		/// <summary>
		/// Base the LaunchPad on the green tending to be pastel tone
		/// </summary>
		private static Color pastelGreen = Color.FromArgb(192, 255, 192);

		public override Color ActionButton {
			get {
				return pastelGreen;
			}
		}

		public override Color ActionButton2 {
			get {
				return pastelGreen;
			}
		}

        public override Color LaunchPad_BackColor {
            get {
                return pastelGreen;
            }
        }

        public override Color CustomTitle_BackColor {
            get {
                return pastelGreen;
            }
        }

        public override Color CustomTitle_FontColor {
            get {
                return Color.Black;
            }
        }
    }

	/// <summary>
	/// Lime, Spring and Lawn differ from the base theme only in the ActionButton colour.
	/// </summary>
	public class VssThemeLime : VssThemeGreenGeneric, IVssTheme {
		public override Color ActionButton {
			get {
				return Color.Lime;
			}
		}
	}

	public class VssThemeSpring : VssThemeGreenGeneric, IVssTheme {
		public override Color ActionButton {
			get {
				return Color.SpringGreen;
			}
		}
	}
	public class VssThemeLawn : VssThemeGreenGeneric, IVssTheme {
		public override Color ActionButton {
			get {
				return Color.LawnGreen;
			}
		}
	}
	/// <summary>
	/// Changes Hub titles to white instead of green
	/// </summary>
	public class VssLogoColorsLight : VssThemeGreenGeneric, IVssTheme {
		public override Color ActionButton {
			get {
				return ThemeManager.logoLightGreen;
			}
		}

		public override Color CustomTitle_FontColor {
			get {
				return Color.White;
			}
		}
	}

	/// <summary>
	/// Changes Hub titles to white instead of green
	/// </summary>
	public class VssLogoColorsDark : VssThemeGreenGeneric, IVssTheme {
		public override Color ActionButton {
			get {
				return ThemeManager.logoDarkGreen;
			}
		}

		public override Color CustomTitle_FontColor {
			get {
				return Color.White;
			}
		}
	}

	/// <summary>
	/// Unlike the two logo themes above, this one keeps the inherited title font colour.
	/// </summary>
	public class VssLogoLightPastel : VssThemeGreenGeneric, IVssTheme {
		public override Color ActionButton {
			get {
				return ThemeManager.logoLighPastel;
			}
		}
	}
}
