/*
 * Carries one command through the command bus: its CommandType and whatever the command works on
 * (a crawl session, a page, pages with a filter text, a custom filter, a project name, link finder
 * options, the options page to open, teaser options). The handler reports a refused command back
 * through Failed.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.Links;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.ObjectModel
{
    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(CommandType commandType,
            CrawlingSession data = null,
            CrawledPage page = null,
            StartProjectFormController.StartMode mode = StartProjectFormController.StartMode.LoadProject,
            string projectNameText = null,
            string text = null,
            List<CrawledPage> list = null,
            int totPages = -1,
            CustomFilter customFilter = null)
        {
            CommandType = commandType;
            CrawlingSession = data;
            CrawledPage = page;
            StartMode = mode;
            ForcedProject = projectNameText;
            FilterText = text;
            CrawledPages = list;
            TotPages = totPages;
            CustomFilter = customFilter;
        }

        public CommandType CommandType { get; private set; }
        public CrawlingSession CrawlingSession { get; private set; }
        public CrawledPage CrawledPage { get; private set; }
        public StartProjectFormController.StartMode StartMode { get; private set; }
        /// <summary>
        /// The project to load, or null to let the user choose one.
        /// </summary>
        public string ForcedProject { get; private set; }
        public string FilterText { get; private set; }
        public List<CrawledPage> CrawledPages { get; private set; }
        /// <summary>
        /// -1 when the total is not known.
        /// </summary>
        public int TotPages { get; private set; }
        public CustomFilter CustomFilter { get; private set; }

        public LinkFinderParams LinkFinderOptions { get; set; }
        public OptionsDialogController.PnlForms InitialOptionsForm { get; set; }
        public TeaserCommandOption TeaserOptions { get; set; }
        /// <summary>
        /// For ViewHelp: show the help, never hide it.
        /// </summary>
        public bool HelpJustShow { get; set; }
        /// <summary>
        /// Set by the handler when the command could not be carried out.
        /// </summary>
        public bool Failed { get; set; }
    }
}
