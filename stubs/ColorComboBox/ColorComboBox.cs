/*
 * Stands in for the ColorComboBox control, which no package registry serves. Its event uses the
 * GUI's ColorChangedHandler and ColorChangeArgs, so this file is compiled into the GUI. A drop-down
 * list of colours, each drawn as a swatch with its name: the sixteen basic colours, or every named
 * colour when Extended, plus a "Default" entry for DefaultColor when ShowUseDefaultColor and an
 * entry for a SelectedColor set from code that the list lacks. Picking an entry raises
 * ColorChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls
{
    public class ColorComboBox : ComboBox
    {
        private static readonly Color[] basic =
        {
            Color.Black, Color.Maroon, Color.Green, Color.Olive, Color.Navy, Color.Purple, Color.Teal, Color.Silver,
            Color.Gray, Color.Red, Color.Lime, Color.Yellow, Color.Blue, Color.Fuchsia, Color.Aqua, Color.White
        };

        private class Entry
        {
            public string Name;
            public Color Color;
            public override string ToString() => Name;
        }

        private bool extended;
        private bool showUseDefaultColor;
        private Color defaultColor = Color.Black;
        private bool filling;

        public ColorComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
            Fill(Color.Black);
        }

        public event ColorChangedHandler ColorChanged;

        public bool Extended
        {
            get { return extended; }
            set { extended = value; Fill(SelectedColor); }
        }

        public bool ShowUseDefaultColor
        {
            get { return showUseDefaultColor; }
            set { showUseDefaultColor = value; Fill(SelectedColor); }
        }

        public Color DefaultColor
        {
            get { return defaultColor; }
            set { defaultColor = value; Fill(SelectedColor); }
        }

        public Color SelectedColor
        {
            get { return (SelectedItem as Entry)?.Color ?? defaultColor; }
            set { Fill(value); }
        }

        /// <summary>Lists the entries again and selects color without raising ColorChanged.</summary>
        private void Fill(Color color)
        {
            filling = true;
            var entries = new List<Entry>();
            if (showUseDefaultColor)
                entries.Add(new Entry { Name = "Default", Color = defaultColor });
            IEnumerable<Color> colors = extended
                ? Enum.GetValues(typeof(KnownColor)).Cast<KnownColor>().Select(Color.FromKnownColor).Where(c => !c.IsSystemColor)
                : basic;
            entries.AddRange(colors.Select(c => new Entry { Name = c.Name, Color = c }));
            Entry selected = entries.FirstOrDefault(e => e.Color.ToArgb() == color.ToArgb());
            if (selected == null)
            {
                selected = new Entry { Name = ColorTranslator.ToHtml(color), Color = color };
                entries.Add(selected);
            }
            BeginUpdate();
            Items.Clear();
            Items.AddRange(entries.ToArray());
            SelectedItem = selected;
            EndUpdate();
            filling = false;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!filling && SelectedItem is Entry)
                ColorChanged?.Invoke(this, new ColorChangeArgs(((Entry)SelectedItem).Color));
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                var entry = (Entry)Items[e.Index];
                var swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 20, e.Bounds.Height - 4);
                using (var brush = new SolidBrush(entry.Color))
                    e.Graphics.FillRectangle(brush, swatch);
                e.Graphics.DrawRectangle(SystemPens.WindowText, swatch);
                TextRenderer.DrawText(e.Graphics, entry.Name, Font, new Point(swatch.Right + 4, e.Bounds.Y + 1), e.ForeColor);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
