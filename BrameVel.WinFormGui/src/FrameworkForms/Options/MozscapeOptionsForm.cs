/*
 * A form that hosts a credentials panel and passes IsDirty and UpdateState straight to it. The
 * controller it creates receives only this form, and OnLoad adds nothing beyond the base
 * behaviour.
 */
using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public partial class MozscapeOptionsForm : Form, IMozscapeOptionsFormView, IOptionsForm
    {
        private MozscapeOptionsFormController controller;

        public MozscapeOptionsForm()
        {
            InitializeComponent();
            controller = new MozscapeOptionsFormController(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        public bool IsDirty
        {
            get { return mozCredentialsPanel.IsDirty; }
        }

        public void UpdateState(AppState appState)
        {
            this.mozCredentialsPanel.UpdateState(appState);
        }
    }
}
