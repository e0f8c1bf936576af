/*
 * Main-form operations that callers can use: showing the trial-expired form with a message and
 * heading, and setting the title.
 */
namespace BrameVel.WinFormGui
{
  public interface IMainFormView
  {
    bool ShowProTrialExpiredForm(string message, string heading);
    void SetTitle(string title);
  }
}
