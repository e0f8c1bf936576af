/*
 * Notice dialog whose constructor applies the current theme's action-button style to
 * btnProfessional.
 */
using System.Windows.Forms;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Forms
{
    public partial class CrawlLimitReachedForm : Form
    {
        public CrawlLimitReachedForm()
        {
            InitializeComponent();
            ThemeManager.SetActionButtomTheme(btnProfessional, ThemeManager.CurrentTheme.ActionButton);
        }
    }
}
