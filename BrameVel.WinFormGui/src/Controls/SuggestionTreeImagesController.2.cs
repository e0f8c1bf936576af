using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.DB.DAO;
using System.ServiceModel.Syndication;
using Aga.Controls.Tree;
using System.Drawing;
using BrameVel.Spider;
using BrameVel.Spider.TargetLanguages;
using Html;
using BrameVel.Spider.Events;

using System.Threading;
using System.Timers;
using BrameVel.WinFormGui.Events;
using System.Windows.Forms;
using BrameVel.WinFormGui.Forms;
using BrameVel.BL;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Imaging;
using BrameVel.Spider.Diagnostics;
using BrameVel.WinFormGui.GuiInterfaces;


namespace BrameVel.WinFormGui.Controls
{
    /// <summary>
    /// Descends from Aga.Controls.Tree.Node
    /// and contains properties referring to an Image Suggestion
    /// </summary>
    public class SuggNodeImage : Node
    {
        /// <summary>	
        /// Gets or sets <see cref="PageUrl"/>
        /// </summary>
        public Uri PageUrl { get; set; }

        /// <summary>	
        /// Gets or sets <see cref="ImageUrl"/>
        /// </summary>
        public Uri ImageUrl { get; set; }

        /// <summary>	
        /// Gets or sets <see cref="AltText"/>
        /// </summary>
        public string AltText { get; set; }

        /// <summary>	
        /// Gets or sets <see cref="Title"/>
        /// </summary>
        public string Title { get; set; }

        /// <summary>	
        /// Gets or sets <see cref="Width"/>
        /// </summary>
        public Nullable<int> Width { get; set; }

        /// <summary>	
        /// Gets or sets <see cref="Height"/>
        /// </summary>
        public Nullable<int> Height { get; set; }


        /// <summary>
        /// Flags the node as 'leaf'
        /// </summary>
        /// <remarks>
        /// Setting this flag will prevent the tree control to draw
        /// an expand/collapse symbol for this node.
        /// In C# code, use the IsLeaf property instead.
        /// </remarks>
        public bool MyIsLeaf { get; set; }
        /// <summary>
        /// The tree control asks IsLeaf to decide whether to draw the expand symbol; MyIsLeaf is
        /// the settable backing value.
        /// </summary>
        public override bool IsLeaf
        {
            get
            {
                return this.MyIsLeaf;
            }
        }

		// true for the subnode telling how many more images there are
		public bool IsDummy { get; set; }
	}

    /// <summary>
    /// Logic for the Image Suggestion tab
    /// </summary>
    public class SuggestionTreeImagesController : IController, IPageSelector
    {
        /// <summary>View managed by this controller</summary>
        private readonly ISuggestionTreeImagesView view;

        /// <summary>See <see cref="Dic"/></summary>
        private Dictionary<string, List<ImgDescriptor>> dic;
        /// <summary>Gets the Images groups</summary>
        /// <seealso cref="SetDictionary"/>
        public Dictionary<string, List<ImgDescriptor>> Dic
        {
            get { return this.dic; }
        }

        /// <summary>See <see cref="PreComputedTotal"/></summary>
        public int PreComputedTotal;

        private object buildLocker = new object();
        private bool modelBuilt;
        private bool modelBuilding;

        private System.Timers.Timer timer;
        private readonly object timerLocker = new object();
        private bool timerDisposed = false;

        /// <summary>
        /// Empty text func (no words, empty href...)
        /// </summary>
        public Func<string> EmptyTextFunc = null;

        /// <summary>
        /// Calls on node labels only. Set it if you need
        /// to transform text before display on nodes.
        /// <para>
        /// Eg: it can be defined as:<br/>
        /// <c>(label) => {
        ///    return XmlHelpers.XmlSafe(label); // xml</c>
        /// </para>
        /// </summary>
        public Func<string, string> LabelFunc = null;

        private SuggTreePagePickerImg treePagePicker;
        public SuggTreePagePickerImg TreePagePicker
        {
            get { return this.treePagePicker; }
        }

        /// <summary>
        /// Gives the text to see when a same URL is found more than once
        /// </summary>
        public Func<string> DupValueNameFunc
        {
            get;
            set;
        }

        /// <summary>	
        /// Constructor
        /// </summary>
        /// <param name="view">See <see cref="view"/></param>
        public SuggestionTreeImagesController(ISuggestionTreeImagesView view)
        {
            this.view = view;
            this.DataIsReady += SuggestionTree_DataIsReady;
        }

