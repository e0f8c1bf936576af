/*
 * Defines the view for a multi-site crawl form. Addresses are read by position, each with a base
 * Uri, an error flag and a session name. Thread, depth and URL limits are decimal values, and the
 * thread maximum can only be written.
 */
using System;

namespace BrameVel.WinFormGui.Forms
{
    public interface ICrawlMultiFormView
    {
        void FillCombos(string[] arrStr);
        int GetAddressesCount();
        Uri GetBaseUri(int pos);
        bool GetHasUrlErrors(int pos);
        string GetSessionName(int pos);

        bool OptionsVisible { get; set; }
        decimal MaxThreadsMaximum { set; }
        decimal MaxThreadsValue { get; set; }
        decimal MaxCrawlDepthValue { get; }
        decimal MaxUrlNumberValue { get; }

        void ShowMessageBox(string message, string title);

        string CrawlOptionsText { set; }
    }
}
