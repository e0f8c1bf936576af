/*
 * One readability formula. Compute scores a text summary; Decorate scores it too, stores the score
 * in the ReadabilityItem property that belongs to the formula, and returns it.
 */
namespace BrameVel.BL.Readability.ScoreSystems
{
    public interface IScoreSystem
    {
        double Compute(TextSummary textSummary);
        double Decorate(ReadabilityItem item, TextSummary summary);
    }
}