        /// <summary>
        /// The timer is disabled before being disposed so a pending Elapsed does not reach a closed
        /// view.
        /// </summary>
        public void Dispose()
        {
            lock (timerLocker)
            {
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
        /// Sets  <see cref="Dic"/>
        /// </summary>
        public void SetDictionary(Dictionary<string, List<ImgDescriptor>> dic, 
            int preComputedTotal)
        {
            // The handle must exist before the background build marshals updates to the form.
            this.view.DoCreateHandle(); // Form must have a HANDLE

            // Group count comes from the dictionary, while the image total is whatever the caller
            // passed, not a count of the lists.
            int grpcnt = dic.Keys.Count;
            this.view.SetTxtGroupsText(grpcnt.ToString(System.Globalization.CultureInfo.CurrentCulture));
            this.view.SetTxtImagesFoundText(preComputedTotal.ToString(System.Globalization.CultureInfo.CurrentCulture));
            this.dic = dic;
            this.PreComputedTotal = preComputedTotal;
        }

        public Func<ImgDescriptor, CrawledPage> FuncTransformDst
        {
            get;
            set;
        }

        /// <summary>
        /// Prepares the requested data in the background
        /// and updates the tree nodes as the nodes get populated.
		/// <para>
		/// This can (should) be called several times. Only the first time will trigger the work.
		/// </para>
        /// </summary>
        public void OnLoad()
        {
            this.view.SetLoadProgressPosition();

            if (!this.view.IsDesignMode)
            {
                // PrepareDataMain sets modelBuilding before its thread starts, so a quick second
                // call does not start another build.
                if (!this.modelBuilt && !this.modelBuilding)
                {
                    this.PrepareDataMain();
                }
            }

            // The picker is rebuilt on each OnLoad call; with UseDestination true,
            // FuncTransformDst picks the page, and when it is unset every selection yields null.
            this.treePagePicker = new SuggTreePagePickerImg((img) =>
                {
                    if (img == null) return null;
                    return img.SourcePage;
                }
                , FuncTransformDst != null
                    ? FuncTransformDst
                    : (img) => { return null; })
                { UseDestination = true };
        }

        public void PrepareIfNeeded()
        {
            // Tabs don't load their content before they are first selected
            // Should prepare only if not alreday built
            if (!modelBuilt && !modelBuilding)
            {
                PrepareDataMain();
            }
        }

        public void StopPartialProgressIfAny()
        {
            view.StopPartialProgressIfAny();
        }

        public void InvalidateOldModel()
        {
            view.StopBuilder();

            lock (buildLocker)
            {
                // modelBuilding is held true while the new model is created so that
                // PrepareIfNeeded does not start a build on the half-replaced model.
                modelBuilding = true;
                view.CreateNewModel();
                this.modelBuilt = false; // don't use old model
                modelBuilding = false;
            }

            // Only the selected tab rebuilds at once; other tabs wait until PrepareIfNeeded is
            // called.
            if (IsSelected())
            {
                PrepareDataMain();
            }
        }

        Func<bool> isSelectedFunc;

        public void SetIsSelectedFunc(Func<bool> isSelectedFunc)
        {
            this.isSelectedFunc = isSelectedFunc;
        }

        private bool IsSelected()
        {
            // SetIsSelectedFunc must be called before InvalidateOldModel, or this throws on a null
            // delegate.
            return this.isSelectedFunc.Invoke();
        }

        /// <summary>
        /// Builds the model on a background thread
        /// </summary>
        protected void PrepareDataMain()
        {
            view.SetWaitCursor();

            Thread t = new Thread(new ThreadStart(PrepareDataMainAsynch));
            // The worker copies the UI thread's cultures so numbers and resource strings built in
            // the background match the rest of the interface.
            t.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            t.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            // A background thread does not keep the process alive on exit.
            t.IsBackground = true;
            modelBuilding = true;
            t.Start();
        }

        /// <summary>
        /// see <see cref="PrepareDataMain"/>
        /// </summary>
        private void PrepareDataMainAsynch()
        {
            // The flags are only changed under buildLocker, so InvalidateOldModel cannot swap the
            // model while BuildModel is using it. A second thread started meanwhile waits here and
            // then rebuilds.
            lock (buildLocker)
            {
                this.modelBuilt = false;

                modelBuilding = true;
                this.view.BuildModel();
                this.modelBuilt = true;
                modelBuilding = false;
            }

            view.SetProgressBarToMaxValue();

            // The one-shot timer fires ElapsedOneLastTime one second after the build, on a pool
            // thread. The old handler is removed before it is added again so a rebuild never runs
            // it twice.
            lock (timerLocker)
            {
                if (!timerDisposed)
                {
                    if (timer == null)
                        timer = new System.Timers.Timer();
                    else
                    {
                        timer.Stop();
                        timer.Enabled = false;
                        timer.Elapsed -= new ElapsedEventHandler(timer_ElapsedOneLastTime);
                    }

                    // AutoReset false means the timer fires once per build; Elapsed re-disables it
                    // anyway.
                    timer.Interval = 1000;
                    timer.AutoReset = false;
                    timer.Elapsed += new ElapsedEventHandler(timer_ElapsedOneLastTime);
                    timer.Enabled = true;
                }
            }

            // DataIsReady is raised on the background thread, not the UI thread.
            OnDataIsReady(EventArgs.Empty);
        }

        void timer_ElapsedOneLastTime(object sender, System.Timers.ElapsedEventArgs e)
        {
            view.ElapsedOneLastTime();

            // Dispose may have cleared the timer while this handler was running, hence the null
            // check.
            lock (timerLocker)
            {
                if (timer != null)
                {
                    timer.Enabled = false;
                    timer.Stop();
                }
            }
        }

        /// <summary>
        /// Event to trigger when the datasource is ready
        /// </summary>
        protected event EventHandler DataIsReady;

        /// <summary>
        /// Raises the <see cref="DataIsReady"/> Event
        /// </summary>
        protected virtual void OnDataIsReady(EventArgs e)
        {
            EventHandler eh = this.DataIsReady;
            if (eh != null)
                eh(this, e);
        }


        /// <summary>
        /// Callback method for the event <see cref="DataIsReady"/>
        /// </summary>
        private void SuggestionTree_DataIsReady(object sender, EventArgs e)
        {
            view.SuggestionTree_DataIsReady();
        }

        /// <summary>
        /// Relays the NodePageSelected event
        /// </summary>
        public void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            if (this.PageNodeSelected != null)
                this.PageNodeSelected(sender, e);
        }

        /// <summary>
        /// Event triggered when the user clicked on a page node
        /// </summary>
        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        public void CopyPageURL()
        {
            CrawledPage crawledPage = this.view.GetSelectedPage(false);
            if (crawledPage == null)
                return;

            // column 1 = hyperlink Url
            Uri uri = crawledPage.GetPageFullUri();
            this.view.CopyToClipboard(uri.ToString());
        }

        public void BrowsePageURL(IntPtr handle)
        {
            CrawledPage crawledPage = this.view.GetSelectedPage(false);
            if (crawledPage == null)
                return;

            // column 1 = hyperlink Url
            Uri uri = crawledPage.GetPageFullUri();
            BrameVel.WinFormGui.Helpers.BrowserLauncher.Start(uri.ToString(), handle);
        }


        public void CopyImageURL()
        {
            ImgDescriptor img = this.view.GetSelectedImage();
            if (img == null)
                return;

            // column 1
            string txt = img.Url != null ? img.Url.ToString() : img.Src;
            this.view.CopyToClipboard(txt);
        }

        public void BrowseImageURL(IntPtr handle)
        {
            ImgDescriptor img = this.view.GetSelectedImage();
            if (img == null)
                return;

            // Only images with a resolved Url can be opened in a browser.
            if (img.Url == null)
                return;

            // column 1
            BrameVel.WinFormGui.Helpers.BrowserLauncher.Start(img.Url.ToString(), handle);
        }

        public delegate void OnShowInDelegate(ItemEventArgs<CodeCoord> e);

        public void OnShowInSomewhere(OnShowInDelegate onShowInDelegate)
        {
            // text line in source or text line in DOM
            this.view.SelectCurrentSource();
            // img may be null when no image node is selected; CodeCoord.GetCodeCoord then gets
            // null.
            ImgDescriptor img = this.view.GetSelectedImage(); ;
            CodeCoord cc = CodeCoord.GetCodeCoord(img);
            onShowInDelegate(new ItemEventArgs<CodeCoord>(cc));
        }

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;

        public virtual void OnShowInCode(ItemEventArgs<CodeCoord> e)
        {
            if (this.ShowInCode != null)
                this.ShowInCode(this, e);
        }

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;
        public virtual void OnShowInDom(ItemEventArgs<CodeCoord> e)
        {
            if (this.ShowInDom != null)
                this.ShowInDom(this, e);
        }

        public CrawledPage GetSelectedPage()
        {
            return this.view.GetSelectedPage(true);
        }

        public void DoRightMenuClick(float mouseX, float mouseY)
        {
            // Get the image and select the node
            ImgDescriptor img = this.view.GetAndSelectImageNodeAt(mouseX, mouseY);

            // If aimage not null show the corresponding context
            if (img == null)
                return;

            List<ContextMenuItem> safeMenuItems = ChoseMenuItemsForImage(img);
            this.view.SetMenuItemsVisibility(safeMenuItems);
            
            this.view.ShowContextMenu(mouseX, mouseY);
        }

        public enum ContextMenuItem { CopyPageURL, BrowsePageURL, CopyImageURL, BrowseImageURL, ShowInCode, ShowInDOM }

        private List<ContextMenuItem> ChoseMenuItemsForImage(ImgDescriptor img)
        {
            List<ContextMenuItem> safeMenuItems = new List<ContextMenuItem>();

            // Page items appear only when the image knows its page; browsing appears only for
            // images that are not embedded in the page.
            if (img.SourcePage != null)
            {
                safeMenuItems.Add(ContextMenuItem.CopyPageURL);
                safeMenuItems.Add(ContextMenuItem.BrowsePageURL);
            }

            safeMenuItems.Add(ContextMenuItem.CopyImageURL);

            if (!img.Embedded)
                safeMenuItems.Add(ContextMenuItem.BrowseImageURL);

            safeMenuItems.Add(ContextMenuItem.ShowInCode);
            safeMenuItems.Add(ContextMenuItem.ShowInDOM);

            return safeMenuItems;
        }

        /// <summary>
        /// Gets the view managed by this class instance
        /// </summary>
        public IView View
        {
            get { return view; }
        }
    }

