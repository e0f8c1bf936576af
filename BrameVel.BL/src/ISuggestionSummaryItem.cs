/*
 * Read-only summary entry that pairs a description and an alert level with a count, a total of
 * valid pages and a percentage.
 */
namespace BrameVel.BL
{
    public interface ISuggestionSummaryItem
    {
        string Description { get; }
        int Count { get; }
        int TotValidPages { get; }
        EnumAlertLevel AlertLevel { get; }
        decimal Percentage { get; }
    }
}
