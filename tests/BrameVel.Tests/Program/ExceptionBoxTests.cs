/*
 * The crash report (job 58) through the program's own path: a report whose computation failed
 * shows its exception box from its loader thread through the program's UI helper, as
 * TabFormController does with a ComputeReportException; the user gives an address and a
 * description and presses Send, the report reaches the app service stand-in, and the program goes
 * on, as it does after a controlled exception.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BrameVel.Spider.Exceptions;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.ObjectModel;
using Xunit;

namespace BrameVel.Tests.Jobs
{
    public class ExceptionBoxTests : IClassFixture<ProgramHost>
    {
        private readonly ProgramHost program;

        public ExceptionBoxTests(ProgramHost program)
        {
            this.program = program;
        }

        [Fact]
        public void ExceptionBox_OfAFailedReport_SendsTheCrashReport_AndTheProgramGoesOn()
        {
            program.Run(() =>
            {
                var failure = new ComputeReportException(new InvalidOperationException("the pages could not be read")) { BaseUri = "http://127.0.0.1/", TotPages = 3 };
                Exception escaped = null;
                var loader = new Thread(() =>
                {
                    try
                    {
                        TheApp.Instance.CommonUIHelper.ShowExceptionBox(null, failure);
                    }
                    catch (Exception ex)
                    {
                        escaped = ex;
                    }
                });
                loader.Start();
                ExceptionBox box = null;
                InApp.WaitUntil(() => (box = Application.OpenForms.OfType<ExceptionBox>().FirstOrDefault(f => f.Visible)) != null || !loader.IsAlive);
                Assert.Null(escaped);
                var eMail = InApp.Control<TextBox>(box, "txtEMail");
                var description = InApp.Control<TextBox>(box, "txtDescription");
                var send = InApp.Control<Button>(box, "btnSend");
                InApp.Ui(() =>
                {
                    eMail.Text = "user@example.com";
                    description.Text = "Opened a report";
                });
                InApp.Post(send.PerformClick);
                // the thanks, closed as a user closes it
                Form thanks = null;
                InApp.WaitUntil(() => (thanks = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !(f is ExceptionBox))) != null);
                InApp.Post(() => thanks.DialogResult = DialogResult.OK);

                Assert.True(loader.Join(TimeSpan.FromSeconds(120)));
                Assert.Null(escaped);
                Assert.False(InApp.Ui(() => InApp.Window.IsDisposed || Application.OpenForms.OfType<ExceptionBox>().Any()));
            });
            Assert.Contains(program.Server.Received, l => l.Contains("SubmitCrashInfo") && l.Contains("Controlled=true")
                && l.Contains("ExceptionMessage=the pages could not be read") && l.Contains("EMail=user@example.com") && l.Contains("Description=Opened a report"));
        }
    }
}
