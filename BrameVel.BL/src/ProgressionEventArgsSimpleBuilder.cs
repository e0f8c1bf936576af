/*
 * Creates progress event arguments directly from the given percentage, total and current count.
 */
namespace BrameVel.BL
{
    public class ProgressionEventArgsSimpleBuilder : IProgressionEventArgsBuilder
    {
        public ProgressionEventArgs Build(double percentage, int total, int current)
        {
            return new ProgressionEventArgs(percentage, total, current);
        }
    }
}
