/*
 * Shows a centered message label and an add-first-item link over a list control while it is empty,
 * and hides them once it has items or is disabled. The constructor captures the current
 * synchronization context, adds both labels as children of the wrapper's holder (or of the control
 * itself) and wires events through ResumeLayout. Item, source, visibility and enabled changes
 * recompute visibility, resizes and text changes recenter the labels, and data loading or
 * processing events post a call that greys the labels out until it ends. SuspendLayout detaches
 * every handler and ResumeLayout reattaches them, so calls come in pairs; Dispose detaches them
 * for good.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using BrameVel.WinFormGui.Forms;

namespace BrameVel.WinFormGui.Helpers
{
  /// <summary>
  /// A C2A class that puts a label and a linklabel in the middle of the control to tell the user that the list is empty, and 
  /// gives them a chance to add the first item.
  /// </summary>
  internal class EmptyControlC2A<T> : IDisposable, ILayoutManager where T: Control
  {
    /// <summary>
    /// Context captured at construction; every data event handler posts its enable or disable call
    /// through it rather than touching the labels directly.
    /// </summary>
    private SynchronizationContext synchronizationContext;
    private IControlWrapper<T> controlWrapper;
    private IDataProcessor dataProcessor;
    private Label lblEmptyControlMessage;
    private LinkLabel lnkAddFirstItem;

    public event EventHandler<EventArgs> AddTheFirstItem;
    /// <summary>
    /// Raised when the user clicks the link; copying the delegate to a local first means a handler
    /// removed on another thread between the null check and the call cannot cause a null call.
    /// </summary>
    protected virtual void OnAddTheFirstItem()
    {
      EventHandler<EventArgs> handler = AddTheFirstItem;
      if (handler != null)
      {
        handler(this, EventArgs.Empty);
      }
    }

    public EmptyControlC2A(IControlWrapper<T> controlWrapper, IDataProcessor dataProcessor)
    {
      synchronizationContext = SynchronizationContext.Current;
      // With no current context, a plain SynchronizationContext is used so the posting handlers
      // always have a context to post to.
      if (synchronizationContext == null)
      {
        synchronizationContext = new SynchronizationContext();
      }

      this.controlWrapper = controlWrapper;
      this.dataProcessor = dataProcessor;
      this.dataProcessor.DataLoadedInUI += new EventHandler(dataLoader_DataLoadedInUI);
      this.dataProcessor.DataLoadingFromDB += new EventHandler(dataLoader_DataLoadingFromDB);
      this.dataProcessor.DataProcessing += new EventHandler(dataProcessor_DataProcessing);
      this.dataProcessor.DataProcessed += new EventHandler(dataProcessor_DataProcessed);

      this.lblEmptyControlMessage = new System.Windows.Forms.Label();
      this.lnkAddFirstItem = new System.Windows.Forms.LinkLabel();
      // The labels go on the holder when the wrapper has one, otherwise on the control itself; the
      // same choice is repeated wherever sizes or events of the holder are used.
      Control holder = this.controlWrapper.Holder ?? (Control)this.controlWrapper.Control;
      holder.Controls.Add(this.lblEmptyControlMessage);
      holder.Controls.Add(this.lnkAddFirstItem);
      // 
      // lblEmptyControlMessage
      // 
      this.lblEmptyControlMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.lblEmptyControlMessage.AutoSize = true;
      this.lblEmptyControlMessage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      // Vertical place is 52 plus the wrapper's TopSpacing, and the link sits at 75 plus
      // TopSpacing, so the link is always 23 pixels below the message; the X values here are only
      // initial, as CenterLinkLabels replaces them.
      this.lblEmptyControlMessage.Location = new System.Drawing.Point(231, 13 * 4 + this.controlWrapper.TopSpacing);
      this.lblEmptyControlMessage.Size = new System.Drawing.Size(34 * 4, 13);
      this.lblEmptyControlMessage.BackColor = SystemColors.Window;
      this.lblEmptyControlMessage.Name = "lblEmptyControlMessage";
      this.lblEmptyControlMessage.BringToFront();
      // 
      // lnkAddFirstItem
      // 
      this.lnkAddFirstItem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.lnkAddFirstItem.AutoSize = true;
      this.lnkAddFirstItem.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lnkAddFirstItem.Location = new System.Drawing.Point(63 * 4, 75 + this.controlWrapper.TopSpacing);
      this.lnkAddFirstItem.Size = new System.Drawing.Size(21 * 4, 13);
      this.lnkAddFirstItem.BackColor = SystemColors.Window;
      this.lnkAddFirstItem.Name = "lnkAddFirstItem";
      this.lnkAddFirstItem.TabStop = true;
      this.lnkAddFirstItem.BringToFront();

      // Attaches all control, holder, link and data event handlers; until this runs the labels do
      // not react to items, resizing or clicks.
      SuspendLayout();
      ResumeLayout();
    }

    /// <summary>
    /// Processing finished, so the labels are enabled again; the matching DataProcessing handler
    /// disables them.
    /// </summary>
    private void dataProcessor_DataProcessed(object sender, EventArgs e)
    {
      SynchronizationContextTrait.SafePost(synchronizationContext,
        (_) => ForceEnabled(true), null);
    }

    private void dataProcessor_DataProcessing(object sender, EventArgs e)
    {
      SynchronizationContextTrait.SafePost(synchronizationContext,
        (_) => ForceEnabled(false), null);
    }

    /// <summary>
    /// Loading from the database disables the labels until DataLoadedInUI re-enables them, so the
    /// link cannot be clicked mid-load.
    /// </summary>
    void dataLoader_DataLoadingFromDB(object sender, EventArgs e)
    {
      SynchronizationContextTrait.SafePost(synchronizationContext,
        (_) => ForceEnabled(false), null);
    }

    private void dataLoader_DataLoadedInUI(object sender, EventArgs e)
    {
      SynchronizationContextTrait.SafePost(synchronizationContext,
        (_) => ForceEnabled(true), null);
    }

    #region ILayoutManager Members

    /// <summary>
    /// Each removal builds a new delegate, which still detaches the one added earlier because
    /// delegate equality compares target and method; removing a handler that is not attached does
    /// nothing.
    /// </summary>
    public void SuspendLayout()
    {
      this.controlWrapper.Control.VisibleChanged -= new EventHandler(control_VisibleChanged);
      this.controlWrapper.ItemAdded -= new EventHandler<EventArgs>(control_ItemAdded);
      this.controlWrapper.ItemRemoved -= new EventHandler<EventArgs>(control_ItemRemoved);
      this.controlWrapper.SourceChanged -= new EventHandler<EventArgs>(controlWrapper_SourceChanged);
      Control holder = this.controlWrapper.Holder ?? (Control)this.controlWrapper.Control;
      holder.SizeChanged -= new EventHandler(control_SizeChanged);
      this.controlWrapper.Control.EnabledChanged -= new EventHandler(control_EnabledChanged);

      this.lnkAddFirstItem.LinkClicked -= new LinkLabelLinkClickedEventHandler(lnkAddFirstItem_LinkClicked);

      dataProcessor.DataLoadedInUI -= new EventHandler(dataLoader_DataLoadedInUI);
      dataProcessor.DataLoadingFromDB -= new EventHandler(dataLoader_DataLoadingFromDB);
      dataProcessor.DataProcessing -= new EventHandler(dataProcessor_DataProcessing);
      dataProcessor.DataProcessed -= new EventHandler(dataProcessor_DataProcessed);
    }

    /// <summary>
    /// Mirrors SuspendLayout line for line; calling it twice without a suspend in between attaches
    /// every handler twice.
    /// </summary>
    public void ResumeLayout()
    {
      this.controlWrapper.Control.VisibleChanged += new EventHandler(control_VisibleChanged);
      this.controlWrapper.ItemAdded += new EventHandler<EventArgs>(control_ItemAdded);
      this.controlWrapper.ItemRemoved += new EventHandler<EventArgs>(control_ItemRemoved);
      this.controlWrapper.SourceChanged += new EventHandler<EventArgs>(controlWrapper_SourceChanged);
      Control holder = this.controlWrapper.Holder ?? (Control)this.controlWrapper.Control;
      holder.SizeChanged += new EventHandler(control_SizeChanged);
      this.controlWrapper.Control.EnabledChanged += new EventHandler(control_EnabledChanged);

      this.lnkAddFirstItem.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkAddFirstItem_LinkClicked);

      dataProcessor.DataLoadedInUI += new EventHandler(dataLoader_DataLoadedInUI);
      dataProcessor.DataLoadingFromDB += new EventHandler(dataLoader_DataLoadingFromDB);
      dataProcessor.DataProcessing += new EventHandler(dataProcessor_DataProcessing);
      dataProcessor.DataProcessed += new EventHandler(dataProcessor_DataProcessed);
    }

    #endregion

    private void control_EnabledChanged(object sender, EventArgs e)
    {
      // While the control is hidden, enabled changes are ignored; the VisibleChanged handler
      // re-evaluates once it shows again.
      if (this.controlWrapper.Control.Visible)
      {
        ShowHideLinkLabels();
      }
    }


    private void control_SizeChanged(object sender, EventArgs e)
    {
      CenterLinkLabels();
    }

    /// <summary>
    /// Centers the linklabels horizontally on the holder.
    /// </summary>
    private void CenterLinkLabels()
    {
      Control holder = this.controlWrapper.Holder ?? (Control)this.controlWrapper.Control;
      // X is half the leftover width with integer division; for a holder 400 wide and a label 136
      // wide, X becomes (400 - 136) / 2 = 132, and a label wider than the holder gets a negative
      // X. Y is kept as set in the constructor.
      this.lblEmptyControlMessage.Location = new Point((holder.Width - this.lblEmptyControlMessage.Width) / 2, this.lblEmptyControlMessage.Location.Y);
      this.lnkAddFirstItem.Location = new Point((holder.Width - this.lnkAddFirstItem.Width) / 2, this.lnkAddFirstItem.Location.Y);
    }

    private void lnkAddFirstItem_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      OnAddTheFirstItem();
    }

    private void control_VisibleChanged(object sender, EventArgs e)
    {
      if (this.controlWrapper.Control.Visible)
      {
        ShowHideLinkLabels();
      }
    }

    private void ShowHideLinkLabels()
    {
      // The labels show only when the list is empty and the control is enabled; a disabled empty
      // list shows nothing.
      bool visible = this.controlWrapper.ControlEmpty && this.controlWrapper.Control.Enabled;
      ForceVisibility(visible);
    }

    /// <summary>
    /// Public so callers can show or hide the labels directly, skipping the emptiness and enabled
    /// checks.
    /// </summary>
    public void ForceVisibility(bool visible)
    {
      SafeGui.SetVisible(lnkAddFirstItem, visible);
      SafeGui.SetVisible(lblEmptyControlMessage, visible);
    }

    /// <summary>
    /// Only greys the labels out; visibility is left to ShowHideLinkLabels and ForceVisibility.
    /// </summary>
    private void ForceEnabled(bool enabled)
    {
      lnkAddFirstItem.Enabled = enabled;
      lblEmptyControlMessage.Enabled = enabled;
    }

    private void control_ItemAdded(object sender, EventArgs e)
    {
      ShowHideLinkLabels();
    }

    private void control_ItemRemoved(object sender, EventArgs e)
    {
      ShowHideLinkLabels();
      // Mono's grid adds the rows of a list filled again with no event: the list is read again
      // once it has settled.
      if (Type.GetType("Mono.Runtime") != null) SynchronizationContextTrait.SafePost(synchronizationContext, (_) => ShowHideLinkLabels(), null);
    }

    private void controlWrapper_SourceChanged(object sender, EventArgs e)
    {
      ShowHideLinkLabels();
    }

    public string LabelMessage
    {
      get 
      { 
        return this.lblEmptyControlMessage.Text;
      }
      set
      {
        // A null message is stored as an empty string, and the labels are recentered only when the
        // text really changes, since AutoSize changes the label's width with its text.
        if (value == null) value = string.Empty;
        if (value != this.lblEmptyControlMessage.Text)
        {
          this.lblEmptyControlMessage.Text = value; 
          CenterLinkLabels();
        }
      }
    }

    public string LinkMessage
    {
      get
      {
        return this.lnkAddFirstItem.Text;
      }
      set
      {
        if (value == null) value = string.Empty;
        // Same null handling and recentering as LabelMessage, for the link text.
        if (value != this.lnkAddFirstItem.Text) 
        {
          this.lnkAddFirstItem.Text = value;
          CenterLinkLabels();
        }
      }
    }

    #region Dispose / Finalizer
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// There is no finalizer, so only the managed path does anything: it detaches every handler,
    /// after which the labels no longer react to the control or data events.
    /// </summary>
    protected virtual void Dispose(bool managed)
    {
      if (managed)
      {
        SuspendLayout();
      }
    }
    #endregion
  }
}
