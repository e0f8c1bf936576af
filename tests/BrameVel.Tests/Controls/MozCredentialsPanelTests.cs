/*
 * The Moz credentials panel's controller: a check of the keys that ends after the panel is gone
 * (its form closed) shows no message on it, whether the check failed or succeeded.
 */
using System.Reflection;
using BrameVel.WinFormGui.Controls;
using Xunit;

namespace BrameVel.Tests.Controls
{
    public class MozCredentialsPanelTests
    {
        private class Panel : IMozCredentialsPanel
        {
            public int MessagesShown;

            public string AccessIdText { get; set; }
            public string SecretKeyText { get; set; }
            public bool IsDesignMode { get; set; }
            public bool IsDisposed { get; set; }

            public void SetAccountTypeText(string txt) { }
            public void SetEnabled(bool enabled) { }
            public void SetTxtAccessIdAsActiveControl() { }
            public void SetErrorOnAccessId(string errorMessage) { }
            public void SetErrorOnSecretKey(string errorMessage) { }
            public void SetErrorOnTestButton(string errorMessage) { }
            public void ClearErrorProvider() { }
            public void SetTestButtonEnabled(bool enabled) { }
            public void SetTestProgressBarVisibility(bool visible) { }

            public void ShowInfoMessageBox(string title, string message)
            {
                MessagesShown++;
            }

            public void ShowErrorMessageBox(string title, string message)
            {
                MessagesShown++;
            }
        }

        [Fact]
        public void ACheckThatSucceedsAfterThePanelIsClosed_ShowsNoMessage()
        {
            var panel = new Panel { IsDisposed = true };
            var controller = new MozCredentialsPanelController(panel);

            // the validator's success callback, as it runs once the check's reply comes
            typeof(MozCredentialsPanelController).GetMethod("OnSuccess", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(controller, null);

            Assert.Equal(0, panel.MessagesShown);
        }
    }
}
