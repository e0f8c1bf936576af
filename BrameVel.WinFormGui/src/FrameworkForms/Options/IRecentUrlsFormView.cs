/*
 * Sets the recent-URL list length range and value, and reads the selected list index to enable or
 * disable the delete button.
 */
namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public interface IRecentUrlsFormView
    {
        decimal NudListLengthMinimum{ get; set;  }
        decimal NudListLengthMaximum { set; }
        decimal NudListLengthValue { get; set; }

        int ListBoxRecentUrlsSelectedIndex { get; }
        bool ButtonDeleteUrlEnabled { set; }
    }
}
