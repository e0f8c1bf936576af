/*
 * Defines the view for the find-page dialog. It builds SearchPageCriteria from the user's input,
 * shows errors on the find text and on the options, shows progress through a split progress view
 * and hands back its controller.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.SearchStuff;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Forms
{
    public interface IFindPageDialogView
    {
        FindPageDialogController Controller { get; }

        SearchPageCriteria GetSearchPageCriteria();
        void SetErrorFindWhat(string error);
        void SetErrorFindOptions(string error);

        ISplitProgressView GetSplitProgress();
        void ProgressBarShow();

        void SetControlsEnabled(bool enabled);

        /// <summary>
        /// The filtered list and the exception arrive in one call, so the view finishes both the
        /// success case and the failure case in one place.
        /// </summary>
        void FinalizeGetFilteredListException(List<CrawledPage> filteredList, Exception occurredExc);

        bool DidUserCancel { get; }
    }
}