    public class SuggTreePagePickerImg
    {
        private Func<ImgDescriptor, CrawledPage> funcTransformSrc;
        private Func<ImgDescriptor, CrawledPage> funcTransformDst;

        public SuggTreePagePickerImg(Func<ImgDescriptor, CrawledPage> funcTransformSrc,
             Func<ImgDescriptor, CrawledPage> funcTransformDst)
        {
            this.funcTransformSrc = funcTransformSrc;
            this.funcTransformDst = funcTransformDst;
        }

        public bool UseDestination
        {
            get;
            set;
        }

        public CrawledPage GetSelectedPage(ImgDescriptor img)
        {
            if (this.UseDestination)
            {
                CrawledPage page = funcTransformDst(img);
                return page;
            }

            return funcTransformSrc(img);
        }
    }

    public class SuggestionTreeImagesModelBuilder
    {
        /// <summary>	
        /// Gets or sets <see cref="EmptyTextFunc"/>
        /// <para>Empty text to display when nothing is found.</para>
        /// </summary>
        public Func<string> EmptyTextFunc{get;set;}

        /// <summary>	
        /// Gets or sets <see cref="LabelFunc"/>
        /// </summary>
        public Func<string, string> LabelFunc = null;

        /// <summary>	
        /// Event triggered as the processing progresses   <see cref="ProgressionEventArgs"/>
        /// </summary>
        public event EventHandler<ProgressionEventArgs> PercentageChanged;

