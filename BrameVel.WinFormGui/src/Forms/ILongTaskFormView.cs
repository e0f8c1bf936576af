/*
 * Lets a LongTaskFormController drive a progress window: the window exposes its controller, takes
 * progress as a percent, and has separate calls to complete and to terminate.
 */
namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// All are UI interactions as opposed to real stuff(done in the controller)
    /// </summary>
    public interface ILongTaskFormView
    {
        LongTaskFormController ItsController { get; }

        void UpdateProgress(int percent);
        void Complete();

        void Terminate();
    }
}
