using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Collections;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using System.ComponentModel;

namespace BrameVel.WinFormGui.Controls
{
	public partial class SuggestionTreeLinks : UserControl, ISuggestionTreeLinksView, Forms.IView
	{
		private readonly SuggestionTreeLinksController controller;
		private Aga.Controls.Tree.TreeModel model;
		private SuggestionTreeLinksModelBuilder builder;
		private BrameVel.WinFormGui.Controls.SuggTreeStuff.ITreeModelHandler<ISuggNodeLink> modelHandler;
		private Font italicFont;
		private Font italicBaseFont;

		public bool ShowTopItemChars { get; set; }
		public bool ShowTopItemWords { get; set; }
		public bool ShowSourceUrl { get; set; }
		public bool ShowDestinationUrl { get; set; }
		public bool ShowAnchorText { get; set; }
		public bool ShowNoFollow { get; set; }
		public bool ShowSponsored { get; set; }
		public bool ShowUgc { get; set; }
		public bool ShowCanPassPR { get; set; }
		public bool ShowDestinationReceivesPR { get; set; }
		public bool ShowDestinationWastesPR { get; set; }
		public bool ShowTitle { get; set; }
		public bool ShowLinkType { get; set; }

		BrameVel.BL.DataExtraction.IPropertyInfoRetriever propertyInfoRetriever = new BrameVel.BL.DataExtraction.StandardPropertyInfoRetriever();

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Custom Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="SuggestionTreeLinks" /> class.
		/// </summary>
		public SuggestionTreeLinks()
		{
			controller = new SuggestionTreeLinksController( this );
			synchronizationContext = SynchronizationContext.Current;
			if(synchronizationContext == null) {
				synchronizationContext = new SynchronizationContext();
			}

			InitializeComponent();

			pieChart.MinDistanceFromBorder = 50;

			controller.ChartRatioWH = (double)pieChart.Width / pieChart.Height;
			splitContainer.Panel1.ClientSizeChanged += new EventHandler( Panel1_ClientSizeChanged );
			Panel1_ClientSizeChanged( this, EventArgs.Empty );

			var modelBitmapProvider = new BrameVel.WinFormGui.Controls.SuggTreeStuff.TreeModelBitmapProviderWin();
			builder = new SuggestionTreeLinksModelBuilder( modelBitmapProvider );
			builder.PercentageChanged += new EventHandler<BL.ProgressionEventArgs>( builder_PercentageChanged );

			nodeTextBoxText.DrawText += new EventHandler<DrawEventArgs>( nodeTextBoxText_DrawText );

			pieChart.GraphClicked += new EventHandler( PieChart_GraphClicked );
			pieChart.NavigateEnabled = true;
			pieChart.BorderStyle = BorderStyle.None;
			pieChart.LegendPosition = LegendPositionEnum.Bottom;
		}

		/// <summary>
		/// Fits the pie chart into the pie panel, centred, with the width to height ratio taken at
		/// construction; nothing is laid out while the panel is hidden.
		/// </summary>
		private void Panel1_ClientSizeChanged( object sender, EventArgs e )
		{
			if(splitContainer.Panel1Collapsed) return;

			var clientRect = splitContainer.Panel1.ClientRectangle;
			var h = clientRect.Height - 6;
			var w = (int)Math.Round( h * controller.ChartRatioWH );

			var size = pieChart.MinimumSize;
			if(h < size.Height) h = size.Height;
			if(w < size.Width) w = size.Width;
			if(w > clientRect.Width) w = clientRect.Width;

			var left = ( clientRect.Width - w ) / 2;
			if(left < 0) left = 3;

			pieChart.Location = new Point( left, 3 );
			pieChart.Size = new Size( w, h );
		}

		private void PieChart_GraphClicked( object sender, EventArgs e )
		{
			if(!pieChart.NavigateEnabled) return;
			int idx = pieChart.HighlightedPieIndex;
			SelectNode( idx );
		}

		public void SelectNode( int idx )
		{
			if(idx == -1) return;
			SafeGui.SafePost( () =>
			{
				var node = ((TreeModel)treeViewAdv.Model).Nodes[idx];
				var nodeAdv = treeViewAdv.FindNodeByTag( node );
				treeViewAdv.SelectedNode = nodeAdv;
				nodeAdv.Expand();
				treeViewAdv.EnsureVisible( nodeAdv );
			} );
		}

		private void nodeTextBoxText_DrawText( object sender, DrawEventArgs e )
		{
			if(e.Node == null) return;
			SuggNodeLink slink = e.Node.Tag as SuggNodeLink;
			if(slink == null) return;
			if(slink.IsDummy) {
				if(italicFont == null || italicBaseFont != e.Font) {
					if(italicFont != null) italicFont.Dispose();
					italicBaseFont = e.Font;
					italicFont = new Font( e.Font, System.Drawing.FontStyle.Italic );
				}
				e.Font = italicFont;
				if(e.Node.IsSelected) return;
				e.TextColor = Color.Gray;
			}
		}

		public bool UseValues
		{
			get
			{
				return pieChart.UseValues;
			}
			set
			{
				pieChart.UseValues = value;
			}
		}

		#endregion // Custom Initialization

		public void SetPieChartParameters( BreakDownPie.PieChartParameters<string, Spider.Links.LinkDescriptor> pieChartParams )
		{
			pieChart.SetParameters( pieChartParams );
			controller.LabelFunc = pieChartParams.LabelFunc;
		}

		public void SetPieChartLegendVisibility( bool visible )
		{
			pieChart.ShowLegend = visible;
		}

		public void SetEmptyTextFuncText( Func<string> emptyTextFunc )
		{
			controller.EmptyTextFunc = emptyTextFunc;
		}

		public void GraphPieChart()
		{
			if(pieChart != null) pieChart.GraphBreakDown();
		}
		
		public void TakeDistributionBreakdown( BL.Links.LinkFinder linkFinder )
		{
			if(pieChart != null) pieChart.TakeDistributionBreakdown( linkFinder );
		}

		#region SetColumnVisibility

		private static void SetColumnVisibility( bool showIt, NodeControl nodeControl )
		{
			TreeColumn treeColumn = nodeControl.ParentColumn;
			TreeViewAdv treeView = nodeControl.Parent;

			treeColumn.IsVisible = showIt;
			// in most use cases you would like to remove invisible columns and corresponding node controls
			if(!showIt) {
				nodeControl.ParentColumn = null;
				// in most use cases you would like to remove corresponding node controls
				treeView.Columns.Remove( treeColumn );
				treeView.NodeControls.Remove( nodeControl );
			}
		}
		#endregion // SetColumnVisibility

