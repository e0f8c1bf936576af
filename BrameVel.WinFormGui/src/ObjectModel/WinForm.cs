/*
 * Supplies colour sets for the interface through one interface with two families of
 * implementations. The classic family fixes most colours in non-virtual getters, so a subclass can
 * only recolour the two action buttons. The green family makes every getter virtual and derives
 * the launch-pad background from the action-button colour and the custom-title background from the
 * launch-pad background, so a subclass that overrides only ActionButton recolours all three.
 * Getters return their value on each call, and no theme keeps per-instance state; the only fields
 * are static colours.
 */
namespace BrameVel.WinFormGui.ObjectModel
{
    using System.Drawing;
    using System.Windows.Forms;

    public interface IVssTheme
    {
        System.Drawing.Color ActionButton { get; }
        System.Drawing.Color ActionButton2 { get; }
        System.Drawing.Color LaunchPad_BackColor { get; }
        System.Drawing.Color LaunchPad_PaneBackColor { get; }
        System.Drawing.Color LaunchPad_PaneTitleStartColor { get; }
        System.Drawing.Color LaunchPad_PaneTitleEndColor { get; }
        System.Drawing.Color LaunchPad_TitleFontColour { get; }
        System.Drawing.Color LaunchPad_LinkDefault { get; }
        System.Drawing.Color LaunchPad_LinkActive { get; }
        System.Drawing.Color TabPage_BackColor { get; }
        System.Drawing.Color CustomTitle_BackColor { get; }
        System.Drawing.Color CustomTitle_FontColor { get; }

    }


    /// <summary>
    /// Fixed blue palette in which only the two action-button colours are virtual; both return the
    /// default Color value unless a subclass overrides them.
    /// </summary>
    public class VssThemeClassic:IVssTheme
    {
        public virtual System.Drawing.Color ActionButton { get { return new Color(); } }
        public virtual System.Drawing.Color ActionButton2 { get { return new Color(); } }
        /// <summary>
        /// Not virtual, so no subclass can change this or the other classic colours below.
        /// </summary>
        public System.Drawing.Color LaunchPad_BackColor { get { return Color.CornflowerBlue; } }
        public System.Drawing.Color LaunchPad_PaneBackColor { get { return Color.AliceBlue; } }
        public System.Drawing.Color LaunchPad_PaneTitleStartColor { get { return Color.White; } }
        public System.Drawing.Color LaunchPad_PaneTitleEndColor { get { return Color.FromArgb(199, 212, 247); } }
        public System.Drawing.Color LaunchPad_TitleFontColour { get { return Color.Navy; } }
        public System.Drawing.Color LaunchPad_LinkDefault { get { return Color.Blue; } }
        public System.Drawing.Color LaunchPad_LinkActive { get { return Color.Red; } }
        public System.Drawing.Color TabPage_BackColor { get { return System.Drawing.SystemColors.Control; } }
        public System.Drawing.Color CustomTitle_BackColor { get { return System.Drawing.Color.CornflowerBlue; } }
        public System.Drawing.Color CustomTitle_FontColor { get { return System.Drawing.Color.White; } }
    }

    /// <summary>
    /// Changes only ActionButton, so ActionButton2 keeps the base default value and the two buttons
    /// differ in this theme.
    /// </summary>
    public class VssThemeClassicAcidActions : VssThemeClassic, IVssTheme
    {
        public override System.Drawing.Color ActionButton { get { return Color.Lime; } }
    }
    
    /// <summary>
    /// Abstract base for the green variants, giving white panes, dark green titles and links and a
    /// red active link unless overridden.
    /// </summary>
    public abstract class VssThemeGreenGeneric : IVssTheme
    {
        public virtual System.Drawing.Color ActionButton { get { return new Color(); } }
        public virtual System.Drawing.Color ActionButton2 { get { return new Color(); } }
        /// <summary>
        /// Follows ActionButton, so a subclass that overrides this getter cuts the link between the
        /// background and the button colour.
        /// </summary>
        public virtual System.Drawing.Color LaunchPad_BackColor { get { return ActionButton; } }
        public virtual System.Drawing.Color LaunchPad_PaneBackColor { get { return Color.White; } }
        public virtual System.Drawing.Color LaunchPad_PaneTitleStartColor { get { return Color.White; } }
        public virtual System.Drawing.Color LaunchPad_PaneTitleEndColor { get { return Color.White; } }
        public virtual System.Drawing.Color LaunchPad_TitleFontColour { get { return Color.DarkGreen; } }
        public virtual System.Drawing.Color LaunchPad_LinkDefault { get { return Color.DarkGreen; } }
        public virtual System.Drawing.Color LaunchPad_LinkActive { get { return Color.Red; } }
        public virtual  System.Drawing.Color TabPage_BackColor { get { return System.Drawing.SystemColors.Control; } }
        /// <summary>
        /// Chains through LaunchPad_BackColor, so in VssThemeSpring the title background is
        /// SpringGreen by way of ActionButton, and any override of LaunchPad_BackColor moves it
        /// too.
        /// </summary>
        public virtual System.Drawing.Color CustomTitle_BackColor { get { return LaunchPad_BackColor; } }
        public virtual System.Drawing.Color CustomTitle_FontColor { get { return Color.Black; } }


    }


