using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.BL.Images;
using static BrameVel.Spider.RobotsTxt;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Images;

namespace BrameVel.WinFormGui.Tools
{
	partial class PageImgsWindow
	{
		private static Image emptyImage = new Bitmap(16, 16);
		internal static Image blockedIcon = ImgResources.Annotate_Blocked_tiny.ToBitmap();	// Mono's image cells take no Icon
		internal static Image allowedIcon = emptyImage;
		internal static Image internalIcon = ImgResources._112_Tick_Grey_16x16_72;
		internal static Image externalIcon = ImgResources.external_link;

		private static Image linkedIcon = emptyImage;
		private static Image embeddedIcon = ImgResources._112_Tick_Grey_16x16_72;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageImgsWindow));
			DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
			this.dataGrid = new BrameVel.WinFormGui.Controls.DataGridViewEx();
			this.colImgNr = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAbsoluteUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSrc = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAlt = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colWidth = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colHeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colLine = new System.Windows.Forms.DataGridViewLinkColumn();
			this.colPosition = new System.Windows.Forms.DataGridViewLinkColumn();
			this.colRobotsTxt = new System.Windows.Forms.DataGridViewImageColumn();
			this.colBlockingDirective = new System.Windows.Forms.DataGridViewLinkColumn();
			this.colIsInternal = new System.Windows.Forms.DataGridViewImageColumn();
			this.colIsEmbedded = new System.Windows.Forms.DataGridViewImageColumn();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miBrowseUrl = new System.Windows.Forms.ToolStripMenuItem();
			this.miShowInCode = new System.Windows.Forms.ToolStripMenuItem();
			this.miShowInDom = new System.Windows.Forms.ToolStripMenuItem();
			this.miShowBlockingRobotsTxt = new System.Windows.Forms.ToolStripMenuItem();
			this.miOptimizeImage_Sep = new System.Windows.Forms.ToolStripSeparator();
			this.miOptimizeImage = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			this.contextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGrid
			// 
			this.dataGrid.AllowUserToAddRows = false;
			this.dataGrid.AllowUserToDeleteRows = false;
			this.dataGrid.AllowUserToOrderColumns = true;
			this.dataGrid.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colImgNr,
            this.colAbsoluteUrl,
            this.colSrc,
            this.colAlt,
            this.colTitle,
            this.colWidth,
            this.colHeight,
            this.colLine,
            this.colPosition,
            this.colRobotsTxt,
            this.colBlockingDirective,
            this.colIsInternal,
            this.colIsEmbedded});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGrid.DefaultCellStyle = dataGridViewCellStyle2;
			resources.ApplyResources(this.dataGrid, "dataGrid");
			this.dataGrid.EnableColumnsSelection = true;
			this.dataGrid.MandatoryColumns = null;
			this.dataGrid.MultiSelect = false;
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.ReadOnly = true;
			this.dataGrid.RowContextMenu = null;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dataGrid.ShowRowNumbers = true;
			this.dataGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellContentClick);
			this.dataGrid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGrid_CellMouseDown);
			// 
			// colImgNr
			// 
			this.colImgNr.DataPropertyName = "ImgNr";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colImgNr.DefaultCellStyle = dataGridViewCellStyle4;
			resources.ApplyResources(this.colImgNr, "colImgNr");
			this.colImgNr.Name = "colImgNr";
			this.colImgNr.ReadOnly = true;
			// 
			// colAbsoluteUrl
			// 
			this.colAbsoluteUrl.DataPropertyName = "AbsoluteUrl";
			resources.ApplyResources(this.colAbsoluteUrl, "colAbsoluteUrl");
			this.colAbsoluteUrl.Name = "colAbsoluteUrl";
			this.colAbsoluteUrl.ReadOnly = true;
			// 
			// colSrc
			// 
			this.colSrc.DataPropertyName = "Src";
			resources.ApplyResources(this.colSrc, "colSrc");
			this.colSrc.Name = "colSrc";
			this.colSrc.ReadOnly = true;
			// 
			// colAlt
			// 
			this.colAlt.DataPropertyName = "Alt";
			resources.ApplyResources(this.colAlt, "colAlt");
			this.colAlt.Name = "colAlt";
			this.colAlt.ReadOnly = true;
			// 
			// colTitle
			// 
			this.colTitle.DataPropertyName = "Title";
			resources.ApplyResources(this.colTitle, "colTitle");
			this.colTitle.Name = "colTitle";
			this.colTitle.ReadOnly = true;
			// 
			// colWidth
			// 
			this.colWidth.DataPropertyName = "Width";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colWidth.DefaultCellStyle = dataGridViewCellStyle5;
			resources.ApplyResources(this.colWidth, "colWidth");
			this.colWidth.Name = "colWidth";
			this.colWidth.ReadOnly = true;
			// 
			// colHeight
			// 
			this.colHeight.DataPropertyName = "Height";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colHeight.DefaultCellStyle = dataGridViewCellStyle6;
			resources.ApplyResources(this.colHeight, "colHeight");
			this.colHeight.Name = "colHeight";
			this.colHeight.ReadOnly = true;
			// 
			// colLine
			// 
			this.colLine.DataPropertyName = "LineNumber";
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colLine.DefaultCellStyle = dataGridViewCellStyle7;
			resources.ApplyResources(this.colLine, "colLine");
			this.colLine.Name = "colLine";
			this.colLine.ReadOnly = true;
			this.colLine.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colLine.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// colPosition
			// 
			this.colPosition.DataPropertyName = "LinePosition";
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colPosition.DefaultCellStyle = dataGridViewCellStyle8;
			resources.ApplyResources(this.colPosition, "colPosition");
			this.colPosition.Name = "colPosition";
			this.colPosition.ReadOnly = true;
			this.colPosition.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colPosition.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// colRobotsTxt
			// 
			resources.ApplyResources(this.colRobotsTxt, "colRobotsTxt");
			this.colRobotsTxt.Name = "colRobotsTxt";
			this.colRobotsTxt.ReadOnly = true;
			this.colRobotsTxt.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colRobotsTxt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// colBlockingDirective
			// 
			resources.ApplyResources(this.colBlockingDirective, "colBlockingDirective");
			this.colBlockingDirective.Name = "colBlockingDirective";
			this.colBlockingDirective.ReadOnly = true;
			this.colBlockingDirective.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colBlockingDirective.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// colIsInternal
			// 
			this.colIsInternal.DataPropertyName = "Internal";
			resources.ApplyResources(this.colIsInternal, "colIsInternal");
			this.colIsInternal.Name = "colIsInternal";
			this.colIsInternal.ReadOnly = true;
			this.colIsInternal.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colIsInternal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// colIsEmbedded
			// 
			this.colIsEmbedded.DataPropertyName = "Embedded";
			resources.ApplyResources(this.colIsEmbedded, "colIsEmbedded");
			this.colIsEmbedded.Name = "colIsEmbedded";
			this.colIsEmbedded.ReadOnly = true;
			this.colIsEmbedded.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miBrowseUrl,
            this.miShowInCode,
            this.miShowInDom,
            this.miShowBlockingRobotsTxt,
            this.miOptimizeImage_Sep,
            this.miOptimizeImage});
			this.contextMenuStrip.Name = "contextMenuStrip";
			resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
			// 
			// miBrowseUrl
			// 
			this.miBrowseUrl.Name = "miBrowseUrl";
			resources.ApplyResources(this.miBrowseUrl, "miBrowseUrl");
			this.miBrowseUrl.Click += new System.EventHandler(this.miBrowseUrl_Click);
			// 
			// miShowInCode
			// 
			this.miShowInCode.Name = "miShowInCode";
			resources.ApplyResources(this.miShowInCode, "miShowInCode");
			this.miShowInCode.Click += new System.EventHandler(this.miShowInCode_Click);
			// 
			// miShowInDom
			// 
			this.miShowInDom.Name = "miShowInDom";
			resources.ApplyResources(this.miShowInDom, "miShowInDom");
			this.miShowInDom.Click += new System.EventHandler(this.miShowInDom_Click);
			// 
			// miShowBlockingRobotsTxt
			// 
			this.miShowBlockingRobotsTxt.Name = "miShowBlockingRobotsTxt";
			resources.ApplyResources(this.miShowBlockingRobotsTxt, "miShowBlockingRobotsTxt");
			this.miShowBlockingRobotsTxt.Click += new System.EventHandler(this.miShowBlockingRobotsTxt_Click);
			// 
			// miOptimizeImage_Sep
			// 
			this.miOptimizeImage_Sep.Name = "miOptimizeImage_Sep";
			resources.ApplyResources(this.miOptimizeImage_Sep, "miOptimizeImage_Sep");
			// 
			// miOptimizeImage
			// 
			this.miOptimizeImage.Image = global::BrameVel.WinFormGui.Images.ImgResources.Resource_Bitmap__Opt_16x16;
			this.miOptimizeImage.Name = "miOptimizeImage";
			resources.ApplyResources(this.miOptimizeImage, "miOptimizeImage");
			this.miOptimizeImage.Click += new System.EventHandler(this.miOptimizeImage_Click);
			// 
			// PageImgsWindow
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dataGrid);
			this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom;
			this.Name = "PageImgsWindow";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			this.contextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private DataGridViewEx dataGrid;
		private DataGridViewTextBoxColumn colImgNr;
		private DataGridViewTextBoxColumn colAbsoluteUrl;
		private DataGridViewTextBoxColumn colSrc;
		private DataGridViewTextBoxColumn colAlt;
		private DataGridViewTextBoxColumn colTitle;
		private DataGridViewTextBoxColumn colWidth;
		private DataGridViewTextBoxColumn colHeight;
		private DataGridViewLinkColumn colLine;
		private DataGridViewLinkColumn colPosition;
		private ContextMenuStrip contextMenuStrip;
		private ToolStripMenuItem miBrowseUrl;
		private ToolStripMenuItem miShowInCode;
		private ToolStripMenuItem miShowInDom;
		private ToolStripMenuItem miShowBlockingRobotsTxt;
		private DataGridViewImageColumn colRobotsTxt;
		private DataGridViewLinkColumn colBlockingDirective;
		private DataGridViewImageColumn colIsInternal;
		private DataGridViewImageColumn colIsEmbedded;
		private ToolStripSeparator miOptimizeImage_Sep;
		private ToolStripMenuItem miOptimizeImage;
	}
}
