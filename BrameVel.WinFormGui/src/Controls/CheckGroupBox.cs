/*
 * A GroupBox whose enabled state follows a checkbox placed over its top-left border, with Text and
 * Checked redirected to that checkbox. When the control is created, the checkbox is moved off the
 * box onto the box's parent at the same visual position. If it stayed inside, disabling the box
 * would also disable the checkbox, and the box could never be re-enabled by clicking it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls
{
	/// <summary>
	/// Need this so that the checkbox that accompanies the box can be somewhat closer to the left.
	/// Positioning of the checkbox must be placed relative to this.
	/// </summary>
	public class CheckGroupBox : GroupBox
	{
		private CheckBox checkBox;

		/// <summary>
		/// Simple constructor, no other use.
		/// </summary>
		public CheckGroupBox()
		{
			checkBox = new CheckBox();
			this.Controls.Add(checkBox);
			// 
			// checkBox
			// 
			this.checkBox.AutoSize = true;
			this.checkBox.Location = new System.Drawing.Point(6, 0);
			this.checkBox.Name = "checkBox";
			this.checkBox.Size = new System.Drawing.Size(103, 17);
			this.checkBox.TabIndex = 0;
			this.checkBox.Text = " ";
			this.checkBox.UseVisualStyleBackColor = true;
			// A new checkbox is unchecked, so the box starts disabled until Checked is set.
			this.Enabled = checkBox.Checked;
			checkBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
		}

		/// <summary>
		/// This is called when this control is placed on a form.
		/// Must place the checkbox on the form that this checkgroupbox is placed on, not on itself.
		/// </summary>
		protected override void OnCreateControl()
		{
			// The move happens only while the checkbox is still a child of this box and a parent
			// exists. Its location is converted into parent coordinates; for example, a box at
			// (20,40) puts the checkbox at (26,40). BringToFront keeps it drawn above the box's
			// border.
			if(checkBox.Parent == this && this.Parent != null) {
				System.Drawing.Point location = new System.Drawing.Point(
					checkBox.Left + this.Left,
					checkBox.Top + this.Top
				);
				this.Parent.Controls.Add(checkBox);
				checkBox.Location = location;
				checkBox.BringToFront();
			}
			base.OnCreateControl();
		}
		
		private void checkBox_CheckedChanged(object sender, EventArgs e)
		{
			this.Enabled = checkBox.Checked;
		}

		/// <summary>
		/// A designer value for the checkbox.
		/// </summary>
		[Category("Appearance")]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Bindable(true)]
		public override string Text
		{
			get
			{
				return checkBox.Text;
			}
			set
			{
				checkBox.Text = value;
			}
		}

		/// <summary>
		/// A designer value for the checkbox.
		/// </summary>
		[Category("Appearance")]
		[Bindable(true)]
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
		[SettingsBindable(true)]
		public virtual bool Checked
		{
			get
			{
				return checkBox.Checked;
			}
			set
			{
				// Enabled is set here as well, because CheckedChanged fires only when the value
				// actually changes.
				checkBox.Checked = value;
				this.Enabled = value;
			}
		}

	}
}
