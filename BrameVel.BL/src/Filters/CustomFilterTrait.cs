/*
 * Runs a custom filter's expression rows over a set of crawled pages and returns the pages that
 * pass, raising progress events along the way. Only HTML and document pages are tested. The
 * filter's IsAnd flag chooses between requiring every row and requiring any row. Abort and
 * StopProcessing set flags that GetFilteredPages checks on each page to end the loop early.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.BL.Filters;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
	public class CustomFilterTrait
	{
		private CustomFilter customFilter;
		/// <summary>
		/// Abort takes effect before the next page and returns what has passed so far;
		/// StopProcessing lets the current page finish, including adding it to the result, and then
		/// stops. Neither flag is ever reset, so one instance stays stopped.
		/// </summary>
		private bool aborted;
		private bool processingStopped;


		public CustomFilterTrait(CustomFilter customFilter)
		{
			this.customFilter = customFilter;
		}


		public void Abort()
		{
			aborted = true;
		}

		public bool Aborted
		{
			get
			{
				return aborted;
			}
		}

		public void StopProcessing()
		{
			processingStopped = true;
		}


		public event EventHandler<ProgressionEventArgs> PercentageChanged;

		protected virtual void OnPercentageChanged(ProgressionEventArgs e)
		{
			var temp = PercentageChanged;
			if (temp != null) temp(this, e);
		}

		public ICollection<CrawledPage> GetFilteredPages(ICollection<CrawledPage> pagesList, PageContentsBuffer buffer = null)
		{
			var expressionList = customFilter.ExpressionList;
			var conditionType = customFilter.IsAnd;

			var returnList = new List<CrawledPage>(pagesList.Count);
			// The launcher is sized to the full input count and advanced once per page, so
			// progress reflects skipped pages as well as tested ones.
			var launcher = new ProgressiveLauncher(pagesList.Count);

			foreach (var crawledPage in pagesList)
			{
				if (aborted) return returnList;

				var percentageArgs = launcher.Evaluate();
				if (percentageArgs != null)
				{
					OnPercentageChanged(percentageArgs);
				}

				// Other page types are dropped from the result, but they still advance progress
				// because the launcher was evaluated first.
				if (crawledPage.PageType != EnumPageType.Page && crawledPage.PageType != EnumPageType.Unknown) continue;

				PageHolder pageHolder = new PageHolder()
				{
					Page = crawledPage,
					Buffer = buffer
				};


				// Non-AND behaviour
				bool expressionOK = false;

				// AND behaviour
				bool expressionAndOK = true;

				// With an empty expression list, AND mode keeps every tested page because
				// expressionAndOK stays true, while OR mode keeps none.
				bool currResult = false;
				foreach (var expr in expressionList)
				{
					currResult = expr.IsSatisfiedBy(pageHolder);

					expressionOK |= currResult;
					expressionAndOK &= currResult;

					// In AND mode the first failing row ends the loop, because the result can no
					// longer change; in OR mode every row is evaluated even after a match. For
					// example, rows giving true, false, true stop at the second row under AND and
					// add the page under OR.
					if (conditionType && !currResult) break;
				}

				if (conditionType)
				{
					if (expressionAndOK) returnList.Add(crawledPage);
				}
				else
				{
					if (expressionOK) returnList.Add(crawledPage);
				}

				if (processingStopped)
				{
					break;
				}
			}

			// A last progress evaluation happens only on a normal finish, never after Abort or
			// StopProcessing.
			if (!aborted && !processingStopped)
			{
				var percentageArgs = launcher.Evaluate();
				if (percentageArgs != null)
				{
					OnPercentageChanged(percentageArgs);
				}

			}

			return returnList;

		}
	}
}