		public void SetDictionary( Dictionary<string, List<Spider.Links.LinkDescriptor>> dic, int preComputedTotal)
		{
			controller.SetDictionary( dic,preComputedTotal );
		}

		public void DoCreateHandle()
		{
			IntPtr dummyRealHandle = IntPtr.Zero;
			if(!this.IsHandleCreated) dummyRealHandle = this.Handle;
		}

		public void SetTxtGroupsText( string text )
		{
			SafeGui.SetToolStripItemText( this, tsTxtGroups, text );
		}
		public void SetTxtLinksFoundText( string text )
		{
			SafeGui.SetToolStripItemText( this, tsTxtLinksFound, text );
		}

		public void SetDupValueName( Func<string> dupValueNameFunc )
		{
			if(IsDisposed) return;
			controller.DupValueNameFunc = dupValueNameFunc;
			if(dupValueNameFunc != null) treeColName.Header = dupValueNameFunc();
		}

		public void SetAllColumnsVisibility()
		{
			SetColumnVisibility( ShowTopItemChars, nodeIntegerTextBoxTopChars );
			SetColumnVisibility( ShowTopItemWords, nodeIntegerTextBoxTopWords );
			SetColumnVisibility( ShowSourceUrl, nodeTextBoxSourceUrl );
			SetColumnVisibility( ShowDestinationUrl, nodeTextBoxDestinationUrl );
			SetColumnVisibility( ShowAnchorText, nodeTextBoxAnchorText );
			SetColumnVisibility( ShowNoFollow, nodeIconNoFollow );
			SetColumnVisibility( ShowSponsored, nodeIconSponsored );
			SetColumnVisibility( ShowUgc, nodeIconUgc );
			SetColumnVisibility( ShowCanPassPR, nodeIconCanPassPR );
			SetColumnVisibility( ShowDestinationReceivesPR, nodeIconDestinationReceivesPR );
			SetColumnVisibility( ShowDestinationWastesPR, nodeIconDestinationWastesPR );
			SetColumnVisibility( ShowTitle, nodeTextTitle );
			SetColumnVisibility( ShowLinkType, nodeTextLinkType );
		}
		#region Event handling from the builder.
		private void builder_PercentageChanged( object sender, BL.ProgressionEventArgs e )
		{
			SafeExpandFirst();
			SafeTreeResume();
			SafeTreeSuspend();

			pbLoad.Controller.Percentage = e.Percentage;
		}
		#endregion

		private void SafeExpandFirst()
		{
			if(first != null) return;
			SynchronizationContextTrait.SafePost( synchronizationContext, obj =>
			{
				lock(treeViewAdv) {
					if(first != null) {
						return;
					}
					if(treeViewAdv.AllNodes == null) return;
					first = treeViewAdv.AllNodes.FirstOrDefault();
					if(first != null) {
						treeViewAdv.SelectedNode = first;
						first.Expand();
						treeViewAdv.EnsureVisible( first );
					}
				}
			}, null );
		}

		protected override void OnLoad( System.EventArgs e )
		{
			base.OnLoad( e );
			controller.OnLoad();
		}

		public bool IsDesignMode
		{
			get
			{
				return this.DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime;
			}
		}
		#region Clear Suggesion Info

		public void PieChartVisibility( bool visible )
		{
			SafeGui.SetSplitContainerPanel1Collapsed( splitContainer, !visible );
		}

		public void PrepareIfNeeded()
		{
			controller.PrepareIfNeeded();
		}

		public void StopPartialProgressIfAny()
		{
			builder.Stop();
		}

		public void InvalidateOldModel()
		{
			first = null;
			controller.InvalidateOldModel();
		}

		public void StopBuilder()
		{
			builder.Stop();
		}

		public void CreateNewModel()
		{
			var model = new TreeModel();

			this.model = model;
		}

		#endregion // Clear Suggesion Info

		#region Set IsSelected and IsRated
		public void SetIsSelectedFunc( Func<bool> isSelectedFunc )
		{
			controller.SetIsSelectedFunc( isSelectedFunc );
		}
		#endregion

		#region Progress Bar Management
		protected override void OnResize( EventArgs e )
		{
			SetLoadProgressPosition();
			base.OnResize( e );
		}

		public void SetLoadProgressPosition()
		{
			Size cr = this.ClientSize;
			Size loadSize = pbLoad.Size;
			Point loadPoint = new Point(
				( cr.Width - loadSize.Width ) / 2 - splitContainer.SplitterDistance,
				( cr.Height - loadSize.Height ) / 2 );
			pbLoad.Location = loadPoint;
		}

		public void SetWaitCursor()
		{
			this.Cursor = Cursors.WaitCursor;
		}

		public void SetProgressBarToMaxValue()
		{
			SafeGui.ProgressBarSetValue( pbLoad, pbLoad.Maximum );
		}
		#endregion

		#region Model creation for the TreeView
		public void BuildModel()
		{
			if(!ShowTopItemChars &&
				!ShowTopItemWords &&
				!ShowSourceUrl &&
				!ShowDestinationUrl &&
				!ShowAnchorText &&
				!ShowNoFollow &&
				!ShowSponsored &&
				!ShowUgc &&
				!ShowCanPassPR &&
				!ShowDestinationReceivesPR &&
				!ShowDestinationWastesPR &&
				!ShowTitle &&
				!ShowLinkType) {
				SynchronizationContextTrait.SafeSend( synchronizationContext, obj => treeViewAdv.UseColumns = false, null );
			} else {
				SynchronizationContextTrait.SafeSend( synchronizationContext, obj => treeViewAdv.UseColumns = true, null );
			}

			SafeGui.ProgressBarSetValue( pbLoad, 0 );
			SafeGui.ProgressBarSetVisible( pbLoad, true );
			var model = new TreeModel();
			this.model = model;

			SafeTreeSuspend();
			SafeTreeBind( model );
			SafeTreeResume();
			SafeTreeSuspend();
			if(controller.Dic != null) {
				builder.Stop();
				builder.EmptyTextFunc = controller.EmptyTextFunc;
				builder.LabelFunc = controller.LabelFunc;
				builder.ShowTopItemWords = ShowTopItemWords;
				modelHandler = new BrameVel.WinFormGui.Controls.SuggTreeStuff.TreeModelHanderWin<ISuggNodeLink, SuggNodeLink>( model );
				builder.SetModelHandler( modelHandler );

				builder.Start( controller.Dic,controller.PreComputedTotal );
			}
			SafeTreeResume();
		}

