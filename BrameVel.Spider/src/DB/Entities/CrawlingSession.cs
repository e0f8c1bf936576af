/*
 * One crawl run as a stored record: when it ran, why it ended, how many URLs it fetched, and the
 * settings it ran with, plus its pages. StillRunning and BeingSaved are not stored; they tell the
 * views that the crawl or its saving is still going on. Nor is CrawlDuration, worked out from the
 * dates. The values a running crawl updates raise PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BrameVel.Spider.DB.Entities
{
    public class CrawlingSession : INotifyPropertyChanged
    {
        private IList<CrawledPage> crawledPages = new List<CrawledPage>();
        private DateTime? endDate;
        private CompletionReason? completionReason;
        private int fetchedUrls;
        private string sessionName;
        private int? nrCrawledPages;
        private int? nrCrawledImages;
        private int? totalHttpRequests;
        private int? totalItems;
        private bool stillRunning;
        private bool beingSaved;

        public virtual event PropertyChangedEventHandler PropertyChanged;

        public virtual int Id { get; protected internal set; }

        public virtual DateTime StartDate { get; set; }

        public virtual DateTime? EndDate
        {
            get { return endDate; }
            set { endDate = value; OnPropertyChanged("EndDate"); }
        }

        public virtual CompletionReason? CompletionReason
        {
            get { return completionReason; }
            set { completionReason = value; OnPropertyChanged("CompletionReason"); }
        }

        public virtual int FetchedUrls
        {
            get { return fetchedUrls; }
            set { fetchedUrls = value; OnPropertyChanged("FetchedUrls"); }
        }

        public virtual string BaseUri { get; set; }

        public virtual string Domain { get; set; }

        public virtual string SessionName
        {
            get { return sessionName; }
            set { sessionName = value; OnPropertyChanged("SessionName"); }
        }

        public virtual bool OverrideCrawlDelay { get; set; }

        public virtual double ForcedCrawlDelay { get; set; }

        public virtual int MaximumCrawlDepth { get; set; }

        public virtual int MaximumNumberOfUrls { get; set; }

        /// <summary>
        /// In kilobytes.
        /// </summary>
        public virtual int MaximumDownloadSizePerUrl { get; set; }

        public virtual int MaximumNumberOfRedirectsToFollow { get; set; }

        public virtual bool UseCompression { get; set; }

        public virtual bool UseCookies { get; set; }

        public virtual bool CaseSensitive { get; set; }

        public virtual bool SkipSubDomains { get; set; }

        public virtual bool NavigateWithinStartFolder { get; set; }

        public virtual string UserAgent { get; set; }

        public virtual bool IgnoreDisallow { get; set; }

        /// <summary>
        /// The additional disallow paths, one a line.
        /// </summary>
        public virtual string SpiderTrapPath { get; set; }

        public virtual EnumCrawlType CrawlType { get; set; }

        public virtual string AcceptLanguage { get; set; }

        public virtual HttpAuthenticationUsage AuthenticationUsage { get; set; }

        public virtual bool UseBasicAuth { get; set; }

        public virtual bool UseDigestAuth { get; set; }

        public virtual bool UseNegotiate { get; set; }

        public virtual bool IgnoreMetaNoFollow { get; set; }

        public virtual bool IgnoreRelNoFollow { get; set; }

        public virtual bool CrossProtocol { get; set; }

        public virtual bool AddReferrer { get; set; }

        public virtual bool DownloadNonOKContent { get; set; }

        public virtual bool TreatRobotsTxt4xxAs404 { get; set; }

        public virtual bool TreatRobotsTxtRed2RootAs404 { get; set; }

        public virtual bool TreatRobotsTxtRedCrossAs404 { get; set; }

        public virtual string DomainLinkedTo { get; set; }

        public virtual int MaxThreads { get; set; }

        public virtual bool CrawlImages { get; set; }

        public virtual bool StoreImages { get; set; }

        public virtual bool CrawlExternalLinks { get; set; }

        public virtual int? NrCrawledPages
        {
            get { return nrCrawledPages; }
            set { nrCrawledPages = value; OnPropertyChanged("NrCrawledPages"); }
        }

        public virtual int? NrCrawledImages
        {
            get { return nrCrawledImages; }
            set { nrCrawledImages = value; OnPropertyChanged("NrCrawledImages"); }
        }

        public virtual int? TotalHttpRequests
        {
            get { return totalHttpRequests; }
            set { totalHttpRequests = value; OnPropertyChanged("TotalHttpRequests"); }
        }

        public virtual int? TotalItems
        {
            get { return totalItems; }
            set { totalItems = value; OnPropertyChanged("TotalItems"); }
        }

        public virtual IList<CrawledPage> CrawledPages
        {
            get { return crawledPages; }
            set { crawledPages = value; }
        }

        /// <summary>
        /// Not stored: true while the crawl runs.
        /// </summary>
        public virtual bool StillRunning
        {
            get { return stillRunning; }
            set { stillRunning = value; OnPropertyChanged("StillRunning"); }
        }

        /// <summary>
        /// Not stored: true from the end of the crawl until the session is saved.
        /// </summary>
        public virtual bool BeingSaved
        {
            get { return beingSaved; }
            set { beingSaved = value; OnPropertyChanged("BeingSaved"); }
        }

        /// <summary>
        /// Not stored: the time from the start to the end of the crawl; null while it has no end.
        /// </summary>
        public virtual TimeSpan? CrawlDuration
        {
            get { return EndDate - StartDate; }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
