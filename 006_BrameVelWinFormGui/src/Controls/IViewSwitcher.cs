namespace BrameVel.WinFormGui.Controls {
    /// <summary>
    /// This can be thought of as a View
    /// </summary>
    public interface IViewSwitcher {
        /// <summary>
        /// Two-way link: the controller is set on the view.
        /// </summary>
        ViewSwitcherController Controller { get; set; }
    }
}
