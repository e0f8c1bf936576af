/*
 * Drives an images tree view from a dictionary of groups. SetDictionary stores the groups and
 * shows their counts. OnLoad or PrepareIfNeeded then builds the model on a background thread under
 * a lock and raises DataIsReady, and a one-shot timer calls the view once more a second later.
 * Right-clicks select a node, choose which menu items apply, and the copy, browse, show and
 * optimize actions read the selected image back from the view. Export sends the view's rows with
 * its visible columns of simple types to the table exporter. SuggTreePagePickerImg maps an image
 * to a page through either a source or a destination function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.BL;
using BrameVel.BL.Descriptors;
using static BrameVel.Spider.DB.PageStatusCounters;
using BrameVel.Spider.Events;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider;
using BrameVel.WinFormGui.Controls.SuggTreeStuff;
using System.Threading;
using System.Globalization;
using CC = BrameVel.WinFormGui.Forms.IController;

namespace BrameVel.WinFormGui.Controls
{
    /// <summary>
    /// T is the group key type of the dictionary that SetDictionary receives.
    /// </summary>
    public class SuggestionTreeImagesController<T> : IController, IPageSelector
    {
        private readonly ISuggestionTreeImagesView<T> view;

        /// <summary>
        /// Maps each group key to its images. It is null until SetDictionary is called.
        /// </summary>
        private Dictionary<T, List<ImgDescriptor>> dic;

        public Dictionary<T, List<ImgDescriptor>> Dic
        {
            get
            {
                return dic;
            }
        }

        /// <summary>
        /// The total image count across all groups, supplied by the caller. It is shown as the
        /// images-found text and is not recomputed here.
        /// </summary>
        public int PreComputedTotal;

        /// <summary>
        /// Set inside buildLocker by the build and by invalidation. OnLoad and PrepareIfNeeded read
        /// it without the lock to decide whether to start a build.
        /// </summary>
        private bool modelBuilt;

        public bool ModelBuilt
        {
            get { return modelBuilt; }
        }
           
        private bool modelBuilding;
        /// <summary>
        /// Makes BuildModel and CreateNewModel exclusive, so an invalidation waits for a running
        /// build to leave the lock, and a second build waits for the first.
        /// </summary>
        private object buildLocker  = new object();

        public Func<string> EmptyTextFunc;
        public Func<T, string> LabelFunc;

        public SuggTreePagePickerImg TreePagePicker
        {
            get { return treePagePicker; }
        }
        /// <summary>
        /// Created in OnLoad, so it is null before OnLoad runs.
        /// </summary>
        SuggTreePagePickerImg treePagePicker;

        private Func<string> grpLabelTextFunc;

        public SuggestionTreeImagesController(ISuggestionTreeImagesView<T> view)
        {
            this.view = view;
            // Raising DataIsReady always reaches the view through this handler. The build raises
            // it on its worker thread, so the view is notified on that thread.
            DataIsReady += SuggestionTree_DataIsReady;

            // Removed again in Dispose. After a language change, the duplicate-value name and the
            // group label text are applied again so they use the new language.
            TheApp.Instance.PostLanguageChanged += Instance_PostLanguageChanged;
        }

        public Func<string> DupValueNameFunc { get; set; }

        private void Instance_PostLanguageChanged(object sender, EventArgs e)
        {
            view.SetDupValueName(DupValueNameFunc);
            SetUIGroupLabelText();
        }

        /// <summary>
        /// Keeps the function rather than its text, so SetUIGroupLabelText can call it again after
        /// each language change.
        /// </summary>
        public void SetGroupLabelTextFunc(Func<string> grpLabelTextFunc)
        {
            this.grpLabelTextFunc = grpLabelTextFunc;
            SetUIGroupLabelText();
        }
        
        private void SetUIGroupLabelText()
        {
            if (grpLabelTextFunc != null)
            {
                view.SetGroupLabelText(grpLabelTextFunc.Invoke());
            }
        }

        /// <summary>
        /// Stops and releases the one-shot timer and detaches from the app's language event; while
        /// still attached, that event holds a reference to this controller and would keep calling
        /// into the view.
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

            TheApp.Instance.PostLanguageChanged -= Instance_PostLanguageChanged;
        }

        /// <summary>
        /// Only stores the data and updates the two counters; the tree is built later by OnLoad or
        /// PrepareIfNeeded. For example, three keys and a total of 42 show "3" groups and "42"
        /// images. A null dic throws at dic.Keys.
        /// </summary>
        public void SetDictionary(Dictionary<T, List<ImgDescriptor>> dic, int preComputedTotal)
        {

            view.DoCreateHandle();
            view.SetTxtGroupsText(
                dic.Keys.Count.ToString(CultureInfo.CurrentCulture));
            view.SetTxtImagesFoundText(
                preComputedTotal.ToString(CultureInfo.CurrentCulture));

            this.dic = dic;
            this.PreComputedTotal = preComputedTotal;

        }

        /// <summary>
        /// Must be set before OnLoad, which captures it in the page picker. If it is null, the
        /// picker's destination function returns null for every image.
        /// </summary>
        public Func<ImgDescriptor, CrawledPage> FuncTransformDst { get; set; }

        /// <summary>
        /// A build starts only outside the designer and only when none has finished or is running.
        /// The picker is created with UseDestination true, so its GetSelectedPage uses the
        /// destination function.
        /// </summary>
        public void OnLoad()
        {
            view.SetLoadProgressPosition();

            if (!view.IsDesignMode && !modelBuilt && !modelBuilding)
            {
                PrepareDataMain();
            }

            treePagePicker = new SuggTreePagePickerImg(
                (ImgDescriptor img) => img != null ? img.SourcePage : null
                , FuncTransformDst ?? ((ImgDescriptor img) => null)) { UseDestination = true };
        }

        public void PrepareIfNeeded()
        {
             if (!modelBuilt && !modelBuilding) PrepareDataMain();
        }

        public void StopPartialProgressIfAny()
        {
            view.StopPartialProgressIfAny();
        }

        /// <summary>
        /// StopBuilder is called before taking the lock so that a running build can finish and
        /// release it. The model is then replaced with both flags cleared. It is rebuilt at once
        /// only when isSelectedFunc returns true, so SetIsSelectedFunc must have been called first.
        /// </summary>
        public void InvalidateOldModel()
        {

            view.StopBuilder();

            lock (buildLocker)
            {
                modelBuilding = true;
                view.CreateNewModel();

                this.modelBuilt = false;
                modelBuilding = false;
            }

            if (isSelectedFunc.Invoke()) PrepareDataMain();

        }
        private Func<bool> isSelectedFunc;
        
        public void SetIsSelectedFunc(Func<bool> isSelectedFunc)
        {
            this.isSelectedFunc = isSelectedFunc;
           
        }

        private bool IsSelected()
        {
            return isSelectedFunc.Invoke();
        }

        /// <summary>
        /// Starts the build on a worker thread that copies the caller's culture and UI culture, so
        /// numbers and resource strings built there match the UI thread. Being a background thread,
        /// it does not keep the process alive on exit.
        /// </summary>
        protected void PrepareDataMain()
        {

            view.SetWaitCursor();

            Thread pdThread = new Thread(PrepareDataMainAsynch);
            pdThread.CurrentCulture = CultureInfo.CurrentCulture;
            pdThread.CurrentUICulture = CultureInfo.CurrentUICulture;
            pdThread.IsBackground = true;
            modelBuilding = true;
            pdThread.Start();
        }

        /// <summary>
        /// Runs on the worker thread. The flags change only inside the lock. After the build, the
        /// progress bar is set to its maximum, the timer is armed, and DataIsReady is raised.
        /// </summary>
        private void PrepareDataMainAsynch()
        {
            lock (buildLocker)
            {
                modelBuilt = false;
                modelBuilding = true;

                view.BuildModel();

                modelBuilt = true;
                modelBuilding = false;
            }

            view.SetProgressBarToMaxValue();

            lock (timerLocker)
            {
                if (!timerDisposed)
                {
                    if (timer == null)
                    {
                        timer = new System.Timers.Timer();
                    }
                    else
                    {
                        timer.Stop();
                        timer.Enabled = false;
                        // Detaching before the handler is attached again below keeps a single
                        // subscription, so a reused timer calls ElapsedOneLastTime once per build and
                        // not once for each earlier build.
                        timer.Elapsed -= timer_ElapsedOneLastTime;
                    }

                    timer.Interval = 1000;
                    // With AutoReset false, the timer fires once, 1000 ms after this build.
                    timer.AutoReset = false;
                    timer.Elapsed += timer_ElapsedOneLastTime;
                    timer.Enabled = true;
                }
            }

            OnDataIsReady(EventArgs.Empty);
        }
        
        private System.Timers.Timer timer;

        private readonly object timerLocker = new object();
        private bool timerDisposed = false;

        /// <summary>
        /// With no synchronizing object set, System.Timers.Timer raises Elapsed on a thread-pool
        /// thread, not on the UI thread.
        /// </summary>
        private void timer_ElapsedOneLastTime(
            object sender, System.Timers.ElapsedEventArgs e)
        {

            view.ElapsedOneLastTime();

            lock (timerLocker)
            {
                if (timer != null)
                {
                    timer.Enabled = false;
                    timer.Stop();
                }
            }
        }

        public event EventHandler DataIsReady;

        protected virtual void OnDataIsReady(EventArgs e)
        {
            if (DataIsReady != null) DataIsReady(this, e);
        }

        private void SuggestionTree_DataIsReady(object sender, EventArgs e)
        {
            view.SuggestionTree_DataIsReady();
        }
        
        public void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {            
            if (PageNodeSelected != null) PageNodeSelected(sender, e);
        }

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        /// <summary>
        /// The items that ChoseMenuItemsForImage can list for the view's context menu.
        /// OptimizeImage_Sep is always added together with OptimizeImage.
        /// </summary>
        public enum ContextMenuItem
        {
            CopyPageURL
            , BrowsePageURL
            , CopyImageURL
            , BrowseImageURL
            , ShowInCode
            , ShowInDOM
            , OptimizeImage_Sep
            , OptimizeImage
            , CopyKey
        }
      
        /// <summary>
        /// Returns the full address of the page containing the image tag, or null when no image is
        /// selected or it has no source page.
        /// </summary>
        private Uri GetSelectedPageContainingImgTagUrl()
        {
            ImgDescriptor img = view.GetSelectedImage();
            if (img == null) return null;
            CrawledPage page = img.SourcePage;
            if (page == null) return null;
            return page.GetPageFullUri();
        }

        public void CopyPageURL()
        {
            Uri url = GetSelectedPageContainingImgTagUrl();
            if (url == null) return;
            view.CopyToClipboard(url.ToString());
        }

        public void BrowsePageURL(IntPtr handle)
        {
            Uri url = GetSelectedPageContainingImgTagUrl();
            if (url == null) return;
            BrowserLauncher.Start(url.ToString(), handle);
        }


        /// <summary>
        /// Falls back to the raw Src text when the image has no Url, so something is always copied
        /// for a selected image.
        /// </summary>
        public void CopyImageURL()
        {
            ImgDescriptor img = view.GetSelectedImage();
            if (img == null) return;
            string src = img.Url != null ? img.Url.ToString() : img.Src;
            view.CopyToClipboard(src);
        }

        /// <summary>
        /// Unlike copying, browsing needs a Url and does nothing without one.
        /// </summary>
        public void BrowseImageURL(IntPtr handle)
        {
            ImgDescriptor img = view.GetSelectedImage();
            if (img == null) return;
            if (img.Url == null) return;
            BrowserLauncher.Start(img.Url.ToString(), handle);
        }

        /// <summary>
        /// The view's current source is selected before the coordinates are taken. OnShowInCode and
        /// OnShowInDom match OnShowInDelegate, so either can be passed here.
        /// </summary>
        public void OnShowInSomewhere(OnShowInDelegate onShowInDelegate)
        {
            view.SelectCurrentSource();
           
            ImgDescriptor img = view.GetSelectedImage();
            CodeCoord codeCoord = CodeCoord.GetCodeCoord(img);
            onShowInDelegate.Invoke(new ItemEventArgs<CodeCoord>(codeCoord));
        }

        public delegate void OnShowInDelegate(ItemEventArgs<CodeCoord> e);


        /// <summary>
        /// Does nothing when no image is selected, it has no image resource, or the resource
        /// reports that optimization cannot be attempted; only then is the dialog shown.
        /// </summary>
        public void DoOptimizeImage()
        {
            ImgDescriptor img = view.GetSelectedImage();
            if (img == null) return;
   
            var imgResource = img.ImgResource;

            DoOptimizeImage(imgResource);
        }

        private void DoOptimizeImage(BrameVel.BL.Images.ImageResource imgResource)
        {

            if (imgResource == null) return;
            if (!imgResource.CanAttemptOptimization) return;

            view.ShowImageOptimizeDialog(imgResource);
        }
        



        /// <summary>
        /// Copies the key text of the selected node and does nothing when the view returns null.
        /// </summary>
        public void CopyKey()
        {
            string key = view.GetSelectedKey();
            if (key == null) return;
            view.CopyToClipboard(key);
        }


        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;

        public virtual void OnShowInCode(ItemEventArgs<CodeCoord> e)
        {
            if (ShowInCode != null) ShowInCode(this, e);
        }
        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;

        public virtual void OnShowInDom(ItemEventArgs<CodeCoord> e)
        {
            if (ShowInDom != null) ShowInDom(this, e);
        }


        public CrawledPage GetSelectedPage()
        {
            return view.GetSelectedPage(true);
        }

        /// <summary>
        /// Selects the image node under the pointer. When there is none, the menu appears only over
        /// a first-level node, with just CopyKey, and otherwise no menu is shown.
        /// </summary>
        public void DoRightMenuClick(float mouseX, float mouseY)
        {

            ImgDescriptor img = view.GetAndSelectImageNodeAt(mouseX, mouseY );

            if (img == null)
            {
                if (!view.IsFirstLevelNode(mouseX, mouseY)) return;
            }

            
            List<MenuItemExch<ContextMenuItem>> retItems
                = ChoseMenuItemsForImage(img);

            view.SetMenuItemsVisibility(retItems);
            view.ShowContextMenu(mouseX, mouseY);
        }


        /// <summary>
        /// For example, an image that has a source page, is not embedded and has a Url gets every
        /// item except CopyKey. Each flag is true except OptimizeImage's, which takes
        /// CanAttemptOptimization.
        /// </summary>
        private List<MenuItemExch<ContextMenuItem>> ChoseMenuItemsForImage(ImgDescriptor img)
        {
            List<MenuItemExch<ContextMenuItem>> retItems
                = new List<MenuItemExch<ContextMenuItem>>();

            if (img != null)
            {
                if (img.SourcePage != null)
                {
                    retItems.Add(new MenuItemExch<ContextMenuItem>(ContextMenuItem.CopyPageURL, true));
                    retItems.Add(new MenuItemExch<ContextMenuItem>(ContextMenuItem.BrowsePageURL, true));
                }

                retItems.Add(new MenuItemExch<ContextMenuItem>(ContextMenuItem.CopyImageURL, true));

                if (img.Embedded == false)
                {
                    retItems.Add(new MenuItemExch<ContextMenuItem>(ContextMenuItem.BrowseImageURL, true));
                }

                retItems.Add(new MenuItemExch<ContextMenuItem>(ContextMenuItem.ShowInCode, true));
                retItems.Add(new MenuItemExch<ContextMenuItem>(ContextMenuItem.ShowInDOM, true));

                if (img.Url != null)
                {
                    retItems.Add(new MenuItemExch<ContextMenuItem>(ContextMenuItem.OptimizeImage_Sep, true));
                    retItems.Add(new MenuItemExch<ContextMenuItem>(ContextMenuItem.OptimizeImage, img.CanAttemptOptimization));
                }

            }
            else
            {
                // A null image means a first-level node, so the only item is copying its key.
                retItems.Add(new MenuItemExch<ContextMenuItem>(ContextMenuItem.CopyKey, true));

            }
            return retItems;
        }



        public void ExportToCsv()
        {
            DataGridViewExStuff.ExportParams exportParams = ExportParams.Csv;
            ExportToFormat(exportParams);
        }
        


        public void ExportToExcel()
        {
            DataGridViewExStuff.ExportParams exportParams = ExportParams.Excel;
            ExportToFormat(exportParams);
        }

        /// <summary>
        /// Rows and the form handle are read here, before the exporter runs actionBody. The row
        /// count is passed as maxValue, and actionBody forwards the chosen file path and export
        /// type together with these rows.
        /// </summary>
        private void ExportToFormat(ExportParams exportParams)
        {
            var rows = view.GetRows2Export();
            int maxValue = rows.Count;
            IntPtr handle = view.GetFormHandle();

            object ownerView = view.GetOwnerView();
            object ownerParentView = view.GetOwnerParentView();

            Func<ExportParams, string, object> actionBody
                = (ep, fp) => ExportToFormatActionBody(fp, ep.ExportType, rows);

            TableExporterUI.ExportToFormat(exportParams, maxValue, actionBody
                , ownerView, ownerParentView, handle);
        }


        private object ExportToFormatActionBody(
            string filePath, DataGridViewExStuff.ExportType exportType
            , ICollection<ISuggNodeImage> rows)

        {
            // Any existing file at the chosen path is deleted before the exporter writes it.
            if (System.IO.File.Exists(filePath)) System.IO.File.Delete(filePath);

            List<IColumnExporter<ISuggNodeImage>> exporters
                = GetVisibleColumnsToExport();

            TableExportable<ISuggNodeImage> tableExp = new TableExportable<ISuggNodeImage>()
            {
                Columns = exporters
                ,
                Rows = rows
            };

            TableExporter<ISuggNodeImage> tableExporter = new TableExporter<ISuggNodeImage>(tableExp);

            return tableExporter.ExportToFormat(filePath, exportType, null, null, false);

        }

        /// <summary>
        /// Keeps only visible columns whose type is string, int, int? or Uri, and builds their
        /// exporters through the view.
        /// </summary>
        private List<IColumnExporter<ISuggNodeImage>> GetVisibleColumnsToExport()
        {
            IEnumerable<IColumnWrapper> columns = view.GetColumns();

            Type[] supportedTypes = { typeof(string), typeof(int), typeof(Uri),typeof(int?)  };

            List<IColumnExporter<ISuggNodeImage>> ret
                = new List<IColumnExporter<ISuggNodeImage>>();


            foreach (IColumnWrapper column in columns)
            {
                if (!(column.Visible)) continue;

                Type cType = column.ItsType;
                if (!supportedTypes.Contains(cType)) continue;
                

                IColumnExporter<ISuggNodeImage> colexp = view.CreateDataBoundColumnExporter(column);

                ret.Add(colexp);
            }


            // When the first two exporters can force headers, the first has none, and the second's
            // header contains a slash, that header is split between them. For example, a null
            // header and "Group / Image" become "Group" and "Image".
            if (ret.Count >= 2)
            {
                if (ret[0] is IForceableHeader && ret[1] is IForceableHeader)
                {
                    string firstHeader = ret[0].HeaderText;
                    string secondHeader = ret[1].HeaderText;
                    if (firstHeader == null && secondHeader != null)
                    {
                        int slashPos = secondHeader.IndexOf('/');
                        if (slashPos != -1)
                        {
                            string newHeader0 = secondHeader.Substring(0, slashPos).Trim();
                            string newHeader1 = secondHeader.Substring(slashPos+1).Trim();
                            ((IForceableHeader)ret[0]).ForceHeader(newHeader0);
                            ((IForceableHeader)ret[1]).ForceHeader(newHeader1);
                        }
                    }
                }
            }

            return ret;
        }


        /// <summary>
        /// This cast throws InvalidCastException if the view object does not implement IView.
        /// </summary>
        public IView View
        {
            get { return (IView)view; }
        }

    }

    /// <summary>
    /// Turns an image into a page using one of two functions chosen by UseDestination.
    /// </summary>
    public class SuggTreePagePickerImg
    {
        private Func<ImgDescriptor, CrawledPage> funcTransformSrc;
        private Func<ImgDescriptor, CrawledPage> funcTransformDst;

        public SuggTreePagePickerImg(Func<ImgDescriptor, CrawledPage> funcTransformSrc, Func<ImgDescriptor, CrawledPage> funcTransformDst)
        {
            this.funcTransformSrc = funcTransformSrc;
            this.funcTransformDst = funcTransformDst;
        }

        public bool UseDestination { get; set; }

        public CrawledPage GetSelectedPage(ImgDescriptor img)
        {

            // OnLoad sets UseDestination to true, so the destination function is the one normally
            // used.
            if (UseDestination)
            {
                return funcTransformDst(img);
            }
            else
            {
                return funcTransformSrc(img);
            }
        }
    }
}
