/*
 * Decides which help URL the form shows. A topic id such as Page_Section maps to a page, which is
 * combined with the language and theme under a fixed online base address. It remembers the current
 * page and language plus the last two ids, so a repeat request for the same page and language only
 * scrolls instead of reloading. Language, theme and the closing-notice flag live in the
 * HelpFormIPCController singleton, so that singleton must exist before any method here reads
 * Instance. Closing, resizing and activation are reported through the same singleton.
 */
using System;
using BrameVelHelp;
using BrameVelHelp.Resources;

/// <summary>
/// HelpFormController
/// This controller can be used by desktop applications,
/// web browser and apps (see IHelpFormView 2020/04/14)
/// </summary>
namespace BrameVel.BrameVelHelp.Winforms.Forms
{
    public class HelpFormController
    {
        IHelpFormView view;

        //ids
        string lastId;
        /// <summary>
        /// LastId is the id requested before CurrentId; both are handed to the page script for
        /// scrolling.
        /// </summary>
        public string LastId { get { return lastId; } }

        string currentId;
        public string CurrentId { get { return currentId; } }

        /// <summary>
        /// Describe what is loaded now; both are null until the first navigation.
        /// </summary>
        string currentPage;
        string currentLanguage;

        public HelpFormController(IHelpFormView view)
        {
            this.view = view;
        }

        public void Instance_VSSHelpEvent(string helpId)
        {
            // Null or empty id re-navigates the current page, which is how theme changes take
            // effect; otherwise the topic is loaded.
            string lang = GetLanguageName();

            if (string.IsNullOrEmpty(helpId))
            {
                LanguageChanged(lang);
            }
            else
            {
                LoadContent(helpId, lang, null);
            }
        }

        public void Theme(string theme)
        {
            HelpFormIPCController.Instance.CurrentTheme = theme;
        }

        public void Language(string language)
        {
            HelpFormIPCController.Instance.CurrentLanguage = language;
        }

        string GetLanguageName()
        {
            string lang = HelpFormIPCController.Instance.CurrentLanguage;
            // Only en and it are served; any other value, including null, becomes en.
            if (lang != "en" &&
                lang != "it")
                lang = "en";

            return lang;
        }

        public void LanguageChanged(string language)
        {
            currentLanguage = language;
            // Navigates even when the language is unchanged; if no page is loaded yet,
            // string.Format turns the null page into an empty segment.
            Uri uri = GetUri(currentPage, language);
            view.NavigateTo(uri);
        }

        public void HelpClosingShown(bool helpClosingShown)
        {
            HelpFormIPCController.Instance.HelpClosingShown = helpClosingShown;
        }

        public void LoadContent(string id, string language, string hwSignature)
        {
            string page = GetPage(id);
            // An id that yields no page leaves all state untouched.
            if (string.IsNullOrEmpty(page))
                return;

            // Ids shift even when only scrolling, so LastId always holds the previous request.
            lastId = currentId;
            currentId = id;
            // Example: Tools loaded in en, then Tools_Crawl in en gives the same page and only
            // scrolls; Audit_X or a switch to it navigates.
            if (page == currentPage &&
                language == currentLanguage)
            {
                view.ScrollToContent();
                return;
            }

            currentPage = page;
            currentLanguage = language;
            Uri uri = GetUri(page, language);
            view.NavigateTo(uri);
        }

        public void ReloadContent()
        {
            string lang = GetLanguageName();
            // When shown before any load, currentPage is rebuilt from CurrentId; if that is empty
            // too, nothing is loaded.
            if (string.IsNullOrEmpty(currentPage))
            {
                // DoShow may not receive id and lang params
                // retrieve currentPage form last id and lang.
                currentPage = GetPage(CurrentId);
            }

            // Navigates only when a page is known and the language in shared state differs from
            // the loaded one.
            if (!string.IsNullOrEmpty(currentPage) &&
                currentLanguage != lang)
            {
                //HelpFormIPC may have changed the language
                LanguageChanged(lang);
            }
        }

