/*
 * Handles single expressions and the rows of the results grid. It creates and selects expressions,
 * opens a row's URL, and turns a row's snippet descriptor into a code coordinate for the code or
 * DOM viewers. Rows are read through GetProperty, which accepts both dynamic and plain objects.
 * Entering a grid cell raises PageNodeSelected with the row's page, and crawl counts are published
 * through CountsComputed.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

using BrameVel.BL.Utils;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.Spider.Folder;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
using Expression = BrameVel.Spider.DB.Entities.Expression;

namespace BrameVel.WinFormGui.Forms {
    public partial class DataExtractionFormController {

        public void NewButton() {
            // The name is the first free numbered tag among the working expressions, so it never
            // repeats an existing name.
            string name = expressionNameChooser.CalculateANewName(
                view.WorkingExpressions as IEnumerable<Expression>);
            Expression expression = new Expression() {
                Name = name
            };
            view.AddExpression(expression);
            view.AddColumn(name, expression);
            SetSelectedExpression(expression);
            // Raising ColumnAdded marks the set dirty.
            OnColumnAdded(EventArgs.Empty);
        }

        void expression_NameChanged(object sender, EventArgs e) {
            Expression expression = sender as Expression;
            if (expression != null) {
                // A rename of the selected expression asks the view to realign its entries with
                // the new name.
                view.AlignUIData(expression);
            }
        }

        public void SetSelectedExpression(Expression expression, bool updateView = true) {
            // Reselecting the same non-null expression does nothing, which keeps NameChanged from
            // being subscribed twice; null always passes, so the editors get cleared.
            if (this.selectedExpression == expression && expression != null)
                return;
            if (selectedExpression != null) {
                // Only the selected expression is subscribed to NameChanged; the previous one is
                // unhooked first.
                selectedExpression.NameChanged -= expression_NameChanged;
            }
            selectedExpression = expression;
            view.DeleteButtonEnabled = expression != null;
            if (selectedExpression != null) {
                selectedExpression.NameChanged += expression_NameChanged;
            }
            view.BindExpressionToUI(selectedExpression);
            EnableDisableControls();
            if (updateView)
                view.SelectExpression(expression);
        }

        public void BrowseUrl(IntPtr handle) {
            var item = view.GetSelectedItem();
            if (item == null)
                return;
            // Rows may be dynamic, so the Url member is read through GetProperty rather than
            // through a typed property.
            string url = (string)GetProperty(item, @"Url");
            Helpers.BrowserLauncher.Start(url, handle);
        }

        public delegate void OnShowInDelegate(ItemEventArgs<CodeCoord> e);

        public void OnShowInSomewhere(
            OnShowInDelegate onShowInDelegate,
            BL.DataExtraction.DataGridViewSnippetsRow item,
            string colName) {
            // Each row keeps a dictionary of snippet descriptors keyed by column name; a column
            // with no entry returns without raising anything.
            string snippets = @"___Snippets";
            Dictionary<string, BL.DataExtraction.SnippetDescriptor>
                dcions = (Dictionary<string, BL.DataExtraction.SnippetDescriptor>)
                            GetProperty(item, snippets);
            if (!dcions.ContainsKey(colName))
                return;
            var dcion = dcions[colName];
            CodeCoord codeCoord = CodeCoord.GetCodeCoord(dcion);
            // OnShowInCode and OnShowInDom both fit this delegate, so the caller decides which
            // viewer receives the coordinate.
            onShowInDelegate(new ItemEventArgs<CodeCoord>(codeCoord));
        }

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;
        /// <summary>
        /// Raises the <see cref="E:ShowInCode"/> event.
        /// </summary>
        /// <param name="e">The <see cref="BrameVel.Spider.ItemEventArgs<CodeCoord>"/> instance containing the event data.</param>
        public virtual void OnShowInCode(ItemEventArgs<CodeCoord> e) {
            EventHandler<ItemEventArgs<CodeCoord>> handler = ShowInCode;
            if (handler != null)
                handler(this, e);
        }

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;
        public virtual void OnShowInDom(ItemEventArgs<CodeCoord> e) {
            EventHandler<ItemEventArgs<CodeCoord>> handler = ShowInDom;
            if (handler != null)
                handler(this, e);
        }


        /// <summary>
        /// Get's the value of a property/member of an object instance if same is dynamic;
        /// if it is not it will call the native <see cref="PropertyInfo"/> GetValue method
        /// </summary>
        public static object GetProperty(object o, string member) {
            if (o == null) throw new ArgumentNullException("o");
            if (member == null) throw new ArgumentNullException("member");
            Type scope = o.GetType();
            IDynamicMetaObjectProvider dyn = o as IDynamicMetaObjectProvider;
            if (dyn != null) {
                // For dynamic objects, a C# runtime GetMember binder for the member name is bound
                // against a parameter standing for the object, which yields an expression tree for
                // the lookup.
                ParameterExpression param = System.Linq.Expressions.Expression.Parameter(typeof(object));
                DynamicMetaObject mobj = dyn.GetMetaObject(param);
                GetMemberBinder binder =
                    (GetMemberBinder)(Microsoft.CSharp.RuntimeBinder.Binder.GetMember(
                        Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None,
                        member,
                        scope,
                        new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[] { Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null) }));
                DynamicMetaObject ret = mobj.BindGetMember(binder);
                // The bound expression may jump to CallSiteBinder.UpdateLabel when its
                // restrictions fail, so the block declares that label for the lambda to compile.
                BlockExpression final = System.Linq.Expressions.Expression.Block(
                    System.Linq.Expressions.Expression.Label(CallSiteBinder.UpdateLabel),
                    ret.Expression
                );
                var lambda = System.Linq.Expressions.Expression.Lambda(final, param);
                // A new delegate is compiled on every call, so each dynamic read pays the compile
                // cost. Example: GetProperty(row, "Url") on a dynamic row binds, compiles and
                // invokes once.
                Delegate fastResult = lambda.Compile();
                return fastResult.DynamicInvoke(o);
            } else {
                // Plain objects are read by reflection over public instance properties only, so
                // fields and non-public members are not found.
                return o.GetType().GetProperty(member,
                                               BindingFlags.Instance |
                                               BindingFlags.Public)
                    .GetValue(o, null);
            }
        }

        /// <summary>
        /// Returns null when no row is selected.
        /// </summary>
        public CrawledPage GetSelectedPage() {
            var item = view.GetSelectedItem();
            if (item == null)
                return null;
            return item.GetPage();
        }

        public void CellEnter() {
            var page = GetSelectedPage();
            if (page == null)
                return;

            // A single page has no folder, so the folder descriptor is null.
            OnPageNodeSelected(
                new CrawledPageEventArgs(
                    page, (FolderDescriptor)null)
                );
        }
        #region IPageNodeSelector Members

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;
        protected void OnPageNodeSelected(CrawledPageEventArgs e) {
            EventHandler<CrawledPageEventArgs> handler = PageNodeSelected;
            if (handler != null)
                handler(this, e);
        }
        public void SelectNode(CrawledPage page) {

        }

        public void SelectNode(Uri uri) {

        }
        #endregion

        #region ICrawlSessionViewer Members
        public CrawlingSession CrawlSession { get { return this.crawlSession; } }
        public BrameVel.Spider.ISiteCrawler Crawler { get { return null; } }
        CrawlingSession ICrawlSessionViewer.CrawlSession {
            get { return this.CrawlSession; }
        }
        BrameVel.Spider.ISiteCrawler ICrawlSessionViewer.Crawler {
            get { return this.Crawler; }
        }
        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;
        #endregion

        public event EventHandler<CrawlCountsEventArgs> CountsComputed;
        protected void OnCountsComputed(CrawlCountsEventArgs e) {
            EventHandler<CrawlCountsEventArgs> handler = CountsComputed;
            // The handlers are queued to the thread pool and run asynchronously, so the caller
            // does not wait for them and they run off the UI thread.
            if (handler != null)
                System.Threading.ThreadPool.QueueUserWorkItem(state => handler(this, e));
        }

    }

}