    /// <summary>
    /// Sets the background and title colours explicitly to the same PaleGreen as the buttons, so
    /// changing ActionButton here no longer moves them with it.
    /// </summary>
    public class VssThemePale1 : VssThemeGreenGeneric, IVssTheme
    {
        public override System.Drawing.Color ActionButton { get { return  Color.PaleGreen; } }
        public override System.Drawing.Color ActionButton2 { get { return Color.PaleGreen; } }
        public override System.Drawing.Color LaunchPad_BackColor { get { return Color.PaleGreen; } }
        public override System.Drawing.Color CustomTitle_BackColor { get { return System.Drawing.Color.PaleGreen; } }
        public override System.Drawing.Color CustomTitle_FontColor { get { return System.Drawing.Color.Black; } }
    }

    public class VssThemePale2 : VssThemeGreenGeneric, IVssTheme
    {

        /// <summary>
        /// Static, so it is built once and shared by every instance; it gives orange buttons on
        /// green backgrounds.
        /// </summary>
        static Color paleOrange = Color.FromArgb(255, 212, 89);
        public override System.Drawing.Color ActionButton { get { return paleOrange; } }
        public override System.Drawing.Color ActionButton2 { get { return paleOrange; } }
        public override System.Drawing.Color LaunchPad_BackColor { get { return System.Drawing.Color.PaleGreen; } }
        /// <summary>
        /// The other green themes keep the system control colour for tab pages; this one makes them
        /// PaleGreen too.
        /// </summary>
        public override System.Drawing.Color TabPage_BackColor { get { return System.Drawing.Color.PaleGreen; } }
        public override System.Drawing.Color CustomTitle_BackColor { get { return System.Drawing.Color.PaleGreen; } }
        public override System.Drawing.Color CustomTitle_FontColor { get { return System.Drawing.Color.Black; } }
    }

    public class VssThemePastelGreen : VssThemeGreenGeneric, IVssTheme
    {
        /// <summary>
        /// One shared static colour feeds buttons, background and title, so these overrides stay
        /// identical.
        /// </summary>
        static Color pastelGreen = Color.FromArgb(192, 255, 192);
        public override System.Drawing.Color ActionButton { get { return pastelGreen; } }
        public override System.Drawing.Color ActionButton2 { get { return pastelGreen; } }
        public override System.Drawing.Color LaunchPad_BackColor { get { return pastelGreen; } }
        public override System.Drawing.Color CustomTitle_BackColor { get { return pastelGreen; } }
        public override System.Drawing.Color CustomTitle_FontColor { get { return System.Drawing.Color.Black; } }
    }

    /// <summary>
    /// Overrides only ActionButton, so the launch-pad and title backgrounds also become Lime, while
    /// ActionButton2 keeps the default value.
    /// </summary>
    public class VssThemeLime : VssThemeGreenGeneric, IVssTheme
    {
        public override System.Drawing.Color ActionButton { get { return Color.Lime; } }
    }

    public class VssThemeSpring : VssThemeGreenGeneric, IVssTheme
    {
        public override System.Drawing.Color ActionButton { get { return Color.SpringGreen; } }
    }
    public class VssThemeLawn : VssThemeGreenGeneric, IVssTheme
    {
        public override System.Drawing.Color ActionButton { get { return Color.LawnGreen; } }
    }

    /// <summary>
    /// The button colour, and through the chain both backgrounds, comes from ThemeManager; the
    /// title text switches to white against it.
    /// </summary>
    public class VssLogoColorsLight : VssThemeGreenGeneric, IVssTheme
    {
        public override System.Drawing.Color ActionButton { get { return ThemeManager.logoLightGreen ; } }
        public override System.Drawing.Color CustomTitle_FontColor { get { return System.Drawing.Color.White; } }
    }

    public class VssLogoColorsDark : VssThemeGreenGeneric, IVssTheme
    {
        public override System.Drawing.Color ActionButton { get { return ThemeManager.logoDarkGreen; } }

        public override System.Drawing.Color CustomTitle_FontColor { get { return System.Drawing.Color.White; } }
    }
    /// <summary>
    /// As in the Lime theme, only the button colour is set, here from ThemeManager.logoLighPastel,
    /// and the title text stays black.
    /// </summary>
    public class VssLogoLightPastel : VssThemeGreenGeneric, IVssTheme
    {
        public override System.Drawing.Color ActionButton { get { return ThemeManager.logoLighPastel; } }
    }
}