		void SafeTreeBind( Aga.Controls.Tree.TreeModel model )
		{
			SafeGui.SafeTreeBind( treeViewAdv, model );
		}

		void SafeTreeResume()
		{
			SafeGui.SafeTreeResume( treeViewAdv );
		}

		void SafeTreeSuspend()
		{
			SafeGui.SafeTreeSuspend( treeViewAdv );
		}
		#endregion // Tree View Model Creation

		#region Progress Bar Utility Methods
		public void ElapsedOneLastTime()
		{
			if(pbLoad != null && !pbLoad.IsDisposed) {
				SynchronizationContextTrait.SafePost( synchronizationContext, obj =>
				{
					if(pbLoad == null || pbLoad.IsDisposed) return;
					IntPtr dummyRealHandle = IntPtr.Zero;
					if(!this.IsHandleCreated) dummyRealHandle = this.Handle;
					pbLoad.Visible = false;
				}, null );
			}
		}

		/// <summary>
		/// We are done with the building of the suggestion tree. It is time to reset the cursor back to . . . (default).
		/// </summary>
		public void SuggestionTree_DataIsReady()
		{
			SynchronizationContextTrait.SafePost( synchronizationContext, obj =>
			{
				this.Cursor = Cursors.Default;
			}, null );
		}

		SynchronizationContext synchronizationContext;

		#endregion // Progress Bar Utility Methods

		Aga.Controls.Tree.TreeNodeAdv first;

		private void treeViewAdv_SelectionChanged( object sender, EventArgs e )
		{
			#region called when the tree selection changes
			TreeNodeAdv selectedNode = treeViewAdv.SelectedNode;
			Spider.Links.LinkDescriptor link = null;
			if(selectedNode != null) {
				SuggNodeLink suggNodeLink = selectedNode.Tag as SuggNodeLink;
				if(suggNodeLink != null) {
					link = suggNodeLink.Tag as Spider.Links.LinkDescriptor;
					if(link == null) {
						var sg = suggNodeLink.Tag as List<Spider.Links.LinkDescriptor>;
						if(sg != null && sg.Count != 0) link = sg[0];
					}
				}
			}
			BrameVel.Spider.DB.Entities.CrawledPage selPage = link != null ? link.SourcePage : null;
			controller.OnPageNodeSelected( sender, new Spider.Events.CrawledPageEventArgs( selPage, null ) );
			#endregion
		}

		public void CopyToClipboard( string text )
		{
			Helpers.SafeClipboard.SetText( this, text );
		}

		public BrameVel.Spider.DB.Entities.CrawledPage GetSelectedPage()
		{
			return GetSelectedPage( true );
		}

		public BrameVel.Spider.DB.Entities.CrawledPage GetSelectedPage( bool alsoInList )
		{
			if(treeViewAdv.SelectedNode == null) return null;
			SuggNodeLink suggNodeLink = treeViewAdv.SelectedNode.Tag as SuggNodeLink;
			if(suggNodeLink == null) return null;
			Spider.Links.LinkDescriptor link = GetSelectedLink();
			BrameVel.Spider.DB.Entities.CrawledPage retval = link != null ? link.SourcePage : null;
			// if null, perhaps it is a group and we need to point to the page from the first sublink
			if(retval == null && alsoInList) {
				var sg = suggNodeLink.Tag as List<Spider.Links.LinkDescriptor>;
				if(sg != null && sg.Count != 0) retval = sg[0].SourcePage;
			}
			return retval;
		}

		public Spider.Links.LinkDescriptor GetSelectedLink()
		{
			if(treeViewAdv.SelectedNode == null) return null;
			SuggNodeLink suggNodeLink = treeViewAdv.SelectedNode.Tag as SuggNodeLink;
			if(suggNodeLink == null) return null;
			var extractedLinkWithSourceRef = suggNodeLink.Tag as Spider.Links.LinkDescriptor;
			return extractedLinkWithSourceRef;
		}

		#region ContextMenuStrip and Children
		private void miCopySourceURL_Click( object sender, EventArgs e )
		{
			controller.CopySourceURL();
		}

		private void miBrowseSourceURL_Click( object sender, EventArgs e )
		{
			controller.BrowseSourceURL( Handle );
		}

		private void miCopyDestinationURL_Click( object sender, EventArgs e )
		{
			controller.CopyDestinationURL();
		}

		private void miBrowseDestinationURL_Click( object sender, EventArgs e )
		{
			controller.BrowseDestinationURL( Handle );
		}

		private void miShowInCode_Click( object sender, EventArgs e )
		{
			controller.OnShowInSomewhere( controller.OnShowInCode );
		}

		private void miShowInDOM_Click( object sender, EventArgs e )
		{
			controller.OnShowInSomewhere( controller.OnShowInDom );
		}

		private void miCopyKey_Click( object sender, EventArgs e )
		{
			controller.CopyKey();
		}
		#endregion

		#region treeViewAdv_MouseUp
		private void treeViewAdv_MouseUp( object sender, MouseEventArgs e )
		{
			if(e.Button == MouseButtons.Right) {
				// Point where the mouse is clicked.
				treeViewAdv.SelectedNode = treeViewAdv.GetNodeAt( e.Location );
				// If there is not a selected element in the tree view, then there is no context menu to show.
				if(treeViewAdv.SelectedNode != null) {
					SuggNodeLink suggNodeLink = treeViewAdv.SelectedNode.Tag as SuggNodeLink;
					if(suggNodeLink == null) return;

					var selPage = GetSelectedPage(false);
					if(selPage != null || !suggNodeLink.MyIsLeaf) {
						List<ToolStripItem> menuItems = ChoseMenuItemsForPage( selPage );
						SiteTree.SetMenuItemsVisibility( contextMenuStrip, menuItems );
						contextMenuStrip.Show( treeViewAdv, e.Location );
					}
				}
			}
		}

