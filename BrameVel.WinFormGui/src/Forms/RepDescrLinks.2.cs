/*
 * Ties one enum value to its tab page and to the settings of that tab's suggestion tree:
 * duplicate-value name, empty text, pie chart and selection test. DoPlumbing then pushes those
 * settings into every tree that is set.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL;
using BrameVel.WinFormGui.Controls;
using BrameVel.Spider.Links;

namespace BrameVel.WinFormGui.Forms
{
	public class RepDescrLinks<T> where T : struct, IComparable, IConvertible, IFormattable
	{
		/// <summary>
		/// Returns true if the tab corresponding to this criterion is the currently selected tab (or sub-tab)
		/// </summary>
		public Func<bool> IsTabSelectedFunc;

		public RepDescrLinks(T suggEnum, Func<T, ITabPageAdapter> tabRetriever)
		{
			// Generic constraints cannot require an enum, so the constructor checks this at
			// runtime before using the value.
			if (!typeof(T).IsEnum)
			{
				throw new ArgumentException("T must be an enumerated type");
			}

			var tabPage = tabRetriever(suggEnum);

			this.TabPage = tabPage;
			this.SuggEnum = suggEnum;

			// Tagging the tab page with its enum value lets code that has only the page find which
			// criterion it shows.
			this.TabPage.Tag = suggEnum;
		}

		public ITabPageAdapter TabPage
		{
			get;
			private set;
		}

		public T SuggEnum
		{
			get;
			private set;
		}

		public ISuggestionTreeLinksView SuggTree
		{
			get;
			set;
		}

		public Func<string> DupValueNameFunc
		{
			get;
			set;
		}

		public Func<string> EmptyTextFunc
		{
			get;
			set;
		}

		public PieChartParameters<string, LinkDescriptor> PieChartParams
		{
			get;
			set;
		}

		/// <summary>
		/// Works only on links-inspector reports. Reports without a SuggTree are skipped, and each
		/// remaining tree receives its report's functions and pie chart parameters, with all
		/// columns and the legend made visible.
		/// </summary>
		public static void DoPlumbing(List<RepDescrLinks<LinksInspectorFormController.EnumLinkInspectorTabs>> reports)
		{
			foreach (var report in reports)
			{
				if (report.SuggTree == null)
				{
					continue;
				}

				// note: the suggestion tree MUST be instantiated
				var tree = report.SuggTree;

				tree.SetDupValueName(report.DupValueNameFunc);
				tree.SetAllColumnsVisibility();
				tree.SetPieChartParameters(report.PieChartParams);
				tree.SetPieChartLegendVisibility(true);
				tree.SetEmptyTextFuncText(report.EmptyTextFunc);
				tree.SetIsSelectedFunc(report.IsTabSelectedFunc);
			}
		}
	}
}
