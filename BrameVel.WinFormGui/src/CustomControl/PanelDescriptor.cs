/*
 * Groups the menu item, image, collapsible panel and link labels that describe one side panel. The
 * Links list is created in the constructor, so it is never null; callers add to it rather than
 * replace it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.CustomControl
{
    public class PanelDescriptor
    {
        public ToolStripMenuItem MenuItem { get; set; }

        public Image Image { get; set; }

        private List<LinkLabel> links;
        public List<LinkLabel> Links
        {
            get { return links; }
        }

        public Salamander.Windows.Forms.CollapsiblePanel Panel { get; set; }

        public PanelDescriptor()
        {
            links = new List<LinkLabel>();
        }
    }
}