		private List<ToolStripItem> ChoseMenuItemsForPage( BrameVel.Spider.DB.Entities.CrawledPage page )
		{
			List<ToolStripItem> retval = new List<ToolStripItem>();

			if(page != null) {
			retval.Add( miCopySourceURL );
			retval.Add( miBrowseSourceURL );
			retval.Add( miCopyDestinationURL );
			retval.Add( miBrowseDestinationURL );
			retval.Add( miShowInCode );
				retval.Add( miShowInDOM );
			} else {
				retval.Add( miCopyKey );
			}

			return retval;
		}
		#endregion

		private void tsbtnExportToExcel_Click( object sender, EventArgs e )
		{
			controller.ExportToExcel();
		}

		private void tsBtnExportToCvs_Click( object sender, EventArgs e )
		{
			controller.ExportToCsv();
		}

		public SuggestionTreeLinksController ItsController
		{
			get
			{
				return controller;
			}
		}

		string ISuggestionTreeLinksView.GetSelectedKey()
		{
			if(treeViewAdv.SelectedNode == null) return null;
			SuggNodeLink suggNodeLink = treeViewAdv.SelectedNode.Tag as SuggNodeLink;
			if(suggNodeLink == null) return null;
			if(suggNodeLink.MyIsLeaf) return null;
			return suggNodeLink.GroupValue;
		}

		System.Collections.Generic.ICollection<ISuggNodeLink> ISuggestionTreeLinksView.GetRows2Export()
		{
			var retval = new List<ISuggNodeLink>();

			foreach(Node n in this.model.Root.Nodes) // these are group suggestions
			{
				foreach(ISuggNodeLink rw in n.Nodes) // these are extracted links
				{
					retval.Add( rw );
				}
			}

			return retval;
		}
		System.Collections.Generic.IEnumerable<BrameVel.WinFormGui.Controls.DataGridViewExStuff.IColumnWrapper>	    ISuggestionTreeLinksView.GetColumns()
		{
			var retval = new List<BrameVel.WinFormGui.Controls.DataGridViewExStuff.IColumnWrapper>();
			
			retval.Add( new BrameVel.WinFormGui.Controls.SuggTreeStuff.ColumnWrapperTreeColumnDummy<ISuggNodeLink>() { ItsType = typeof( string ) } );

			foreach(Aga.Controls.Tree.NodeControls.NodeControl nc in treeViewAdv.NodeControls)
			{
				var col = nc.ParentColumn;
				if(col == null) continue;
				var bc = nc as Aga.Controls.Tree.NodeControls.BindableControl;
				if(bc == null) continue;

				Type type;
				if(nc is Aga.Controls.Tree.NodeControls.NodeIntegerTextBox) {
					type = typeof( int );
				} else if(nc is Aga.Controls.Tree.NodeControls.NodeTextBox) {
					type = typeof( string );
				} else if(nc is Aga.Controls.Tree.NodeControls.NodeIcon) {
					if(bc.DataPropertyName.EndsWith( "Img" )) {
						type = typeof( Boolean? );
					} else {
						continue;
					}
				} else {
					continue;
				}
				retval.Add( new BrameVel.WinFormGui.Controls.SuggTreeStuff.ColumnWrapperWinTreeColumn( col, bc ) { ItsType = type  } );
			}

			return retval;
		}

		BrameVel.WinFormGui.Controls.DataGridViewExStuff.IColumnExporter<ISuggNodeLink> ISuggestionTreeLinksView.CreateDataBoundColumnExporter( BrameVel.WinFormGui.Controls.DataGridViewExStuff.IColumnWrapper col )
		{
			var tcol = (Aga.Controls.Tree.TreeColumn)col.NativeColumn;
			var systype = typeof( ISuggNodeLink );
			var dataPropName = col.DataPropertyName;
			if(dataPropName == "Text") dataPropName = "GroupedValue";
			var pinfo = propertyInfoRetriever.RetrievePropertyInfo( dataPropName, systype );
			var provider = new BrameVel.WinFormGui.Controls.DataGridViewExStuff.CellValueProviders.BoundedColumnCellValueProvider<ISuggNodeLink>( pinfo );
			
			var retval = new BrameVel.WinFormGui.Controls.DataGridViewExStuff.TreeColumnExporter<ISuggNodeLink>( tcol, provider ) { ColType = col.ItsType, Format = col.Format };
			return retval;
		}

		System.IntPtr ISuggestionTreeLinksView.GetFormHandle()
		{
			return this.Handle;
		}

		object ISuggestionTreeLinksView.GetOwnerView()
		{
			return this;
		}
		object ISuggestionTreeLinksView.GetOwnerParentView()
		{
			return this.Parent;
		}

