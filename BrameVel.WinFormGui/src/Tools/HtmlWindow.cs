/*
 * Shows one crawled resource either as read-only highlighted source text with a search panel, or
 * as an image with its weight, format and pixel size, and switches between the two by flipping
 * which table row takes the full height. The HtmlWindowController drives it through
 * IHtmlWindowView and is assigned through the Controller property after construction. Content is
 * loaded lazily: on Enter, or on a dock-state change once the window is the current right tool and
 * not auto-hidden. Clicks on most child controls go back to the controller as help events.
 */
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BrameVel.BL.Helpers;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.SearchPanelStuff;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.GuiInterfaces;
using static BrameVel.WinFormGui.Controls.ImageViewer;

namespace BrameVel.WinFormGui.Tools
{
    /// <summary>
    /// Класс окна HTML
    /// </summary>
    public class HtmlWindow : ToolWindow, IHtmlWindowView
    {
        #region Fields
        /// <summary>
        /// Set only through the Controller property, which casts, so a controller of another type
        /// throws InvalidCastException; every handler below dereferences it without a null check.
        /// </summary>
        private HtmlWindowController controller;

        /// <summary>
        /// Размер картинки, храним тут, чтобы не устанавливать в случае пустоты
        /// </summary>
        private string sizeTxt;
        #endregion

        /// <summary>
        /// Runs after the designer code, so the read-only flag and the border set here override the
        /// designer's values.
        /// </summary>
        public HtmlWindow()
        {
            //Инициализация компонентов
            InitializeComponent();
            imageViewer.UseBorder = true;
            AppSyntaxModeProvider.RegisterCustomHighlightingSchemas();
            textEditor.IsReadOnly = true;

            //Установка шрифта
            textEditor.TextEditorProperties.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);

            // Dock changes can reveal the window without firing Enter, so this handler is a second
            // trigger for the lazy load.
            DockStateChanged += HtmlWindow_DockStateChanged;

            // The search panel starts with a null Searcher in the designer and only works once it
            // is bound to this editor.
            searchPanel.Searcher = new TextEditorSearcher(textEditor);

            //Переключение на панель текстового представления
            ((IHtmlWindowView)this).SwitchPanels(false);
        }

        /// <summary>
        /// The base call runs first, and then the controller is told the window is gone.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            this.controller.OnFormClosed();
        }

        private void HtmlWindow_DockStateChanged(object sender, EventArgs e)
        {
            // All four conditions must hold: the controller has nothing loaded yet, this window is
            // the orchestrator's current right tool, it sits in a pane, and that pane is not
            // auto-hidden.
            if (this.controller.NeedsToBeLoaded() && this.IsToolVisible() && this.Pane != null && !this.Pane.IsAutoHide)
            {
                this.controller.LoadContent();
            }
        }

        #region Methods
        public bool IsToolVisible()
        {
            // Compares references, so the result is true only when this exact instance is the
            // selected right tool.
            return ReferenceEquals(TabToolsOrchestrator.CurrentRightTool, this);
        }

        #region IHtmlWindowView Members

        public void SetHighlighting(string syntaxName)
        {
            textEditor.SetHighlighting(syntaxName);
        }

        void IHtmlWindowView.DisplayContentUrl(string resourceUrl)
        {
            SafeGui.SetToolStripItemText(toolStrip, tsTxtUrl, resourceUrl);
        }

        void IHtmlWindowView.DisplayContentText(string html)
        {
            textEditor.Text = html;
            textEditor.Refresh();
        }

        /// <summary>
        /// The previous bitmap is detached from the viewer before it is disposed, so the viewer
        /// never paints a disposed image. A null byte array clears the viewer.
        /// </summary>
        void IHtmlWindowView.DisplayContentImage(byte[] imgBytes, ImageType imageType)
        {
            Bitmap newImage = null;
            if (imgBytes != null)
            {
                Image oldImage = imageViewer.Image;
                if (oldImage != null)
                {
                    imageViewer.Image = null;
                    oldImage.Dispose();
                }

                newImage = BitmapHelperWin.GetBitmap(imgBytes, imageType);
            }

            imageViewer.Image = newImage;
            
            // The size is worked out from the bitmap only when the controller has not supplied one
            // or supplied "?". For example, a 640x480 bitmap with sizeTxt "?" sends 640 and 480 to
            // the controller's formatter, while a size already set is kept.
            if (newImage != null && (string.IsNullOrEmpty(sizeTxt)
                || sizeTxt == HtmlWindowController.UnknownSize))
            {
                var size = newImage.Size;
                var imageSize = controller.GetFormattedImageSizePixel(size.Width, size.Height);
                ((IHtmlWindowView)this).DisplayImageSize(imageSize);
            }
        }

        void IHtmlWindowView.DisplayImageWeight(string weightTxt)
        {
            SafeGui.SetText(txtImgWeight, weightTxt);
        }

        void IHtmlWindowView.DisplayImageFormat(string formatTxt)
        {
            SafeGui.SetText(txtImgFormat, formatTxt);
        }

        /// <summary>
        /// Caching the text lets DisplayContentImage tell whether the size still has to be computed
        /// from the bitmap.
        /// </summary>
        void IHtmlWindowView.DisplayImageSize(string sizeTxt)
        {
            this.sizeTxt = sizeTxt;
            SafeGui.SetText(txtImgSize, sizeTxt);
        }

        void IHtmlWindowView.SwitchPanels(bool isImage)
        {
            SafeGui.SetVisible(pnlImage, isImage);
            SafeGui.SetVisible(pnlText, !isImage);

            // Looks up each panel's row style by its grid row, so the row order can change in the
            // designer without breaking this method.
            var imgRowStyle = tableLayoutPanel.RowStyles[tableLayoutPanel.GetRow(pnlImage)];
            var textRowStyle = tableLayoutPanel.RowStyles[tableLayoutPanel.GetRow(pnlText)];
            // The shown panel's row takes 100 percent of the height, and the hidden panel's row is
            // set to AutoSize so it collapses to nothing.
            if (isImage)
            {
                imgRowStyle.SizeType = SizeType.Percent;
                imgRowStyle.Height = 100;
                textRowStyle.SizeType = SizeType.AutoSize;
            }
            else
            {
                textRowStyle.SizeType = SizeType.Percent;
                textRowStyle.Height = 100;
                imgRowStyle.SizeType = SizeType.AutoSize;
            }
        }