        private Uri GetUri(string page, string language)
        {
            string baseUrl = GetBaseUrl(false);
            string cult = string.Empty;
            if (language == "it")
                cult = "it/";
            string theme = HelpFormIPCController.Instance.CurrentTheme;
            if (string.IsNullOrEmpty(theme))
                theme = "Modern";
            // Example: page Tools, language it and no theme give
            // base/it/Help/Tools?theme=Modern&v= plus today as yyyyMMdd, so a page URL changes
            // once per day.
            string version = DateTime.Today.ToString("yyyyMMdd");
            return new Uri(string.Format("{0}/{1}Help/{2}?theme={3}&v={4}", baseUrl, cult, page, theme, version));
        }

        /// <summary>
        /// Same address as GetUri but without theme and version, for opening in an external
        /// browser.
        /// </summary>
        private Uri GetUriOnLine(string page, string language)
        {
            string baseUrl = GetBaseUrl(false);
            string cult = string.Empty;
            if (language == "it")
                cult = "it/";

            return new Uri(string.Format("{0}/{1}Help/{2}", baseUrl, cult, page));
        }

        private string GetBaseUrl(bool local)
        {
            if (local)
            {
                return HelpFormIPCController.Instance.GetUserAppDataApplicationPath();
            }
            else
            {
                return "https://docs.example";
            }
        }

        private string GetPage(string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;

            // The page is the id up to the first underscore: Tools_Crawl gives Tools, Tools stays
            // Tools, and _x gives an empty string that LoadContent ignores.
            int i = id.IndexOf('_');
            if (i != -1)
                return id.Substring(0, i);
            else if (id.Length > 0)
                return id;
            else
                return null;
        }

        public void HelpForm_Closing(int width, string screenName)
        {
            //SEND IPC Message closing Help Form
            if (!HelpFormIPCController.Instance.HelpClosingShown)
            {
                // The notice appears only while the shared flag is false; the answer is sent as the
                // show-at-startup setting, and the flag is then set and sent whatever the answer, so
                // it is not asked again.
                bool yes = view.ShowMessageBoxYesNo(Strings.CloseHelpForm, Strings.HelpFormClosing);
                HelpFormIPCController.Instance.SendShowHelpAtStartup(yes);
                HelpFormIPCController.Instance.HelpClosingShown = true;
                HelpFormIPCController.Instance.SendHelpClosingShown();
            }

            // The closing message is always sent, and then the watcher stops handling new files.
            HelpFormIPCController.Instance.SendHelpFormClosed(width, screenName);
            HelpFormIPCController.Instance.StopIPC();
        }

        public void HelpForm_SizeChanged(int width)
        {
            HelpFormIPCController.Instance.SendHelpFormSizeChanged(width);
        }

        public void HelpForm_Activated()
        {
            HelpFormIPCController.Instance.SendHelpFormActivated();
        }

        public void BrowseExternal(Uri currUri, Uri nextUri, IntPtr handle)
        {
            // Same scheme and host as the current help page opens with campaign parameters;
            // another host, or no current page, opens the URL unchanged.
            if (currUri != null &&
                currUri.GetLeftPart(UriPartial.Authority) == nextUri.GetLeftPart(UriPartial.Authority))
            {
                //tag tracking campaign online links
                BrowserLauncher.LaunchTaggedUrl(nextUri.ToString(), CampaignTag.IntegratedHelp, handle);
            }
            else
            {
                BrowserLauncher.Start(nextUri.ToString(), handle);
            }
        }

        public string GetCurrentLanguage()
        {
            return currentLanguage;
        }

        public void LnkReadOnline_Click(IntPtr handle)
        {
            // Uses the page and language shown now; before any load both are null and the URL ends
            // at Help/.
            Uri uri = GetUriOnLine(currentPage, currentLanguage);
            BrowserLauncher.Start(uri.ToString(), handle);
       }
    }
}
