/*
 * Shows a message label and a link label, centered over a wrapped control, while that control is
 * empty and enabled. The constructor creates both labels, adds them as children of the wrapped
 * control, then calls ResumeLayout. ResumeLayout wires the wrapper's item and source events, the
 * control's visibility, size and enabled events, and the link click. Item and source events always
 * re-evaluate visibility through ShowHideLinkLabels; visibility and enabled changes do so only
 * while the control is visible. SuspendLayout detaches exactly the same handlers, so LayoutHelper
 * can pause this manager, and Dispose leaves it detached. Clicking the link raises
 * AddTheFirstItem.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BrameVel.WinFormGui.Helpers
{
	/// <summary>
	/// Class to handle the Empty Control Message. The consumer instantiates
	/// this class and passes it a wrapper IControlWrapper implementation. This
	/// class then listens for important events using the wrapper and handles
	/// reacting to those events to do things like add the control, and toggle
	/// visibility of the empty control message labels.
	/// </summary>
    class EmptyControlC2A<T> : IDisposable, ILayoutManager where T : Control
    {

		#region Member Variables

		/// <summary>
		/// The control wrapper.
		/// </summary>
        private IControlWrapper<T> controlWrapper;

        /// <summary>
        /// The label member.
        /// </summary>
        private Label lblEmptyControlMessage;

        /// <summary>
        /// The link label member.
        /// </summary>
        private LinkLabel lnkAddFirstItem;

        #endregion Member Variables

        #region Properties

        /// <summary>
        /// Null is stored as an empty string, and the labels are re-centered only when the text
        /// actually changes.
        /// </summary>
        public string LabelMessage
		{
			get { return lblEmptyControlMessage.Text; }
			set
			{
				if(value == null)
					value = string.Empty;

				if(value != lblEmptyControlMessage.Text)
				{
					lblEmptyControlMessage.Text = value;
					// Because the label is AutoSize, new text changes its width, so its X position
					// must be recomputed to stay centered.
					CenterLinkLabels();
				}
			}
		}

		public string LinkMessage
		{
			get { return lnkAddFirstItem.Text; }
			set
			{
				if(value == null)
					value = string.Empty;

				if(value != lnkAddFirstItem.Text)
				{
					lnkAddFirstItem.Text = value;
					CenterLinkLabels();
				}
			}
		}

		#endregion Properties

		#region Events

		/// <summary>
		/// Raised when the user clicks the link label, so the consumer can start adding an item to
		/// the empty control.
		/// </summary>
		public event System.EventHandler<System.EventArgs> AddTheFirstItem;

		protected virtual void OnAddTheFirstItem()
		{
			if(AddTheFirstItem != null)
				AddTheFirstItem(this, System.EventArgs.Empty);
		}

		#endregion Events

		#region Constructor

		public EmptyControlC2A(IControlWrapper<T> controlWrapper)
		{
			this.controlWrapper = controlWrapper;

			// create the label members
			lblEmptyControlMessage = new Label();
			lnkAddFirstItem = new LinkLabel();

			// add the labels to the wrapped control
			(this.controlWrapper.Control as Control).Controls.Add(lblEmptyControlMessage);
			(this.controlWrapper.Control as Control).Controls.Add(lnkAddFirstItem);

			// size them
			lblEmptyControlMessage.Anchor =
				AnchorStyles.Top | AnchorStyles.Bottom |
				AnchorStyles.Left | AnchorStyles.Right;
			lblEmptyControlMessage.AutoSize = true;
			lblEmptyControlMessage.ImeMode = ImeMode.NoControl;
			// These X positions are only initial values; CenterLinkLabels later recomputes X and
			// keeps these Y values.
			lblEmptyControlMessage.Location = new Point(231, 52);
			lblEmptyControlMessage.Size = new Size(136, 13);
            lblEmptyControlMessage.BackColor = System.Drawing.SystemColors.Window;
            lblEmptyControlMessage.Name = "lblEmptyControlMessage";

			lnkAddFirstItem.Anchor =
				AnchorStyles.Top | AnchorStyles.Bottom |
				AnchorStyles.Left | AnchorStyles.Right;
			lnkAddFirstItem.AutoSize = true;
			lnkAddFirstItem.ImeMode = ImeMode.NoControl;
			lnkAddFirstItem.Location = new Point(252, 75);
			lnkAddFirstItem.Size = new Size(84, 13);
            lnkAddFirstItem.BackColor = System.Drawing.SystemColors.Window;
            lnkAddFirstItem.Name = "lnkAddFirstItem";
			lnkAddFirstItem.TabStop = true;

			// Hooks all event handlers. A new Label starts visible, so both labels show until the
			// first event runs ShowHideLinkLabels.
			ResumeLayout();
        }

        #endregion Constructor
		 
		#region ILayoutManager Members

        /// <summary>
        /// Removes each handler that ResumeLayout added. Calling this when nothing is subscribed
        /// has no effect, because removing an unknown delegate is a no-op.
        /// </summary>
        public void SuspendLayout()
        {
			(controlWrapper.Control as Control).VisibleChanged -= new EventHandler(control_VisibleChanged);

			controlWrapper.ItemAdded -= new EventHandler<System.EventArgs>(this.control_ItemAdded);
			controlWrapper.ItemRemoved -= new EventHandler<System.EventArgs>(this.control_ItemRemoved);
			controlWrapper.SourceChanged -= new EventHandler<System.EventArgs>(this.controlWrapper_SourceChanged);

			(controlWrapper.Control as Control).SizeChanged -= new EventHandler(control_SizeChanged);
			(controlWrapper.Control as Control).EnabledChanged -= new EventHandler(control_EnabledChanged);
			lnkAddFirstItem.LinkClicked -= new LinkLabelLinkClickedEventHandler(this.lnkAddFirstItem_LinkClicked);
		}
		
        /// <summary>
        /// Every call adds another subscription, so two calls without a SuspendLayout between them
        /// make each handler run twice per event.
        /// </summary>
        public void ResumeLayout()
        {
			(controlWrapper.Control as Control).VisibleChanged += new EventHandler(control_VisibleChanged);

			controlWrapper.ItemAdded += new EventHandler<System.EventArgs>(this.control_ItemAdded);
			controlWrapper.ItemRemoved += new EventHandler<System.EventArgs>(this.control_ItemRemoved);
			controlWrapper.SourceChanged += new EventHandler<System.EventArgs>(this.controlWrapper_SourceChanged);

			(controlWrapper.Control as Control).SizeChanged += new EventHandler(control_SizeChanged);
			(controlWrapper.Control as Control).EnabledChanged += new EventHandler(control_EnabledChanged);
			lnkAddFirstItem.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkAddFirstItem_LinkClicked);
		}

		#endregion

		#region Event Handlers

        private void control_EnabledChanged(object sender, EventArgs e)
        {
			// While the control is hidden, nothing is recomputed; the next VisibleChanged to
			// visible catches up instead.
			if ((controlWrapper.Control as Control).Visible)
			{
				ShowHideLinkLabels();
			}
		}

        private void control_SizeChanged(object sender, EventArgs e)
        {
        	CenterLinkLabels();
        }

        private void CenterLinkLabels()
        {
            // Integer division centers horizontally. For example, with a control width of 400 and
            // a label width of 136, X = 132. If the label is wider than the control, X is
            // negative.
            lblEmptyControlMessage.Location = new Point(((controlWrapper.Control as Control).Width - lblEmptyControlMessage.Width) / 2, lblEmptyControlMessage.Location.Y);
            lnkAddFirstItem.Location = new Point(((controlWrapper.Control as Control).Width - lnkAddFirstItem.Width) / 2, lnkAddFirstItem.Location.Y);
        }

		private void lnkAddFirstItem_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			OnAddTheFirstItem();
		}
        
        private void control_VisibleChanged(object sender, System.EventArgs e)
        {
			if ((controlWrapper.Control as Control).Visible)
			{
				ShowHideLinkLabels();
			}
		}

		/// <summary>
		/// Displays both link labels if the wrapped control is empty 
		/// and enabled. If the wrapped control isn't empty, or isn't 
		/// enabled then this method hides both link labels.
		/// </summary>
		private void ShowHideLinkLabels()
		{
            // Labels show only when the wrapper reports empty and the control is enabled; either
            // condition failing hides both.
            this.ForceVisibility((controlWrapper.ControlEmpty && (controlWrapper.Control as Control).Enabled));
		}

        private void ForceVisibility(bool visible)
        {
            lnkAddFirstItem.Visible = visible;
            lblEmptyControlMessage.Visible = visible;
        }

        private void control_ItemAdded(object sender, EventArgs e)
		{
			ShowHideLinkLabels();
		}

        private void control_ItemRemoved(object sender, EventArgs e)
		{
			ShowHideLinkLabels();
		}

        private void controlWrapper_SourceChanged(object sender, EventArgs e)
		{
			ShowHideLinkLabels();
		}

		#endregion Event Handlers

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only unhooks the event handlers; the two labels stay children of the wrapped control.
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
