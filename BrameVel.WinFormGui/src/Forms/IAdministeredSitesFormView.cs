/*
 * Defines the view for a form that chooses among Gwt, Bwt and custom-auth site sources, takes a
 * Bing API key and shows messages. EnableCheck can only be written, and SafeMerge receives an
 * action for the view to run.
 */
using System;

namespace BrameVel.WinFormGui.Forms
{
    public interface IAdministeredSitesFormView
    {
        void ShowErrorMessage(string msg);
        void ShowInformationMessage(string msg);

        bool IsGwt { get; }
        bool IsBwt { get; }
        bool IsCustomAuth { get; }
        string BingApiKey { get; set; }
        string CustomAuthUri { get; }
        bool EnableCheck { set; }
        void SafeMerge(Action action);
        bool IsFormDisposed { get; }
        void SetHelpPrefix(string helpPrefix);
    }
}
