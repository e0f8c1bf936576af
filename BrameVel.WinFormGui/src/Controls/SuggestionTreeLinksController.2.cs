/*
 * Builds and shows a tree of grouped link suggestions and handles the actions on its selected
 * rows. SetDictionary stores the key-to-links dictionary and its precomputed link total. OnLoad,
 * PrepareIfNeeded or InvalidateOldModel then call PrepareDataMain, which runs the view's model
 * build on a background thread under buildLocker. When the build finishes, the worker shows the
 * pie chart if there are groups, fills the progress bar, arms a one-shot timer and raises
 * DataIsReady, which the constructor routes to the view. The modelBuilt and modelBuilding flags
 * keep a second build from starting while one is running or already finished.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Timers;
using Aga.Controls.Tree;
using HtmlAgilityPack;
using BrameVel.BL;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.Spider.Helpers;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using System.Drawing.Imaging;
using BrameVel.Spider.Links;

namespace BrameVel.WinFormGui.Controls
{
    /// <summary>
    /// Tree node used both for a group header and for a single link row. A link row keeps each link
    /// flag together with the icon chosen for it, so tree columns can show either one.
    /// </summary>
    public class SuggNodeLink : Node
    {
        public int TopItemChars { get; set; }
        public int TopItemWords { get; set; }
        public Uri SourceUrl { get; set; }
        public Uri DestinationUrl { get; set; }
        public string AnchorText { get; set; }
        public EnumLinkType? LinkType { get; set; }
        public bool NoFollow { get; set; }
        public bool Sponsored { get; set; }
        public bool Ugc { get; set; }
        public bool CanPassPR { get; set; }
        public bool? DestinationReceivesPR { get; set; }
        public bool? DestinationWastesPR { get; set; }
        public Image NoFollowImg { get; set; }
        public Image SponsoredImg { get; set; }
        public Image UgcImg { get; set; }
        public Image CanPassPRImg { get; set; }
        public Image DestinationReceivesPRImg { get; set; }
        public Image DestinationWastesPRImg { get; set; }

        public string Title { get; set; }

        public bool MyIsLeaf { get; set; }

        /// <summary>
        /// Leaf status comes from the settable MyIsLeaf. Link rows and the overflow row set it to
        /// true, and group headers leave it false so they can expand.
        /// </summary>
        public override bool IsLeaf => MyIsLeaf;

        /// <summary>
        /// Marks the placeholder row that counts links left out of a group; unlike link rows, it
        /// has no LinkDescriptor in Tag.
        /// </summary>
        public bool IsDummy { get; set; }
    }

    public class SuggestionTreeLinksController : IController, IPageSelector
    {
        private readonly ISuggestionTreeLinksView view;
        /// <summary>
        /// Serializes the model build in PrepareDataMainAsynch with the model replacement in
        /// InvalidateOldModel, so a new model is never created while a build is filling the old
        /// one.
        /// </summary>
        private object buildLocker = new object();

        public Dictionary<string, List<LinkDescriptor>> Dic { get; private set; }
        public int PreComputedTotal = 0;
        private bool modelBuilt = false;
        private bool modelBuilding = false;

        public Func<string> EmptyTextFunc = null;
        public Func<string> DupValueNameFunc { get; set; }
        public double ChartRatioWH { get; set; }
        public Func<string, string> LabelFunc = null;

        private System.Timers.Timer timer = null;
        private readonly object timerLocker = new object();
        /// <summary>
        /// Set by Dispose so that a build finishing later does not create a new timer after
        /// disposal.
        /// </summary>
        private bool timerDisposed = false;
        private Func<bool> isSelectedFunc = null;

        public SuggestionTreeLinksController(ISuggestionTreeLinksView view)
        {
            this.view = view;

            // DataIsReady is raised on the worker thread, so the view's handler runs on that
            // thread too.
            this.DataIsReady += new System.EventHandler(this.SuggestionTree_DataIsReady);
        }

        public void Dispose()
        {
            lock (timerLocker)
            {
                // The flag is set under timerLocker, so PrepareDataMainAsynch sees it before
                // deciding whether to create a timer.
                timerDisposed = true;
                if (timer != null)
                {
                    timer.Enabled = false;
                    timer.Stop();
                    timer.Close();
                    timer.Dispose();
                    timer = null;
                }
            }
        }

        /// <summary>
        /// Requires a non-null dic. The links text box shows preComputedTotal as given and does not
        /// count the lists.
        /// </summary>
        public void SetDictionary(Dictionary<string, List<LinkDescriptor>> dic, int preComputedTotal)
        {
            this.view.DoCreateHandle();
            this.view.SetTxtGroupsText(dic.Keys.Count.ToString(CultureInfo.CurrentCulture));
            this.view.SetTxtLinksFoundText(preComputedTotal.ToString(CultureInfo.CurrentCulture));
            Dic = dic;
            PreComputedTotal = preComputedTotal;
        }

        public void OnLoad()
        {
            // preparing chart if dictionary is provided
            if (!this.view.IsDesignMode)
            {
                // At design time neither the chart nor the build is touched.
                var showChart = (Dic != null) && Dic.Keys.Count > 0;
                this.view.PieChartVisibility(showChart);
            }

            // initializing the position of the progress bar
            this.view.SetLoadProgressPosition();

            // Start asynch tree calculation
            if (!this.view.IsDesignMode && !modelBuilt && !modelBuilding)
            {
                this.PrepareDataMain();
            }
        }

        public void PrepareIfNeeded()
        {
            // Starts a build only when no model exists and none is running; a finished model is
            // reused.
            if (!modelBuilt && !modelBuilding)
            {
                this.PrepareDataMain();
            }
        }

        public void StopPartialProgressIfAny()
        {
            view.StopPartialProgressIfAny();
        }

        public void InvalidateOldModel()
        {
            // The builder is stopped first so that a running build returns and releases
            // buildLocker; otherwise the lock below would wait for the whole build.
            view.StopBuilder();
            lock (buildLocker)
            {
                this.modelBuilding = true;
                view.CreateNewModel();
                this.modelBuilt = false;
                this.modelBuilding = false;
            }

            // SetIsSelectedFunc must have been called before this point. The model is rebuilt at
            // once only when the selection callback returns true, and otherwise waits for
            // PrepareIfNeeded or OnLoad.
            if (isSelectedFunc())
            {
                this.PrepareDataMain();
            }
        }

        public void SetIsSelectedFunc(Func<bool> isSelectedFunc)
        {
            this.isSelectedFunc = isSelectedFunc;
        }

        public bool IsSelected()
        {
            return isSelectedFunc();
        }

        public void PrepareDataMain()
        {
            this.view.SetWaitCursor();

            // A background thread does not keep the process alive on exit. The copied cultures
            // make the worker format numbers the same way the UI thread does.
            Thread thread = new Thread(PrepareDataMainAsynch);
            thread.CurrentCulture = CultureInfo.CurrentCulture;
            thread.CurrentUICulture = CultureInfo.CurrentUICulture;
            thread.IsBackground = true;
            thread.Start();
        }

        private void PrepareDataMainAsynch()
        {
            // Both flags change inside the lock, so a caller checking them sees the build either
            // as running or as finished.
            lock (buildLocker)
            {
                this.modelBuilt = false;
                this.modelBuilding = true;
                this.view.BuildModel();
                this.modelBuilt = true;
                this.modelBuilding = false;
            }

            var showChart = (Dic != null) && Dic.Keys.Count > 0;
            this.view.PieChartVisibility(showChart);

            this.view.SetProgressBarToMaxValue();

            lock (timerLocker)
            {
                if (!this.timerDisposed)
                {
                    // An existing timer is reused. Its handler is detached before being attached
                    // again so the callback is registered only once.
                    if (this.timer == null)
                    {
                        this.timer = new System.Timers.Timer();
                    }
                    else
                    {
                        this.timer.Stop();
                        this.timer.Enabled = false;
                        this.timer.Elapsed -= new ElapsedEventHandler(timer_ElapsedOneLastTime);
                    }

                    // With AutoReset false the timer fires a single time, about one second after
                    // the build ends.
                    this.timer.Interval = 1000d;
                    this.timer.AutoReset = false;
                    this.timer.Elapsed += new ElapsedEventHandler(timer_ElapsedOneLastTime);
                    this.timer.Enabled = true;
                }
            }

            OnDataIsReady(EventArgs.Empty);
        }

        /// <summary>
        /// Runs on a thread-pool thread after the build. The timer is stopped under the lock so
        /// that it cannot race with Dispose.
        /// </summary>
        private void timer_ElapsedOneLastTime(object sender, ElapsedEventArgs e)
        {
            this.view.ElapsedOneLastTime();

            lock (timerLocker)
            {
                if (this.timer != null)
                {
                    this.timer.Enabled = false;
                    this.timer.Stop();
                }
            }
        }

        protected event EventHandler DataIsReady;
        protected virtual void OnDataIsReady(EventArgs e)
        {
            EventHandler handler = DataIsReady;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void SuggestionTree_DataIsReady(object sender, EventArgs e)
        {
            this.view.SuggestionTree_DataIsReady();
        }

        /// <summary>
        /// Forwards page selections from the view to this controller's subscribers, keeping the
        /// original sender.
        /// </summary>
        public void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            if (this.PageNodeSelected != null)
            {
                this.PageNodeSelected(sender, e);
            }
        }

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        public void CopySourceURL()
        {
            // Does nothing when no page is selected.
            var page = view.GetSelectedPage(false);
            if (page == null)
            {
                return;
            }

            var uri = page.GetPageFullUri();
            view.CopyToClipboard(uri.ToString());
        }

        public void BrowseSourceURL(IntPtr handler)
        {
            var page = view.GetSelectedPage(false);
            if (page == null)
            {
                return;
            }

            var uri = page.GetPageFullUri();
            BrowserLauncher.Start(uri.ToString(), handler);
        }

        public void CopyDestinationURL()
        {
            // The destination is the selected link's own Url, not the page that contains it.
            var link = view.GetSelectedLink();
            if (link == null)
            {
                return;
            }

            view.CopyToClipboard(link.Url.ToString());
        }

        public void BrowseDestinationURL(IntPtr handler)
        {
            var link = view.GetSelectedLink();
            if (link == null)
            {
                return;
            }

            BrowserLauncher.Start(link.Url.ToString(), handler);
        }

        public delegate void OnShowInDelegate(ItemEventArgs<CodeCoord> e);

        /// <summary>
        /// Passes the selected link's code coordinates to the given callback, such as OnShowInCode
        /// or OnShowInDom.
        /// </summary>
        public void OnShowInSomewhere(OnShowInDelegate onShowInDelegate)
        {
            var link = view.GetSelectedLink();
            var coord = CodeCoord.GetCodeCoord(link);
            onShowInDelegate(new ItemEventArgs<CodeCoord>(coord));
        }

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;
        public virtual void OnShowInCode(ItemEventArgs<CodeCoord> e)
        {
            if (this.ShowInCode != null)
            {
                this.ShowInCode(this, e);
            }
        }

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;
        public virtual void OnShowInDom(ItemEventArgs<CodeCoord> e)
        {
            if (this.ShowInDom != null)
            {
                this.ShowInDom(this, e);
            }
        }

        public CrawledPage GetSelectedPage()
        {
            return view.GetSelectedPage(true);
        }

        public IView View
        {
            get
            {
                return view;
            }
        }
    }
}
