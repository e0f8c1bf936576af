namespace BrameVel.WinFormGui.Forms {
    /// <summary>
    /// An interface defining constraints for controllers classes to follow. Building a dependency between actual types of
    /// the views and controllers looks just as it doesn't really seem good practice so this would be a way to rule the CA level.
    /// Then a framework would need to be constructed for allowing controllers to communicate between each other.
    /// </summary>
    public interface IController {
        /// <summary>
        /// Controllers hand back their view as IView; the controllers here set view.Controller to
        /// themselves in their constructors.
        /// </summary>
        IView View { get; }
    }
}
