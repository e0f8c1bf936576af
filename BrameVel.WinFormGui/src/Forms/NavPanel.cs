/*
 * The navigation pane docked at the left of the main window. Each main menu handed to AddPanels
 * becomes a collapsible panel titled like the menu, holding one link per command of that menu; a
 * link follows its menu item, so it shows the same text, image (not under Mono), availability and
 * enabled state, and clicking it clicks the menu item. Clicks are ignored while ProcessClicks is
 * false, as during startup and project loading.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Salamander.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Forms
{
    public class NavPanel : DockContent
    {
        private const int LinkHeight = 20;

        public NavPanel()
        {
            DockAreas = DockAreas.DockLeft | DockAreas.DockRight;
            CloseButton = false;
            CloseButtonVisible = false;
            HideOnClose = true;
            AutoScroll = true;
            BackColor = SystemColors.Window;
            TabText = Text = "Navigation";
        }

        /// <summary>
        /// False while the program must not start commands from this pane.
        /// </summary>
        public bool ProcessClicks { get; set; }

        /// <summary>
        /// The command a menu item stands for, kept in its Tag; NullCommand when it has none.
        /// </summary>
        public static CommandType GetMenuItemCommandType(ToolStripMenuItem menuItem)
        {
            return menuItem != null && menuItem.Tag is CommandType ? (CommandType)menuItem.Tag : CommandType.NullCommand;
        }

        public void AddPanels(List<PanelDescriptor> panelDescriptors)
        {
            SuspendLayout();
            // Panels docked at the top stack in reverse order of adding.
            for (int i = panelDescriptors.Count - 1; i >= 0; i--)
            {
                Controls.Add(CreatePanel(panelDescriptors[i]));
            }
            ResumeLayout(true);
        }

        private CollapsiblePanel CreatePanel(PanelDescriptor descriptor)
        {
            var panel = new CollapsiblePanel
            {
                Dock = DockStyle.Top,
                Text = StripMnemonic(descriptor.MenuItem.Text),
                BackgroundImage = descriptor.Image,
                BackgroundImageLayout = ImageLayout.None
            };
            descriptor.MenuItem.TextChanged += (sender, e) => panel.Text = StripMnemonic(descriptor.MenuItem.Text);

            int top = LinkHeight + 4;
            foreach (ToolStripItem item in descriptor.MenuItem.DropDownItems)
            {
                var menuItem = item as ToolStripMenuItem;
                if (menuItem == null)
                    continue;
                LinkLabel link = CreateLink(menuItem);
                link.Location = new Point(8, top);
                top += LinkHeight;
                descriptor.Links.Add(link);
                panel.Controls.Add(link);
            }
            panel.Height = top + 4;
            panel.ScaleTitleHeight(MainForm.MyAutoScaleFactor.Height > 0 ? MainForm.MyAutoScaleFactor.Height : 1F);
            descriptor.Panel = panel;
            return panel;
        }

        private LinkLabel CreateLink(ToolStripMenuItem menuItem)
        {
            // Mono's LinkLabel draws its image inside the padding, over the text, and clips the text
            // by the padding twice, which cut the text at the left: there a link shows its text alone.
            bool mono = Type.GetType("Mono.Runtime") != null;
            var link = new LinkLabel
            {
                AutoSize = true,
                Text = StripMnemonic(menuItem.Text),
                Image = mono ? null : menuItem.Image,
                ImageAlign = ContentAlignment.MiddleLeft,
                Padding = new Padding(menuItem.Image != null && !mono ? 18 : 0, 0, 0, 0),
                LinkBehavior = LinkBehavior.HoverUnderline,
                Visible = menuItem.Available,
                Enabled = menuItem.Enabled,
                Tag = menuItem
            };
            menuItem.TextChanged += (sender, e) => link.Text = StripMnemonic(menuItem.Text);
            menuItem.AvailableChanged += (sender, e) => link.Visible = menuItem.Available;
            menuItem.EnabledChanged += (sender, e) => link.Enabled = menuItem.Enabled;
            link.LinkClicked += (sender, e) =>
            {
                if (ProcessClicks)
                    menuItem.PerformClick();
            };
            return link;
        }

        private static string StripMnemonic(string text)
        {
            return text == null ? string.Empty : text.Replace("&&", "\u0001").Replace("&", string.Empty).Replace("\u0001", "&");
        }
    }
}
