/*
 * Builds crawl-session parameters for several start addresses from a multi-crawl view. The
 * constructor fills the view's address combos with the saved recent URLs merged with the
 * administered sites' base URLs, sorted, and sets the thread limits from the edition mediator.
 * When the user confirms, Crawl reads the shared depth, URL-count and thread values and makes one
 * entry per address the view can turn into a URI. It then either rejects the batch with a message
 * or publishes Result and saves the used URLs to app state.
 */
namespace BrameVel.WinFormGui.Forms
{
	using System.Collections.Generic;

	using BrameVel.Spider;
	using BrameVel.WinFormGui.EditionMediators;
	using BrameVel.WinFormGui.Helpers;
	using BrameVel.WinFormGui.ObjectModel;
	using BrameVel.WinFormGui.Persistence;

	/// <summary>
	/// Controls <see cref="ICrawlMultiFormView"/>
	/// </summary>
	public class CrawlMultiFormController
	{
		private readonly ICrawlMultiFormView view;

		public CrawlMultiFormController(ICrawlMultiFormView view)
		{
			this.view = view;

			List<string> startUrls = new List<string>();

			// Get the recent urls
			var recentUrls = TheApp.Instance.AppState.UsedStartUrls;
			if (recentUrls != null)
			{
				startUrls.AddRange(recentUrls);
			}

			var admSites = TheApp.Instance.AdministeredSites;
			if (admSites != null)
			{
				for (var i = 0; i < admSites.Count; i++)
				{
					var admSite = admSites.ElementAt(i);
					// The check skips administered base URLs that are already among the recent
					// URLs, using exact string equality.
					if (!startUrls.Contains(admSite.BaseUrl))
					{
						startUrls.Add(admSite.BaseUrl);
					}
				}
			}

			startUrls.Sort();
			var startUrlsArray = startUrls.ToArray();

			this.view.FillCombos(startUrlsArray);
			this.view.OptionsVisible = false;
			this.SetLinkOptionsText();

			var customizations = IocContainer.GetEditionMediator();
			// The upper bound comes from the administered-site limit and the start value from the
			// other limit; GetInstanceMaxThread still caps each entry by its own site type.
			this.view.MaxThreadsMaximum = customizations.MaxThreadsAdmSites;
			this.view.MaxThreadsValue = customizations.MaxThreadsNonAdmSites;
		}

		/// <summary>
		/// Gets or sets the result after having mined the view
		/// </summary>
		public List<CrawlingSessionParameters> Result { get; private set; }

		/// <summary>
		/// This is the CrawForm OK event handler
		/// </summary>
		/// <returns>True if action finished OK; otherwise false</returns>
		public bool Crawl()
		{
			List<CrawlingSessionParameters> result = new List<CrawlingSessionParameters>();
			var maxCrawlDepth = (int)this.view.MaxCrawlDepthValue;
			var maxUrlNumber = (int)this.view.MaxUrlNumberValue;
			var maxThreads = (int)this.view.MaxThreadsValue;
			var hasErrors = false;
			var proxy = TheApp.Instance.AppState.ProxySettings.GetProxy();
			var customizations = IocContainer.GetEditionMediator();

			for (var uriIndex = 0; uriIndex < this.view.GetAddressesCount(); uriIndex++)
			{
				var baseUri = this.view.GetBaseUri(uriIndex);

				// If error creating Url show message and stop
				if (baseUri == null)
				{
					// An address with no URI is left out either way, but only one the view reports
					// as having URL errors makes the whole batch fail. The loop keeps going so
					// every address is checked.
					hasErrors |= this.view.GetHasUrlErrors(uriIndex);
					continue;
				}

				var isAdmSite = AdmSiteHelper.IsAdmSite(baseUri);

				// Create CrawlFormResult and fill params
				var sessionName = this.view.GetSessionName(uriIndex);
				var crawlResultEntry = CrawlingSessionParameters.CreateGeneric(baseUri);
				crawlResultEntry.SessionName = sessionName;
				crawlResultEntry.MaximumCrawlDepth = maxCrawlDepth;
				crawlResultEntry.MaximumNumberOfUrls = maxUrlNumber;
				// This gives the same value as isAdmSite, so the crawl delay is overridden exactly
				// for administered sites.
				crawlResultEntry.OverrideCrawlDelay = AdmSiteHelper.IsAdmSite(baseUri);
				crawlResultEntry.MaxThreads = this.GetInstanceMaxThread(isAdmSite, maxThreads, customizations);
				crawlResultEntry.Proxy = proxy;
				result.Add(crawlResultEntry);
			}

			// Some url errors?
			if (hasErrors)
			{
				// Any URL error throws away all entries built so far, and Result keeps its
				// previous value.
				this.view.ShowMessageBox(Resources.Strings.MessageMultiCrawlSomeURLsWrong, Resources.Strings.MessageTitleError);
				return false;
			}

			// Added any Url?
			if (result.Count == 0)
			{
				this.view.ShowMessageBox(Resources.Strings.MessageMultiCrawlNoURLsToCrawl, Resources.Strings.MessageTitleError);
				return false;
			}

			// Set the result
			this.Result = result;

			// Store the used urls.
			AppState appState = TheApp.Instance.AppState;
			var appStateCrawlls = appState.UsedStartUrls;
			var maxRecent = appState.MaxRecentUrls;
			List<string> crawllsToUse = new List<string>();

			// Add the new ones
			foreach (var crawlingSession in result)
			{
				// The new URLs come first, in address order. They are added even past
				// MaxRecentUrls, and repeats among them are not removed.
				string newCrawlEntryStr = crawlingSession.BaseUri.ToString();
				crawllsToUse.Add(newCrawlEntryStr);
			}

			// Add the old ones
			if (appStateCrawlls != null)
			{
				foreach (var oldCrawl in appStateCrawlls)
				{
					if (!crawllsToUse.Contains(oldCrawl))
					{
						// Only old URLs are held back by the cap. For example, with a cap of 10, 3
						// new URLs and 12 old ones, at most 7 old ones that are not already listed
						// get kept.
						if (crawllsToUse.Count >= maxRecent)
						{
							break;
						}
						crawllsToUse.Add(oldCrawl);
					}
				}
			}

			TheApp.Instance.AppState.UsedStartUrls = crawllsToUse.ToArray();
			TheApp.Instance.AppState.Save();

			return true;
		}

		private int GetInstanceMaxThread(bool isAdmSite, int maxThreads, IEditionMediator editionMediator)
		{
			// The effective value is the smaller of the two. For example, with limits of 20 for
			// administered sites and 5 for others, a request for 10 gives 10 for an administered
			// site and 5 for any other.
			int limitMaxThreads = isAdmSite ? editionMediator.MaxThreadsAdmSites : editionMediator.MaxThreadsNonAdmSites;

			// They cannot exceed the maximum allowed for the edition
			int realMaxThreads = maxThreads;
			if (realMaxThreads > limitMaxThreads)
			{
				realMaxThreads = limitMaxThreads;
			}

			return realMaxThreads;
		}

		public void CrawlOptions_LinkClicked()
		{
			// The text is refreshed after the toggle so the link shows the action that is now
			// available.
			this.view.OptionsVisible = !this.view.OptionsVisible;
			this.SetLinkOptionsText();
		}

		public void SetLinkOptionsText()
		{
			this.view.CrawlOptionsText = this.view.OptionsVisible
				? Resources.Strings.CrawlFormHideCrawlOptions
				: Resources.Strings.CrawlFormShowCrawlOptions;
		}
	}
}