        static char[] newLineMarker = new char[] {'\r', '\n' };

        /// <summary>
        /// Invokes the Event <see cref="PercentageChanged"/>
        /// </summary>
        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            // No progress is reported once Stop has been called, so the view does not get updates
            // from a build it has abandoned.
            if(Stopped)
                return;

            EventHandler<ProgressionEventArgs> eh = this.PercentageChanged;
            if (eh != null)
                eh(this, e);
        }

        public bool Stopped
        {
            get;
            set;
        }

        public void Stop()
        {
            this.Stopped = true;
        }

        // Sometimes we don't find text before waching doen, too big
        const int maxKeyLength = 2046;
        static Image emptyImage = new Bitmap(16, 16);
        static Image greenTick = BrameVel.WinFormGui.Images.ImgResources._112_Tick_Green_16x16_72;
        static Image redX = BrameVel.WinFormGui.Images.ImgResources.delete_16x;
        static Image grayedQuestion = BrameVel.WinFormGui.Images.ImgResources.question_mark_gray_16;

        public void Start(TreeModel model
            , Dictionary<string, List<ImgDescriptor>> dic
            , int preComputedTotal
            , Func<ImgDescriptor, string> subColTextFunc
            )
        {
            Stopped = false;

            BrameVel.BL.ProgressiveLauncher progressionEvArg =
                new BL.ProgressiveLauncher(preComputedTotal);

			// ***************************************
			// CHANGING THE SORTING HERE
			// ***************************************

			List<string> lkeys = new List<string>(dic.Keys);
			// Groups are ordered by size, largest first, and groups of equal size by key in
			// ordinal-free string order, so the tree is stable between rebuilds of the same data.
			var sortedKeyList = lkeys.OrderByDescending((x) => dic[x].Count).ThenBy((x) => x);

			foreach (var key in sortedKeyList)
            {
                if (this.Stopped)
                    return;

                List<ImgDescriptor> imgs = dic[key];

                // Images inside a group are ordered by page address; this sorts the caller's list
                // in place, so the dictionary passed to SetDictionary sees the new order too. A
                // null SourceUrl on any image throws here.
                imgs.Sort((x, y) => x.SourceUrl.AbsoluteUri.CompareTo(y.SourceUrl.AbsoluteUri));

                SuggNodeImage parentNode = new SuggNodeImage();

                // The parent is attached before its children are added, so a tree bound to this
                // model can show a group while its images are still being filled in.
                model.Root.Nodes.Add(parentNode);

                // The parent's Tag holds the whole group list while each leaf's Tag holds a single
                // ImgDescriptor; code reading Tag has to tell the two apart.
                parentNode.Tag = imgs;

                string txt = key;
                if (LabelFunc != null)
                     txt = LabelFunc(key) ?? string.Empty;
                if (String.IsNullOrEmpty(txt))
                {
                    if (this.EmptyTextFunc != null)
                        txt = this.EmptyTextFunc();
                }

                // Long keys are cut to maxKeyLength first, then at the first CR or LF, so a group
                // label is always a single line of at most 2046 characters.
                if (txt.Length > maxKeyLength)
                    txt = txt.Substring(0, maxKeyLength);
                int carRetPos = txt.IndexOfAny(newLineMarker);
                if (carRetPos >= 0)
                    txt = txt.Substring(0, carRetPos);


				// ***************************************
				// CHANGING THE TEXT HERE
				// ***************************************

				parentNode.Text = String.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "({0:00}) {1}", imgs.Count, txt);

                // At most 10000 images are listed per group; the rest are summarised by one dummy
                // leaf. For a group of 10250 images, 10000 leaves are added and the dummy reports
                // 250 more.
                int maxShown = 10000; int cnt = 0;
                foreach (ImgDescriptor img in imgs)
                {
                    if (this.Stopped)
                        return;

                    // Maximum pages shown per key (subnodes)
                    if (cnt >= maxShown)
                    {
                        // Add subnode before break
                        SuggNodeImage dummyNode = new SuggNodeImage();
						dummyNode.IsDummy = true;
						// diff counts the images not shown, and it is fed to Evaluate in one step
						// so the progress total built from preComputedTotal still reaches its end
						// even though those images get no node.
						int diff = imgs.Count - maxShown;
                        dummyNode.Text = String.Format(
                            System.Globalization.CultureInfo.CurrentCulture,
                            Resources.Strings.SuggestionTreeImages_ThereAreOtherImages, diff);
                        dummyNode.MyIsLeaf = true;
                        parentNode.Nodes.Add(dummyNode);

                        // Evaluate may return null when there is nothing new to report; both paths
                        // leave the loop, the difference is only whether a progress event is
                        // raised.
                        var rval = progressionEvArg.Evaluate(diff);

                        if (rval == null)
                            break;

                        OnPercentageChanged(rval);
                        break;
                    }

                    // Progress is advanced once per image before its node is built, so the counts
                    // match preComputedTotal only if that total equals the number of images in the
                    // dictionary.
                    var rval2 = progressionEvArg.Evaluate();
                    if (rval2 != null)
                        OnPercentageChanged(rval2);

                    SuggNodeImage solveSubNode = new SuggNodeImage();
                    solveSubNode.Tag = img;

                    string subnodeText = subColTextFunc != null ? subColTextFunc(img)
                        : img.SourceUrl.ToString();

                    // cnt is pre-incremented, so image numbering in a group starts at 01; "00"
                    // pads single digits for readable text ordering.
                    solveSubNode.Text = String.Format(System.Globalization.CultureInfo.InvariantCulture,
                        "{0:00} {1}"
                        , ++cnt
                        , subnodeText);

                    // Important ... 2 columns
                    solveSubNode.PageUrl = img.SourceUrl;
                    solveSubNode.ImageUrl = img.Url;
                    solveSubNode.AltText = img.Alt;
                    solveSubNode.Title = img.Title;
                    solveSubNode.Width = img.Width;
                    solveSubNode.Height = img.Height;
                    // end important

                    solveSubNode.MyIsLeaf = true; // will no longer draw the +
                    parentNode.Nodes.Add(solveSubNode);
                }
            }

			// ***************************************
			// Another (last) % report
			// ***************************************

            var rval1 = progressionEvArg.Evaluate();

            if (rval1 != null)
                OnPercentageChanged(rval1);

            // Stopped is set at the end so any late progress call is ignored by
            // OnPercentageChanged once the build has finished.
            this.Stopped = true;
        }
    }
}
