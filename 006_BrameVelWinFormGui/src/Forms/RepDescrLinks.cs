/*
 * Ties one enum value to a tab page and to the suggestion tree shown on it, then wires up every
 * tree in a dictionary of such pairs. The generic constraint only narrows T to value types with
 * the listed interfaces, so the constructor rejects non-enum types at run time. DoPlumbing has to
 * run after SuggTree, the two text functions and the pie chart settings are assigned. It pushes
 * those into each tree and prepares the tree lazily, when its tab is entered.
 */
using System;
using System.Collections.Generic;
using BrameVel.WinFormGui.Controls;
using BrameVel.Spider.Links;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Forms
{
    public class RepDescrLinks<T>
        where T: struct , IComparable, IConvertible, IFormattable // same as enum hack
    {
        public RepDescrLinks(T suggEnum, TabPage tabPage)
        {
            // same as enum hack
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T must be an enumerated type");
            }

            this.TabPage = tabPage;
            this.SuggEnum = suggEnum;

            // Storing the enum value in Tag lets code that only holds the TabPage recover which
            // value the page stands for.
            this.TabPage.Tag = suggEnum;
        }

        public TabPage TabPage { get; private set; }

        public T SuggEnum { get; private set; }

        public SuggestionTreeLinks SuggTree { get; set; }

        public Func<String> DupValueNameFunc { get; set; }

        public Func<String> EmptyTextFunc { get; set; }

        public PieChartParameters<String, LinkDescriptor> PieChartParams { get; set; }

        public static void DoPlumbing(Dictionary<T, RepDescrLinks<T>> reports)
        {
            foreach (T st in reports.Keys)
            {
                RepDescrLinks<T> rd = reports[st];


                // Entries without a tree are skipped, so their tab gets no Enter handler and no
                // tree settings.
                if (rd.SuggTree != null)
                {
                    SuggestionTreeLinks suggTree = rd.SuggTree;

                    suggTree.SetDupValueName(rd.DupValueNameFunc);
                    suggTree.SetAllColumnsVisibility();

                    suggTree.SetPieChartParameters(rd.PieChartParams);
                    suggTree.SetPieChartLegendVisibility(true);

                    suggTree.SetEmptyTextFuncText(rd.EmptyTextFunc);
                    // The cast runs each time the function is evaluated, so by then the page must
                    // sit inside a TabControl; the tree counts as selected only while its own tab
                    // is that control's selected tab.
                    suggTree.SetIsSelectedFunc(() => rd.TabPage == ((TabControl) rd.TabPage.Parent).SelectedTab);

                    // PrepareIfNeeded is called on every entry into the tab; deciding whether any
                    // work is left is up to that method.
                    rd.TabPage.Enter += (sender, e) =>
                        {
                            rd.SuggTree.PrepareIfNeeded();
                        };
                }
            }
        }
    }
}
