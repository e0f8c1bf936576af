/*
 * Prepares the multi-site crawl dialog and turns its rows into crawl jobs. On construction it
 * merges the recently used start addresses with the administered sites' base URLs, removes exact
 * duplicates, sorts them, and offers them in every address combo; it also hides the options panel
 * and sets the thread-picker bounds from the edition mediator. Crawl reads the shared depth,
 * page-limit and thread settings, builds one CrawlingSessionParameters per parseable row, refuses
 * on any bad row or when no rows are filled, and then stores the list in Result. It then puts this
 * run's addresses at the front of the persisted recent-address list and saves the state.
 */
using System;
using System.Collections.Generic;
using System.Net;
using BrameVel.Spider;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{

    public class CrawlMultiFormController
    {
        ICrawlMultiFormView view;

        public CrawlMultiFormController(ICrawlMultiFormView view)
        {
            this.view = view;

            TheApp.Instance.RaiseVSSHelpEvent(CommandType.MultiCrawl.ToString());


            //Hay qe juntar en una colección las url ya usadas y las administradas
            List<String> lstUrls = new List<string>();

            String[] usedStartUrls = TheApp.Instance.AppState.UsedStartUrls;
            if(usedStartUrls!=null)
                lstUrls.AddRange(usedStartUrls);

            var admSites = TheApp.Instance.AdministeredSites;
            if (admSites != null)
            {
                for (Int32 i = 0; i < admSites.Count; i++)
                {
                    var site = admSites.ElementAt(i);
                    // Duplicates are found by exact, case-sensitive string match, so a site
                    // differing only in case or trailing slash appears twice.
                    if (!lstUrls.Contains(site.BaseUrl))
                        lstUrls.Add(site.BaseUrl);
                }
            }

            //Ordenamos alfabéticamente
            lstUrls.Sort();

            String[] arrStr = lstUrls.ToArray();

            view.FillCombos(arrStr);
            view.OptionsVisible = false;
            SetLinkOptionsText();


            IEditionMediator mediator = IocContainer.GetEditionMediator();
            // The picker can go up to the administered-site limit, while it starts at the
            // non-administered limit; GetInstanceMaxThread later clamps each job to its own limit.
            view.MaxThreadsMaximum = mediator.MaxThreadsAdmSites;
            view.MaxThreadsValue = mediator.MaxThreadsNonAdmSites;

        }

        public List<CrawlingSessionParameters> Result { get; private set; }

        /// <summary>
        /// Returns false after showing an error, leaving Result unchanged, or true after setting
        /// Result and saving the recent addresses.
        /// </summary>
        public bool Crawl()
        {
            List<CrawlingSessionParameters> list = new List<CrawlingSessionParameters>();

            Int32 crawlDepth = (Int32) view.MaxCrawlDepthValue;
            Int32 numberUrls = (Int32) view.MaxUrlNumberValue;
            Int32 maxThreads = (Int32)view.MaxThreadsValue;

            Boolean hasUrlsErrors = false;
                
            // One proxy object is shared by every job in the list.
            IWebProxy proxy = TheApp.Instance.AppState.ProxySettings.GetProxy();

            var editionMediator = IocContainer.GetEditionMediator();

            for (int i = 0; i < view.GetAddressesCount(); i++)
            {
                // comprobamos la url
                Uri uri = view.GetBaseUri(i);
                // An empty row returns null with no error and is skipped; only a non-blank,
                // unparseable row counts as an error. That error blocks the whole crawl even when
                // other rows are valid.
                if (uri == null)
                    hasUrlsErrors |= view.GetHasUrlErrors(i);
                else
                {
                    var isAdmSite = false;
                     
                        isAdmSite = AdmSiteHelper.IsAdmSite(uri);

                    String sessionName = view.GetSessionName(i);
                    
                    // si todo ok, la metemos en la lista a crawlear
                    CrawlingSessionParameters param = CrawlingSessionParameters.CreateGeneric(uri);
                    param.SessionName = sessionName;

                    param.MaximumCrawlDepth = crawlDepth;
                    param.MaximumNumberOfUrls = numberUrls;
                    param.OverrideCrawlDelay = AdmSiteHelper.IsAdmSite(uri);
                    param.MaxThreads = GetInstanceMaxThread(isAdmSite, maxThreads, editionMediator);
                    param.Proxy = proxy;
                     
                    list.Add(param);
                }
            }

            // Bad rows are reported before the no-addresses case, so a form whose only filled row
            // is invalid gets the wrong-URL message.
            if (hasUrlsErrors)
            {
                view.ShowMessageBox(Strings.MessageMultiCrawlSomeURLsWrong, Strings.MessageTitleError); 
                return false;
            }

            if (list.Count == 0)
            {
                view.ShowMessageBox(Strings.MessageMultiCrawlNoURLsToCrawl, Strings.MessageTitleError);
                return false;
            }

            this.Result = list;

            //Hay que guardar la url en la memoria.

            AppState state = TheApp.Instance.AppState;

            String[] startUrls = state.UsedStartUrls;

            int maxRecentCrawls = state.MaxRecentUrls;

            List<String> lstRecent = new List<string>();

            foreach (CrawlingSessionParameters crawlSetttings in list)
            {
                String strUri = crawlSetttings.BaseUri.ToString();
                lstRecent.Add(strUri);
            }

            //Juntamos la lista generada en esta ocasión junto con la ya existente
            if (startUrls != null)
            {
                foreach (String url in startUrls)
                {

                    if (lstRecent.Contains(url)) continue;

                    if (lstRecent.Count >= maxRecentCrawls) break;

                    lstRecent.Add(url);
                }
            }

            TheApp.Instance.AppState.UsedStartUrls = lstRecent.ToArray();
            TheApp.Instance.AppState.Save();

            return true;
        }


        /// <summary>
        /// Returns the smaller of the user's thread count and the edition limit for this kind of
        /// site. For example, a user value of 5 with a limit of 2 gives 2, and a user value of 1
        /// stays 1.
        /// </summary>
        private int GetInstanceMaxThread(bool isAdmSite, int maxThreads, IEditionMediator editionMediator)
        {
            var editionThreadLimit = isAdmSite ? editionMediator.MaxThreadsAdmSites : editionMediator.MaxThreadsNonAdmSites;
            var result = maxThreads;
            if (result > editionThreadLimit)
                result = editionThreadLimit;

            return result;
        }  

        public void CrawlOptions_LinkClicked()
        {
            // Flips the panel's visibility, then refreshes the link text so it offers the opposite
            // action.
            view.OptionsVisible = !view.OptionsVisible;
            SetLinkOptionsText();
        }

        public void SetLinkOptionsText()
        {
            view.CrawlOptionsText = view.OptionsVisible ? Strings.CrawlFormHideCrawlOptions : Strings.CrawlFormShowCrawlOptions;
        }
    }
}
