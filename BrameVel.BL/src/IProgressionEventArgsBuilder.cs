/*
 * Contract that builds progress event arguments from a percentage plus total and current counts.
 */
namespace BrameVel.BL
{
    public interface IProgressionEventArgsBuilder
    {
        ProgressionEventArgs Build(double percentage, int total, int current);
    }
}
