/*
 * Makes a group box whose caption is a check box, so that checking it enables the box and all of
 * its children and unchecking it disables them. When the control is created, the check box is
 * moved onto the group box's parent at the same screen position. That move keeps the check box
 * usable while the box is disabled. Text and Checked are forwarded to the check box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls {
    public class CheckGroupBox : GroupBox {
        private readonly CheckBox checkBox;

        public CheckGroupBox() {
            checkBox = new CheckBox();
            Controls.Add(checkBox);
            checkBox.AutoSize = true;
            checkBox.Location = new Point(6, 0);
            checkBox.Name = "checkBox";
            checkBox.Size = new Size(103, 17);
            checkBox.TabIndex = 0;
            checkBox.Text = " ";
            checkBox.UseVisualStyleBackColor = true;
            // A new check box is unchecked, so the group starts disabled.
            Enabled = checkBox.Checked;
            checkBox.CheckedChanged += checkBox_CheckedChanged;
        }

        protected override void OnCreateControl() {
            // The parent test makes the move happen only once; the offset turns box-relative
            // coordinates into the parent's, so a check box at (6, 0) inside a box at (20, 30)
            // lands at (26, 30).
            if (checkBox.Parent == this && Parent != null) {
                var newLoc = new Point(checkBox.Left + Left, checkBox.Top + Top);
                Parent.Controls.Add(checkBox);
                checkBox.Location = newLoc;
                checkBox.BringToFront();
            }
            base.OnCreateControl();
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e) {
            Enabled = checkBox.Checked;
        }

        [Bindable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        , EditorBrowsable(EditorBrowsableState.Always), Browsable(true)]
        public override string Text {
            get {
                return checkBox.Text;
            }
            set {
                checkBox.Text = value;
            }
        }

        [Bindable(true), Category("Appearance"), DefaultValue(false), RefreshProperties(RefreshProperties.All), SettingsBindable(true)]
        public virtual bool Checked {
            get {
                return checkBox.Checked;
            }
            set {
                checkBox.Checked = value;
                // Enabled is set here too, because assigning the current value raises no
                // CheckedChanged.
                Enabled = value;
            }
        }
    }
}
