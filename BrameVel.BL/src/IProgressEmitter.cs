/*
 * Contract for a source that raises percentage-changed progress events and can be told to abort.
 */
namespace BrameVel.BL
{
    using System;

    public interface IProgressEmitter
    {
        event EventHandler<ProgressionEventArgs> PercentageChanged;
        void Abort();
    }

}
