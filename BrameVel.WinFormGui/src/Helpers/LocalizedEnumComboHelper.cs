/*
 * Fills a combo box with the values of an enum shown under their localized descriptions, reads
 * the chosen value back, and after a language switch rebuilds the texts keeping the value that was
 * chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Helpers
{
    public static class LocalizedEnumComboHelper
    {
        /// <summary>
        /// Offers every value of the enum once (a value with other names is listed by one of them).
        /// </summary>
        public static void SetDataSource<T>(this ComboBox comboBox)
        {
            SetDataSource(comboBox, Enum.GetValues(typeof(T)).Cast<T>().Distinct());
        }

        /// <summary>
        /// Offers the given values, in their order.
        /// </summary>
        public static void SetDataSource<T>(this ComboBox comboBox, IEnumerable<T> values)
        {
            comboBox.DataSource = null;
            comboBox.DisplayMember = "LocalizedDescription";
            comboBox.ValueMember = "Value";
            comboBox.DataSource = values.Select(v => new EnumViewModel<T>(v)).ToList();
        }

        /// <summary>
        /// Offers every value of the enum once (a value with other names is listed by one of them).in a grid's combo column; its cells hold the values.
        /// </summary>
        public static void SetDataSource<T>(this DataGridViewComboBoxColumn column)
        {
            column.DataSource = null;
            column.DisplayMember = "LocalizedDescription";
            column.ValueMember = "Value";
            column.DataSource = Enum.GetValues(typeof(T)).Cast<T>().Distinct().Select(v => new EnumViewModel<T>(v)).ToList();
        }

        /// <summary>
        /// The chosen value, or the enum's default when nothing is chosen.
        /// </summary>
        public static T GetSelectedValue<T>(this ComboBox comboBox)
        {
            var item = comboBox.SelectedItem as EnumViewModel<T>;
            return item != null ? item.Value : default(T);
        }

        /// <summary>
        /// Rebuilds the descriptions of the values offered, in the language now in force, and
        /// chooses previousValue again.
        /// </summary>
        public static void PreservePreviousLocalizedPropertyValue<T>(this ComboBox comboBox, T previousValue)
        {
            var values = comboBox.Items.OfType<EnumViewModel<T>>().Select(x => x.Value).ToList();
            SetDataSource(comboBox, values);
            int index = values.IndexOf(previousValue);
            if (index >= 0)
                comboBox.SelectedIndex = index;
        }
    }
}
