/*
 * The command bus: any form or controller invokes a command here, and the main form, subscribed
 * to CommandInvoked, carries it out. Invoke returns once the handlers have run, so a caller can read
 * the Failed flag of the arguments afterwards. NotYetImplementedCommands lists the commands whose
 * menu entries are shown only where the edition shows unfinished features.
 */
using System;
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.FrameworkForms;

namespace BrameVel.WinFormGui.ObjectModel
{
    public class Commands
    {
        /// <summary>
        /// Commands that have a menu entry but no handler yet.
        /// </summary>
        public static readonly ICollection<CommandType> NotYetImplementedCommands = new HashSet<CommandType>
        {
            CommandType.ViewSerp,
            CommandType.SeoSuggestions,
            CommandType.SiteStructure,
            CommandType.SiteResponseTests,
            CommandType.SemanticAnalysis,
            CommandType.CreateNewRobotsTxt,
            CommandType.ViewOnLineRobotsTxt,
            CommandType.ViewStoredSitemap,
            CommandType.ViewOnlineSitemap,
            CommandType.SubmitSitemap
        };

        public event EventHandler<CommandEventArgs> CommandInvoked;

        public void Invoke(CommandEventArgs e)
        {
            var handler = CommandInvoked;
            if (handler != null)
                handler(this, e);
        }

        public void Invoke(CommandType commandType,
            CrawlingSession data = null,
            CrawledPage page = null,
            StartProjectFormController.StartMode mode = StartProjectFormController.StartMode.LoadProject,
            string projectNameText = null,
            string text = null,
            List<CrawledPage> list = null,
            int totPages = -1,
            CustomFilter customFilter = null)
        {
            Invoke(new CommandEventArgs(commandType, data, page, mode, projectNameText, text, list, totPages, customFilter));
        }
    }
}