		#region IView implementation
		public Forms.IController Controller
		{
			get
			{
				return controller;
			}
			set
			{
			}
		}
		#endregion // IView implementation

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if(disposing && (components != null)) {
				components.Dispose();
			}
			controller.Dispose();
			if(disposing && italicFont != null) {
				italicFont.Dispose();
				italicFont = null;
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SuggestionTreeLinks ) );
			this.treeViewAdv = new Aga.Controls.Tree.TreeViewAdv();
			this.treeColName = new Aga.Controls.Tree.TreeColumn();
			this.treeColTopChars = new Aga.Controls.Tree.TreeColumn();
			this.treeColTopWords = new Aga.Controls.Tree.TreeColumn();
			this.treeColSourceUrl = new Aga.Controls.Tree.TreeColumn();
			this.treeColDestinationUrl = new Aga.Controls.Tree.TreeColumn();
			this.treeColAnchorText = new Aga.Controls.Tree.TreeColumn();
			this.treeColCanPassPR = new Aga.Controls.Tree.TreeColumn();
			this.treeColDestinationReceivesPR = new Aga.Controls.Tree.TreeColumn();
			this.treeColDestinationWastesPR = new Aga.Controls.Tree.TreeColumn();
			this.treeColLinkType = new Aga.Controls.Tree.TreeColumn();
			this.treeColNoFollow = new Aga.Controls.Tree.TreeColumn();
			this.treeColSponsored = new Aga.Controls.Tree.TreeColumn();
			this.treeColUgc = new Aga.Controls.Tree.TreeColumn();
			this.treeColTitle = new Aga.Controls.Tree.TreeColumn();
			this.nodeStateIcon = new Aga.Controls.Tree.NodeControls.NodeStateIcon();
			this.nodeTextBoxText = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.nodeIntegerTextBoxTopChars = new Aga.Controls.Tree.NodeControls.NodeIntegerTextBox();
			this.nodeIntegerTextBoxTopWords = new Aga.Controls.Tree.NodeControls.NodeIntegerTextBox();
			this.nodeTextBoxSourceUrl = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.nodeTextBoxDestinationUrl = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.nodeTextBoxAnchorText = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.nodeIconCanPassPR = new Aga.Controls.Tree.NodeControls.NodeIcon();
			this.nodeIconDestinationReceivesPR = new Aga.Controls.Tree.NodeControls.NodeIcon();
			this.nodeIconDestinationWastesPR = new Aga.Controls.Tree.NodeControls.NodeIcon();
			this.nodeTextLinkType = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.nodeIconNoFollow = new Aga.Controls.Tree.NodeControls.NodeIcon();
			this.nodeIconSponsored = new Aga.Controls.Tree.NodeControls.NodeIcon();
			this.nodeIconUgc = new Aga.Controls.Tree.NodeControls.NodeIcon();
			this.nodeTextTitle = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip( this.components );
			this.miCopySourceURL = new System.Windows.Forms.ToolStripMenuItem();
			this.miBrowseSourceURL = new System.Windows.Forms.ToolStripMenuItem();
			this.miCopyDestinationURL = new System.Windows.Forms.ToolStripMenuItem();
			this.miBrowseDestinationURL = new System.Windows.Forms.ToolStripMenuItem();
			this.miShowInCode = new System.Windows.Forms.ToolStripMenuItem();
			this.miShowInDOM = new System.Windows.Forms.ToolStripMenuItem();
			this.miCopyKey = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTip = new System.Windows.Forms.ToolTip( this.components );
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.tsLblGroups = new System.Windows.Forms.ToolStripLabel();
			this.tsTxtGroups = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsLblLinksFound = new System.Windows.Forms.ToolStripLabel();
			this.tsTxtLinksFound = new System.Windows.Forms.ToolStripTextBox();
			this.tsLblSpring = new ToolStripSpringLabel();
			this.tsbtnExportToExcel = new System.Windows.Forms.ToolStripButton();
			this.tsBtnExportToCvs = new System.Windows.Forms.ToolStripButton();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.pieChart = new BrameVel.WinFormGui.Controls.BreakDownPie.BreakDownPieGraphStringLinks();
			this.pbLoad = new TextProgressBar();
			this.contextMenuStrip.SuspendLayout();
			this.toolStrip.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.splitContainer ) ).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.SuspendLayout();
			//
			// treeViewAdv
			//
			resources.ApplyResources( this.treeViewAdv, "treeViewAdv" );
			this.treeViewAdv.BackColor = System.Drawing.SystemColors.Window;
			this.treeViewAdv.BackColor2 = System.Drawing.SystemColors.Window;
			this.treeViewAdv.BackgroundPaintMode = Aga.Controls.Tree.BackgroundPaintMode.OnlyEmptyViewArea;
			this.treeViewAdv.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeViewAdv.Columns.Add( this.treeColName );
			this.treeViewAdv.Columns.Add( this.treeColTopChars );
			this.treeViewAdv.Columns.Add( this.treeColTopWords );
			this.treeViewAdv.Columns.Add( this.treeColSourceUrl );
			this.treeViewAdv.Columns.Add( this.treeColDestinationUrl );
			this.treeViewAdv.Columns.Add( this.treeColAnchorText );
			this.treeViewAdv.Columns.Add( this.treeColCanPassPR );
			this.treeViewAdv.Columns.Add( this.treeColDestinationReceivesPR );
			this.treeViewAdv.Columns.Add( this.treeColDestinationWastesPR );
			this.treeViewAdv.Columns.Add( this.treeColLinkType );
			this.treeViewAdv.Columns.Add( this.treeColNoFollow );
			this.treeViewAdv.Columns.Add( this.treeColSponsored );
			this.treeViewAdv.Columns.Add( this.treeColUgc );
			this.treeViewAdv.Columns.Add( this.treeColTitle );
			this.treeViewAdv.DefaultToolTipProvider = null;
			this.treeViewAdv.DragDropMarkColor = System.Drawing.Color.Black;
			this.treeViewAdv.HighlightColorActive = System.Drawing.SystemColors.Highlight;
			this.treeViewAdv.HighlightColorInactive = System.Drawing.SystemColors.InactiveBorder;
			this.treeViewAdv.LineColor = System.Drawing.SystemColors.ControlDark;
			this.treeViewAdv.Model = null;
			this.treeViewAdv.Name = "treeViewAdv";
			this.treeViewAdv.NodeControls.Add( this.nodeStateIcon );
			this.treeViewAdv.NodeControls.Add( this.nodeTextBoxText );
			this.treeViewAdv.NodeControls.Add( this.nodeIntegerTextBoxTopChars );
			this.treeViewAdv.NodeControls.Add( this.nodeIntegerTextBoxTopWords );
			this.treeViewAdv.NodeControls.Add( this.nodeTextBoxSourceUrl );
			this.treeViewAdv.NodeControls.Add( this.nodeTextBoxDestinationUrl );
			this.treeViewAdv.NodeControls.Add( this.nodeTextBoxAnchorText );
			this.treeViewAdv.NodeControls.Add( this.nodeIconCanPassPR );
			this.treeViewAdv.NodeControls.Add( this.nodeIconDestinationReceivesPR );
			this.treeViewAdv.NodeControls.Add( this.nodeIconDestinationWastesPR );
			this.treeViewAdv.NodeControls.Add( this.nodeTextLinkType );
			this.treeViewAdv.NodeControls.Add( this.nodeIconNoFollow );
			this.treeViewAdv.NodeControls.Add( this.nodeIconSponsored );
			this.treeViewAdv.NodeControls.Add( this.nodeIconUgc );
			this.treeViewAdv.NodeControls.Add( this.nodeTextTitle );
			this.treeViewAdv.OnVisibleOverride = null;
			this.treeViewAdv.SelectedNode = null;
			this.treeViewAdv.ShowNodeToolTips = true;
			this.treeViewAdv.UseColumns = true;
			this.treeViewAdv.SelectionChanged += new System.EventHandler( this.treeViewAdv_SelectionChanged );
			this.treeViewAdv.MouseUp += new System.Windows.Forms.MouseEventHandler( this.treeViewAdv_MouseUp );
			// 
			// treeColName
			// 
			resources.ApplyResources( this.treeColName, "treeColName" );
            this.treeColName.SortOrder = System.Windows.Forms.SortOrder.None;
			// 
			// treeColTopChars
			// 
			resources.ApplyResources( this.treeColTopChars, "treeColTopChars" );
            this.treeColTopChars.SortOrder = System.Windows.Forms.SortOrder.None;
			this.treeColTopChars.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// treeColTopWords
			// 
			resources.ApplyResources( this.treeColTopWords, "treeColTopWords" );
            this.treeColTopWords.SortOrder = System.Windows.Forms.SortOrder.None;
			this.treeColTopWords.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// treeColSourceUrl
			// 
			resources.ApplyResources( this.treeColSourceUrl, "treeColSourceUrl" );
            this.treeColSourceUrl.SortOrder = System.Windows.Forms.SortOrder.None;
			// 
			// treeColDestinationUrl
			// 
			resources.ApplyResources( this.treeColDestinationUrl, "treeColDestinationUrl" );
            this.treeColDestinationUrl.SortOrder = System.Windows.Forms.SortOrder.None;
			// 
			// treeColAnchorText
			// 
			resources.ApplyResources( this.treeColAnchorText, "treeColAnchorText" );
            this.treeColAnchorText.SortOrder = System.Windows.Forms.SortOrder.None;
			// 
			// treeColCanPassPR
			// 
			resources.ApplyResources( this.treeColCanPassPR, "treeColCanPassPR" );
            this.treeColCanPassPR.SortOrder = System.Windows.Forms.SortOrder.None;
			this.treeColCanPassPR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// treeColDestinationReceivesPR
			// 
			resources.ApplyResources( this.treeColDestinationReceivesPR, "treeColDestinationReceivesPR" );
            this.treeColDestinationReceivesPR.SortOrder = System.Windows.Forms.SortOrder.None;
			this.treeColDestinationReceivesPR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// treeColDestinationWastesPR
			// 
			resources.ApplyResources( this.treeColDestinationWastesPR, "treeColDestinationWastesPR" );
            this.treeColDestinationWastesPR.SortOrder = System.Windows.Forms.SortOrder.None;
			this.treeColDestinationWastesPR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// treeColLinkType
			// 
			resources.ApplyResources( this.treeColLinkType, "treeColLinkType" );
            this.treeColLinkType.SortOrder = System.Windows.Forms.SortOrder.None;
			// 
			// treeColNoFollow
			// 
			resources.ApplyResources( this.treeColNoFollow, "treeColNoFollow" );
            this.treeColNoFollow.SortOrder = System.Windows.Forms.SortOrder.None;
			this.treeColNoFollow.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// treeColSponsored
			// 
			resources.ApplyResources( this.treeColSponsored, "treeColSponsored" );
            this.treeColSponsored.SortOrder = System.Windows.Forms.SortOrder.None;
			this.treeColSponsored.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// treeColUgc
			// 
			resources.ApplyResources( this.treeColUgc, "treeColUgc" );
            this.treeColUgc.SortOrder = System.Windows.Forms.SortOrder.None;
			this.treeColUgc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// treeColTitle
			// 
			resources.ApplyResources( this.treeColTitle, "treeColTitle" );
            this.treeColTitle.SortOrder = System.Windows.Forms.SortOrder.None;
			// 
			// nodeStateIcon
			// 
			this.nodeStateIcon.DataPropertyName = "Image";
			this.nodeStateIcon.LeftMargin = 1;
			this.nodeStateIcon.ParentColumn = this.treeColName;
			this.nodeStateIcon.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
			// 
			// nodeTextBoxText
			// 
			this.nodeTextBoxText.DataPropertyName = "Text";
			this.nodeTextBoxText.IncrementalSearchEnabled = true;
			this.nodeTextBoxText.LeftMargin = 3;
			this.nodeTextBoxText.ParentColumn = this.treeColName;
			this.nodeTextBoxText.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
			// 
			// nodeIntegerTextBoxTopChars
			// 
			this.nodeIntegerTextBoxTopChars.DataPropertyName = "TopItemChars";
			this.nodeIntegerTextBoxTopChars.IncrementalSearchEnabled = true;
			this.nodeIntegerTextBoxTopChars.LeftMargin = 3;
			this.nodeIntegerTextBoxTopChars.ParentColumn = this.treeColTopChars;
			this.nodeIntegerTextBoxTopChars.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// nodeIntegerTextBoxTopWords
			// 
			this.nodeIntegerTextBoxTopWords.DataPropertyName = "TopItemWords";
			this.nodeIntegerTextBoxTopWords.IncrementalSearchEnabled = true;
			this.nodeIntegerTextBoxTopWords.LeftMargin = 3;
			this.nodeIntegerTextBoxTopWords.ParentColumn = this.treeColTopWords;
			this.nodeIntegerTextBoxTopWords.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// nodeTextBoxSourceUrl
			// 
			this.nodeTextBoxSourceUrl.DataPropertyName = "SourceUrl";
			this.nodeTextBoxSourceUrl.IncrementalSearchEnabled = true;
			this.nodeTextBoxSourceUrl.LeftMargin = 3;
			this.nodeTextBoxSourceUrl.ParentColumn = this.treeColSourceUrl;
			// 
			// nodeTextBoxDestinationUrl
			// 
			this.nodeTextBoxDestinationUrl.DataPropertyName = "DestinationUrl";
			this.nodeTextBoxDestinationUrl.IncrementalSearchEnabled = true;
			this.nodeTextBoxDestinationUrl.LeftMargin = 3;
			this.nodeTextBoxDestinationUrl.ParentColumn = this.treeColDestinationUrl;
			// 
			// nodeTextBoxAnchorText
			// 
			this.nodeTextBoxAnchorText.DataPropertyName = "AnchorText";
			this.nodeTextBoxAnchorText.IncrementalSearchEnabled = true;
			this.nodeTextBoxAnchorText.LeftMargin = 3;
			this.nodeTextBoxAnchorText.ParentColumn = this.treeColAnchorText;
			// 
			// nodeIconCanPassPR
			// 
			this.nodeIconCanPassPR.DataPropertyName = "CanPassPRImg";
			this.nodeIconCanPassPR.LeftMargin = 18;
			this.nodeIconCanPassPR.ParentColumn = this.treeColCanPassPR;
			this.nodeIconCanPassPR.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
			// 
			// nodeIconDestinationReceivesPR
			// 
			this.nodeIconDestinationReceivesPR.DataPropertyName = "DestinationReceivesPRImg";
			this.nodeIconDestinationReceivesPR.LeftMargin = 18;
			this.nodeIconDestinationReceivesPR.ParentColumn = this.treeColDestinationReceivesPR;
			this.nodeIconDestinationReceivesPR.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
			// 
			// nodeIconDestinationWastesPR
			// 
			this.nodeIconDestinationWastesPR.DataPropertyName = "DestinationWastesPRImg";
			this.nodeIconDestinationWastesPR.LeftMargin = 18;
			this.nodeIconDestinationWastesPR.ParentColumn = this.treeColDestinationWastesPR;
			this.nodeIconDestinationWastesPR.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
			// 
			// nodeTextLinkType
			// 
			this.nodeTextLinkType.DataPropertyName = "LinkType";
			this.nodeTextLinkType.IncrementalSearchEnabled = true;
			this.nodeTextLinkType.LeftMargin = 3;
			this.nodeTextLinkType.ParentColumn = this.treeColLinkType;
			// 
			// nodeIconNoFollow
			// 
			this.nodeIconNoFollow.DataPropertyName = "NoFollowImg";
			this.nodeIconNoFollow.LeftMargin = 18;
			this.nodeIconNoFollow.ParentColumn = this.treeColNoFollow;
			this.nodeIconNoFollow.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
			// 
			// nodeIconSponsored
			// 
			this.nodeIconSponsored.DataPropertyName = "SponsoredImg";
			this.nodeIconSponsored.LeftMargin = 18;
			this.nodeIconSponsored.ParentColumn = this.treeColSponsored;
			this.nodeIconSponsored.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
			// 
			// nodeIconUgc
			// 
			this.nodeIconUgc.DataPropertyName = "UgcImg";
			this.nodeIconUgc.LeftMargin = 18;
			this.nodeIconUgc.ParentColumn = this.treeColUgc;
			this.nodeIconUgc.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
			// 
			// nodeTextTitle
			// 
			this.nodeTextTitle.DataPropertyName = "Title";
			this.nodeTextTitle.IncrementalSearchEnabled = true;
			this.nodeTextTitle.LeftMargin = 3;
			this.nodeTextTitle.ParentColumn = this.treeColTitle;
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.miCopySourceURL,
            this.miBrowseSourceURL,
            this.miCopyDestinationURL,
            this.miBrowseDestinationURL,
            this.miShowInCode,
					this.miShowInDOM,
					this.miCopyKey} );
			this.contextMenuStrip.Name = "contextMenuStrip";
			resources.ApplyResources( this.contextMenuStrip, "contextMenuStrip" );
			// 
			// miCopySourceURL
			// 
			this.miCopySourceURL.Name = "miCopySourceURL";
			resources.ApplyResources( this.miCopySourceURL, "miCopySourceURL" );
			this.miCopySourceURL.Click += new System.EventHandler( this.miCopySourceURL_Click );
			// 
			// miBrowseSourceURL
			// 
			this.miBrowseSourceURL.Name = "miBrowseSourceURL";
			resources.ApplyResources( this.miBrowseSourceURL, "miBrowseSourceURL" );
			this.miBrowseSourceURL.Click += new System.EventHandler( this.miBrowseSourceURL_Click );
			// 
			// miCopyDestinationURL
			// 
			this.miCopyDestinationURL.Name = "miCopyDestinationURL";
			resources.ApplyResources( this.miCopyDestinationURL, "miCopyDestinationURL" );
			this.miCopyDestinationURL.Click += new System.EventHandler( this.miCopyDestinationURL_Click );
			// 
			// miBrowseDestinationURL
			// 
			this.miBrowseDestinationURL.Name = "miBrowseDestinationURL";
			resources.ApplyResources( this.miBrowseDestinationURL, "miBrowseDestinationURL" );
			this.miBrowseDestinationURL.Click += new System.EventHandler( this.miBrowseDestinationURL_Click );
			// 
			// miShowInCode
			// 
			this.miShowInCode.Name = "miShowInCode";
			resources.ApplyResources( this.miShowInCode, "miShowInCode" );
			this.miShowInCode.Click += new System.EventHandler( this.miShowInCode_Click );
			// 
			// miShowInDOM
			// 
			this.miShowInDOM.Name = "miShowInDOM";
			resources.ApplyResources( this.miShowInDOM, "miShowInDOM" );
			this.miShowInDOM.Click += new System.EventHandler( this.miShowInDOM_Click );
			// 
			// miCopyKey
			// 
			this.miCopyKey.Name = "miCopyKey";
			resources.ApplyResources( this.miCopyKey, "miCopyKey" );
			this.miCopyKey.Click += new System.EventHandler( this.miCopyKey_Click );
			// 
			// toolStrip
			// 
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.tsLblGroups,
            this.tsTxtGroups,
            this.toolStripSeparator1,
            this.tsLblLinksFound,
            this.tsTxtLinksFound,
					this.tsLblSpring,
					this.tsbtnExportToExcel,
					this.tsBtnExportToCvs} );
			resources.ApplyResources( this.toolStrip, "toolStrip" );
			this.toolStrip.Name = "toolStrip";
			// 
			// tsLblGroups
			// 
			this.tsLblGroups.Name = "tsLblGroups";
			resources.ApplyResources( this.tsLblGroups, "tsLblGroups" );
			// 
			// tsTxtGroups
			// 
			this.tsTxtGroups.Name = "tsTxtGroups";
			this.tsTxtGroups.ReadOnly = true;
			resources.ApplyResources( this.tsTxtGroups, "tsTxtGroups" );
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources( this.toolStripSeparator1, "toolStripSeparator1" );
			// 
			// tsLblLinksFound
			// 
			this.tsLblLinksFound.Name = "tsLblLinksFound";
			resources.ApplyResources( this.tsLblLinksFound, "tsLblLinksFound" );
			// 
			// tsTxtLinksFound
			// 
			this.tsTxtLinksFound.Name = "tsTxtLinksFound";
			this.tsTxtLinksFound.ReadOnly = true;
			resources.ApplyResources( this.tsTxtLinksFound, "tsTxtLinksFound" );
			// 
			// tsLblSpring
			// 
			this.tsLblSpring.Name = "tsLblSpring";
			resources.ApplyResources( this.tsLblSpring, "tsLblSpring" );
			// 
			// tsbtnExportToExcel
			// 
			this.tsbtnExportToExcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbtnExportToExcel.Image = global::BrameVel.WinFormGui.Properties.Resources.Export2Excel;
			resources.ApplyResources( this.tsbtnExportToExcel, "tsbtnExportToExcel" );
			this.tsbtnExportToExcel.Name = "tsbtnExportToExcel";
			this.tsbtnExportToExcel.Click += new System.EventHandler( this.tsbtnExportToExcel_Click );
			// 
			// tsBtnExportToCvs
			// 
			this.tsBtnExportToCvs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsBtnExportToCvs.Image = global::BrameVel.WinFormGui.Properties.Resources.Export2CSV;
			resources.ApplyResources( this.tsBtnExportToCvs, "tsBtnExportToCvs" );
			this.tsBtnExportToCvs.Name = "tsBtnExportToCvs";
			this.tsBtnExportToCvs.Click += new System.EventHandler( this.tsBtnExportToCvs_Click );
			// 
			// splitContainer
			// 
			this.splitContainer.BackColor = System.Drawing.SystemColors.ActiveBorder;
			resources.ApplyResources( this.splitContainer, "splitContainer" );
			this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer.Panel1.Controls.Add( this.pieChart );
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer.Panel2.Controls.Add( this.pbLoad );
			this.splitContainer.Panel2.Controls.Add( this.toolStrip );
			this.splitContainer.Panel2.Controls.Add( this.treeViewAdv );
			// 
			// pieChart
			// 
			resources.ApplyResources( this.pieChart, "pieChart" );
			this.pieChart.BackColor = System.Drawing.SystemColors.Window;
			this.pieChart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pieChart.ConnectLabels = true;
			this.pieChart.DoNotOverlapLabels = true;
			this.pieChart.MinDistanceFromBorder = 0;
			this.pieChart.Name = "pieChart";
			this.pieChart.NavigateEnabled = false;
			this.pieChart.ShowLegend = false;
			this.pieChart.UseValues = false;
			this.pieChart.VerticallyAlignLabels = true;
			// 
			// pbLoad
			// 
			this.pbLoad.ActionText = null;
			this.pbLoad.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources( this.pbLoad, "pbLoad" );
			this.pbLoad.Name = "pbLoad";
			this.pbLoad.ShowPercentageOnly = true;
			this.pbLoad.Step = 1;
			// 
			// SuggestionTreeLinks
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.splitContainer );
			this.Name = "SuggestionTreeLinks";
			this.contextMenuStrip.ResumeLayout( false );
			this.toolStrip.ResumeLayout( false );
			this.toolStrip.PerformLayout();
			this.splitContainer.Panel1.ResumeLayout( false );
			this.splitContainer.Panel2.ResumeLayout( false );
			this.splitContainer.Panel2.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.splitContainer ) ).EndInit();
			this.splitContainer.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion // Component Designer generated code

		private Aga.Controls.Tree.TreeViewAdv treeViewAdv;
		private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBoxText;
		private Aga.Controls.Tree.TreeColumn treeColName;
		private Aga.Controls.Tree.NodeControls.NodeStateIcon nodeStateIcon;
		private Aga.Controls.Tree.TreeColumn treeColTopChars;
		private Aga.Controls.Tree.NodeControls.NodeIntegerTextBox nodeIntegerTextBoxTopChars;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolTip toolTip;
		private TextProgressBar pbLoad;
		private Aga.Controls.Tree.TreeColumn treeColSourceUrl;
		private Aga.Controls.Tree.TreeColumn treeColDestinationUrl;
		private Aga.Controls.Tree.TreeColumn treeColAnchorText;
		private Aga.Controls.Tree.TreeColumn treeColNoFollow;
		private Aga.Controls.Tree.TreeColumn treeColTitle;
		private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBoxSourceUrl;
		private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBoxDestinationUrl;
		private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBoxAnchorText;
		private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextTitle;
		private Aga.Controls.Tree.TreeColumn treeColTopWords;
		private Aga.Controls.Tree.NodeControls.NodeIntegerTextBox nodeIntegerTextBoxTopWords;
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripLabel tsLblGroups;
		private System.Windows.Forms.ToolStripTextBox tsTxtGroups;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripLabel tsLblLinksFound;
		private System.Windows.Forms.ToolStripTextBox tsTxtLinksFound;
		private System.Windows.Forms.SplitContainer splitContainer;
		private BrameVel.WinFormGui.Controls.BreakDownPie.BreakDownPieGraphStringLinks pieChart;
		private Aga.Controls.Tree.NodeControls.NodeIcon nodeIconNoFollow;
		private System.Windows.Forms.ToolStripMenuItem miCopySourceURL;
		private System.Windows.Forms.ToolStripMenuItem miBrowseSourceURL;
		private System.Windows.Forms.ToolStripMenuItem miCopyDestinationURL;
		private System.Windows.Forms.ToolStripMenuItem miBrowseDestinationURL;
		private System.Windows.Forms.ToolStripMenuItem miShowInCode;
		private System.Windows.Forms.ToolStripMenuItem miShowInDOM;
		private Aga.Controls.Tree.TreeColumn treeColCanPassPR;
		private Aga.Controls.Tree.TreeColumn treeColDestinationReceivesPR;
		private Aga.Controls.Tree.TreeColumn treeColDestinationWastesPR;
		private Aga.Controls.Tree.NodeControls.NodeIcon nodeIconCanPassPR;
		private Aga.Controls.Tree.NodeControls.NodeIcon nodeIconDestinationReceivesPR;
		private Aga.Controls.Tree.NodeControls.NodeIcon nodeIconDestinationWastesPR;
		private Aga.Controls.Tree.TreeColumn treeColLinkType;
		private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextLinkType;
		private Aga.Controls.Tree.TreeColumn treeColSponsored;
		private Aga.Controls.Tree.TreeColumn treeColUgc;
		private Aga.Controls.Tree.NodeControls.NodeIcon nodeIconSponsored;
		private Aga.Controls.Tree.NodeControls.NodeIcon nodeIconUgc;
		private System.Windows.Forms.ToolStripMenuItem miCopyKey;
		private ToolStripSpringLabel tsLblSpring;
		private System.Windows.Forms.ToolStripButton tsbtnExportToExcel;
		private System.Windows.Forms.ToolStripButton tsBtnExportToCvs;
	}
}
