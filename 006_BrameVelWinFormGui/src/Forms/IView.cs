namespace BrameVel.WinFormGui.Forms {
    /// <summary>
    /// An interface defining constraints for view classes to follow for an instance to be attachable to a <see cref="IController"/>.
    /// </summary>
    public interface IView {
        /// <summary>
        /// Set by the controller's constructor, so it points back to that controller.
        /// </summary>
        IController Controller { get; set; }
    }
}
