/*
 * Contract that creates a summary item from a tab page adapter, two counts and an alert level.
 */
namespace BrameVel.BL
{
    public interface ISuggestionSummaryItemBuilder
    {
        ISuggestionSummaryItem Create(ITabPageAdapter tabPageWrapper, int count, int totValidPages,
            EnumAlertLevel alertLevel);
    }
}