#endregion
        #endregion

        #region Event handling

        /// <summary>
        /// Loads on every focus entry, without the checks in the dock-state handler.
        /// </summary>
        private void HtmlWindow_Enter(object sender, EventArgs e)
        {
            controller.LoadContent();
        }

        /// <summary>
        /// TextLocation takes the column first and the line second, and both are zero-based. The
        /// caret goes to the end of the range and the range is then selected, which scrolls the
        /// match into view.
        /// </summary>
        public void HighlightFragment(int line, int column, int length)
        {
            var area2 = textEditor.ActiveTextAreaControl.TextArea;
            //Posição da string antes da marcação
            TextLocation start = new TextLocation(column, line);
            //Posição da string após sublinhar, sempre compensar para a direita
            TextLocation end = new TextLocation(column + length, line);
            //Defina o local do cursor
            area2.Caret.Position = end;
            //Marcar o texto dentro do intervalo
            area2.SelectionManager.SetSelection(start, end);
        }
        /// <summary>
        /// TotalLength counts the line's delimiter as well, so the whole line is selected from
        /// column 0.
        /// </summary>
        internal void HighlightLine(int line)
        {
            var currentLineSegment = textEditor.Document.GetLineSegment(line);
            var column = 0;
            var length = currentLineSegment.TotalLength;
            HighlightFragment(line, column, length);
        }

        /// <summary>
        /// processFitMode guards against re-entry: setting the other button's Checked below raises
        /// that button's CheckedChanged, and the flag makes that handler return at once. Without it
        /// the two handlers would keep setting each other.
        /// </summary>
        private void rbAdaptSize_CheckedChanged(object sender, EventArgs e)
        {
            if (!processFitMode)
            {
                return;
            }

            FitMode usedFitMode = rbAdaptSize.Checked ? FitMode.Scale : FitMode.Actual;
            imageViewer.UsedFitMode = usedFitMode;
            
            processFitMode = false;
            rbKeepSize.Checked = !rbAdaptSize.Checked;
            processFitMode = true;
        }

        private void rbKeepSize_CheckedChanged(object sender, EventArgs e)
        {
            if (!processFitMode)
            {
                return;
            }
            
            // Mirror of the adapt handler: a checked keep-size button means actual size, otherwise
            // the image is scaled.
            FitMode usedFitMode = rbKeepSize.Checked ? FitMode.Actual : FitMode.Scale;
            imageViewer.UsedFitMode = usedFitMode;

            processFitMode = false;
            rbAdaptSize.Checked = !rbKeepSize.Checked;
            processFitMode = true;
        }

        public void CloseForm()
        {
        }

        public void DisposeForm()
        {
        }
        #endregion

        public bool IsFormDisposed => IsDisposed;

        /// <summary>
        /// Reports on the editor only, and the image controls are not checked.
        /// </summary>
        public bool IsSomethingDisposed()
        {
            return this.textEditor.IsDisposed;
        }
        public IController Controller
        {
            get { return controller; }
            set { controller = (HtmlWindowController)value; }
        }

        /// <summary>
        /// These click handlers only forward to the controller's help events, one per area of the
        /// window.
        /// </summary>
        private void tsLblUrl_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_PageUrl();
        }

        private void tsTxtUrl_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_PageUrl();
        }

        private void textEditor_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_TextViewer();
        }

        private void textEditor_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void searchPanel_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_SearchPanel();
        }

        private void imageViewer_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_ImageViewer();
        }

        private void lblImgWeight_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_ImgWeight();
        }

        private void txtImgWeight_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_ImgWeight();
        }

        private void lblImgSize_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_ImgSize();
        }

        private void txtImgSize_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_ImgSize();
        }

        private void rbAdaptSize_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_ImgScale();
        }

        private void rbKeepSize_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_ImgActual();
        }

        private void lblImgFormat_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_ImgFormat();
        }

        private void txtImgFormat_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_ImgFormat();
        }

