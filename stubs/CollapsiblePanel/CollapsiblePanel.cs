/*
 * Stands in for Salamander's CollapsiblePanel, which no package registry serves. A panel with a
 * title bar (the private labelTitle label that CollapsiblePanelTrait reads by reflection) showing
 * the panel's Text; a click on the title folds the panel to its title height or unfolds it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Salamander.Windows.Forms
{
    public class CollapsiblePanel : Panel
    {
        private readonly Label labelTitle;
        private int expandedHeight;
        private bool collapsed;

        public CollapsiblePanel()
        {
            labelTitle = new Label
            {
                Dock = DockStyle.Top,
                Height = 20,
                TextAlign = ContentAlignment.MiddleLeft,
                BackColor = SystemColors.ActiveCaption,
                ForeColor = SystemColors.ActiveCaptionText,
                Font = new Font(Font, FontStyle.Bold)
            };
            labelTitle.Click += (s, e) => Collapsed = !Collapsed;
            Controls.Add(labelTitle);
        }

        /// <summary>
        /// Folded: only the title shows. The unfolded height is kept for the way back.
        /// </summary>
        private bool Collapsed
        {
            get { return collapsed; }
            set
            {
                if (value == collapsed)
                    return;
                collapsed = value;
                if (collapsed)
                {
                    expandedHeight = Height;
                    Height = labelTitle.Height;
                }
                else
                {
                    Height = expandedHeight;
                }
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            labelTitle.Text = Text;
        }
    }
}
