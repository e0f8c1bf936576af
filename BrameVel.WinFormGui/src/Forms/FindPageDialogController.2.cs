/*
 * Runs a page search over InitialList on a background thread. DoFindAll validates the criteria
 * read from the view, stores them, shows the progress bar and starts the worker, while the
 * searcher's percentage event drives the split progress controller. The worker takes over the
 * caller's UI culture and hands the results or the caught exception to the view unless the user
 * cancelled. Stop and FormClosing halt the searcher only while it is looping.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using BrameVel.BL;
using BrameVel.BL.SearchStuff;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Resources;
using System.Threading;

namespace BrameVel.WinFormGui.Forms
{
	public class FindPageDialogController
	{
		readonly IFindPageDialogView view;
		PageSearcher pageSearcher;

		// ReSharper disable once InconsistentNaming
		private SplitProgressController pbLoad;

		public FindPageDialogController(IFindPageDialogView view)
		{
			this.view = view;

			pbLoad = this.view.GetSplitProgress().Controller;

			#region pageSearcher creation
			pageSearcher = new PageSearcher();
			pageSearcher.PercentageChanged += pageSearcher_PercentageChanged;
			#endregion
		}

		#region Commands

		public void DoFindAll()
		{
			// Deserializar valores del form
			SearchPageCriteria sc = view.GetSearchPageCriteria();

			if (string.IsNullOrEmpty(sc.FindWhat))
			{
				view.SetErrorFindWhat(Strings.FindPageDialog_EnterQuery);
				return;
			}

			if (!(sc.InUrl || sc.InTitle || sc.InDescription || sc.InHtml || sc.InPageText))
			{
				string str = Strings.FindPageDialog_SelectOneOption;
				view.SetErrorFindOptions(str);
				return;
			}
			SearchCriteria = sc;

			view.ProgressBarShow();

			// Captured on the calling thread so that strings produced on the worker use the same
			// language.
			CultureInfo currentUICulture = Thread.CurrentThread.CurrentUICulture;
			var thread = new Thread(() =>
			{
				view.SetControlsEnabled(false);
				Thread.CurrentThread.CurrentUICulture = currentUICulture;
				
				Exception ex = null;
				List<CrawledPage> resultList = null;
				try
				{
					resultList = pageSearcher.GetFilteredList(sc, InitialList);
				}
				catch (Exception e)
				{
					ex = e;
				}
				finally
				{
					// A cancelled search reports nothing to the view, not even an exception.
					if (!view.DidUserCancel)
						view.FinalizeGetFilteredListException(resultList, ex);
				}
			});
			// A background thread does not keep the process alive if the application exits
			// mid-search.
			thread.IsBackground = true;
			thread.Start();
		}
		#endregion

		private void pageSearcher_PercentageChanged(object sender, ProgressionEventArgs e)
		{
			pbLoad.Percentage = e.Percentage;
		}

		public void Stop()
		{
			if (IsSearchRunning) pageSearcher.Stop();
		}

		public bool IsSearchRunning
		{
			get { return pageSearcher != null && pageSearcher.Looping; }
		}

		public void FormClosing()
		{
			Stop();
		}

		public SearchPageCriteria SearchCriteria { get; private set; }

		public ICollection<CrawledPage> InitialList { get; set; }

		public ICollection<CrawledPage> ResultList { get; set; }
	}
}