#region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HtmlWindow));
            toolStrip = new System.Windows.Forms.ToolStrip();
            tsLblUrl = new System.Windows.Forms.ToolStripLabel();
            tsTxtUrl = new BrameVel.WinFormGui.Controls.ToolStripSpringTextBox();
            textEditor = new ICSharpCode.TextEditor.TextEditorControl();
            searchPanel = new BrameVel.WinFormGui.Controls.SearchPanel();
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            pnlText = new System.Windows.Forms.Panel();
            pnlImage = new System.Windows.Forms.Panel();
            tlpImgData = new System.Windows.Forms.TableLayoutPanel();
            txtImgWeight = new System.Windows.Forms.TextBox();
            lblImgWeight = new System.Windows.Forms.Label();
            txtImgFormat = new System.Windows.Forms.TextBox();
            lblImgFormat = new System.Windows.Forms.Label();
            lblImgSize = new System.Windows.Forms.Label();
            txtImgSize = new System.Windows.Forms.TextBox();
            rbKeepSize = new System.Windows.Forms.RadioButton();
            rbAdaptSize = new System.Windows.Forms.RadioButton();
            imageViewer = new BrameVel.WinFormGui.Controls.ImageViewer(components);
            toolStrip.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            pnlText.SuspendLayout();
            pnlImage.SuspendLayout();
            tlpImgData.SuspendLayout();
            SuspendLayout();
            // 
            // toolStrip
            // 
            toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsLblUrl, tsTxtUrl });
            resources.ApplyResources(toolStrip, "toolStrip");
            toolStrip.Name = "toolStrip";
            toolStrip.Stretch = true;
            // 
            // tsLblUrl
            // 
            tsLblUrl.Name = "tsLblUrl";
            resources.ApplyResources(tsLblUrl, "tsLblUrl");
            tsLblUrl.Click += tsLblUrl_Click;
            // 
            // tsTxtUrl
            // 
            tsTxtUrl.Name = "tsTxtUrl";
            tsTxtUrl.ReadOnly = true;
            resources.ApplyResources(tsTxtUrl, "tsTxtUrl");
            tsTxtUrl.Click += tsTxtUrl_Click;
            // 
            // textEditor
            // 
            resources.ApplyResources(textEditor, "textEditor");
            textEditor.IsReadOnly = false;
            textEditor.Name = "textEditor";
            textEditor.Click += textEditor_Click;
            textEditor.MouseDown += textEditor_MouseDown;
            // 
            // searchPanel
            // 
            resources.ApplyResources(searchPanel, "searchPanel");
            searchPanel.Name = "searchPanel";
            searchPanel.Searcher = null;
            searchPanel.Click += searchPanel_Click;
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
            tableLayoutPanel.Controls.Add(pnlText, 0, 0);
            tableLayoutPanel.Controls.Add(pnlImage, 0, 1);
            tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // pnlText
            // 
            pnlText.Controls.Add(textEditor);
            pnlText.Controls.Add(searchPanel);
            resources.ApplyResources(pnlText, "pnlText");
            pnlText.Name = "pnlText";
            // 
            // pnlImage
            // 
            pnlImage.Controls.Add(tlpImgData);
            pnlImage.Controls.Add(rbKeepSize);
            pnlImage.Controls.Add(rbAdaptSize);
            pnlImage.Controls.Add(imageViewer);
            resources.ApplyResources(pnlImage, "pnlImage");
            pnlImage.Name = "pnlImage";
            // 
            // tlpImgData
            // 
            resources.ApplyResources(tlpImgData, "tlpImgData");
            tlpImgData.Controls.Add(txtImgWeight, 0, 1);
            tlpImgData.Controls.Add(lblImgWeight, 0, 0);
            tlpImgData.Controls.Add(txtImgFormat, 4, 1);
            tlpImgData.Controls.Add(lblImgFormat, 4, 0);
            tlpImgData.Controls.Add(lblImgSize, 2, 0);
            tlpImgData.Controls.Add(txtImgSize, 2, 1);
            tlpImgData.Name = "tlpImgData";
            // 
            // txtImgWeight
            // 
            resources.ApplyResources(txtImgWeight, "txtImgWeight");
            txtImgWeight.Name = "txtImgWeight";
            txtImgWeight.ReadOnly = true;
            txtImgWeight.Click += txtImgWeight_Click;
            // 
            // lblImgWeight
            // 
            resources.ApplyResources(lblImgWeight, "lblImgWeight");
            lblImgWeight.Name = "lblImgWeight";
            lblImgWeight.Click += lblImgWeight_Click;
            // 
            // txtImgFormat
            // 
            resources.ApplyResources(txtImgFormat, "txtImgFormat");
            txtImgFormat.Name = "txtImgFormat";
            txtImgFormat.ReadOnly = true;
            txtImgFormat.Click += txtImgFormat_Click;
            // 
            // lblImgFormat
            // 
            resources.ApplyResources(lblImgFormat, "lblImgFormat");
            lblImgFormat.Name = "lblImgFormat";
            lblImgFormat.Click += lblImgFormat_Click;
            // 
            // lblImgSize
            // 
            resources.ApplyResources(lblImgSize, "lblImgSize");
            lblImgSize.Name = "lblImgSize";
            lblImgSize.Click += lblImgSize_Click;
            // 
            // txtImgSize
            // 
            resources.ApplyResources(txtImgSize, "txtImgSize");
            txtImgSize.Name = "txtImgSize";
            txtImgSize.ReadOnly = true;
            txtImgSize.Click += txtImgSize_Click;
            // 
            // rbKeepSize
            // 
            resources.ApplyResources(rbKeepSize, "rbKeepSize");
            rbKeepSize.Name = "rbKeepSize";
            rbKeepSize.TabStop = true;
            rbKeepSize.UseVisualStyleBackColor = true;
            rbKeepSize.CheckedChanged += rbKeepSize_CheckedChanged;
            rbKeepSize.Click += rbKeepSize_Click;
            // 
            // rbAdaptSize
            // 
            resources.ApplyResources(rbAdaptSize, "rbAdaptSize");
            rbAdaptSize.Checked = true;
            rbAdaptSize.Name = "rbAdaptSize";
            rbAdaptSize.TabStop = true;
            rbAdaptSize.UseVisualStyleBackColor = true;
            rbAdaptSize.CheckedChanged += rbAdaptSize_CheckedChanged;
            rbAdaptSize.Click += rbAdaptSize_Click;
            // 
            // imageViewer
            // 
            resources.ApplyResources(imageViewer, "imageViewer");
            imageViewer.Image = null;
            imageViewer.Name = "imageViewer";
            imageViewer.SkipPainting = false;
            imageViewer.UseBorder = false;
            imageViewer.UsedFitMode = BrameVel.WinFormGui.Controls.ImageViewer.FitMode.Scale;
            imageViewer.ZoomFactor = 1F;
            imageViewer.Click += imageViewer_Click;
            // 
            // HtmlWindow
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Controls.Add(toolStrip);
            DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight;
            Name = "HtmlWindow";
            Enter += HtmlWindow_Enter;
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            tableLayoutPanel.ResumeLayout(false);
            pnlText.ResumeLayout(false);
            pnlImage.ResumeLayout(false);
            tlpImgData.ResumeLayout(false);
            tlpImgData.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion

        private ICSharpCode.TextEditor.TextEditorControl textEditor;
        private IContainer components = null;
        private SearchPanel searchPanel;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripLabel tsLblUrl;
        private ToolStripSpringTextBox tsTxtUrl;
        private TableLayoutPanel tableLayoutPanel;
        private Panel pnlText;
        private Panel pnlImage;
        private ImageViewer imageViewer;
        private RadioButton rbKeepSize;
        private RadioButton rbAdaptSize;
        private TextBox txtImgSize;
        private TextBox txtImgWeight;
        private Label lblImgSize;
        private Label lblImgWeight;
        private TextBox txtImgFormat;
        private Label lblImgFormat;
        private TableLayoutPanel tlpImgData;
        /// <summary>
        /// Starts true so the first user change to a fit-mode button is processed; it is false only
        /// while one handler sets the other button.
        /// </summary>
        private bool processFitMode = true;
    }
}
