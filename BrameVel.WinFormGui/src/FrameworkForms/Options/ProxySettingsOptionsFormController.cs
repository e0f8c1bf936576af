/*
 * Edits the proxy settings held in AppState. OnLoad copies the stored ProxySettings into the
 * radios and text boxes. Every radio or text change then rebuilds a ProxySettings from the view
 * and compares it with the stored object to set the dirty flag. The address is checked when the
 * box is validated, and UpdateState replaces the stored settings with a new object built from the
 * view. IsDirty and UpdateState do nothing before OnLoad finishes.
 */
using System;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.BL.ConfigObjects;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public class ProxySettingsOptionsFormController
    {
        private IProxySettingsOptionsFormView view;
        private bool isDirty = false;

        private bool loaded = false;

        public ProxySettingsOptionsFormController(IProxySettingsOptionsFormView view)
        {
            this.view = view;
        }

        public void OnLoad()
        {
            ProxySettings settings = TheApp.Instance.AppState.ProxySettings;
            // Exactly one radio is set true from the stored usage, and the fields panel is enabled
            // only for a custom proxy.
            view.RadioUseSystemProxyChecked = settings.ProxyUsage == ProxySettings.EnumProxyUsage.AccordingIESettings;
            view.RadioUseNoProxyChecked = settings.ProxyUsage == ProxySettings.EnumProxyUsage.NoProxyAtAll;
            view.RadioUseCustomProxyChecked = settings.ProxyUsage == ProxySettings.EnumProxyUsage.CustomProxy;
            view.PanelCustomProxyEnabled = settings.ProxyUsage == ProxySettings.EnumProxyUsage.CustomProxy;
            view.TextBoxProxyAddressText = settings.ProxyAddress;
            view.TextBoxUserNameText = settings.UserName;
            view.TextBoxDomainNameText = settings.DomainName;
            view.TextBoxPasswordText = settings.Password;

            loaded = true;
        }

        public bool IsDirty
        {
            get 
            {
                if (!loaded) return false;

                return isDirty; 
            }
        }

        public void UpdateState(AppState appState)
        {
            if (!loaded) return;

            ProxySettings psUI = ReadUISettings();
            TheApp.Instance.AppState.ProxySettings = psUI;
        }

        private ProxySettings ReadUISettings()
        {
            // Radio priority is System, then No proxy, and anything else, including no radio
            // checked, becomes CustomProxy.
            ProxySettings.EnumProxyUsage eProxy =
                        view.RadioUseSystemProxyChecked ? ProxySettings.EnumProxyUsage.AccordingIESettings :
                        view.RadioUseNoProxyChecked ? ProxySettings.EnumProxyUsage.NoProxyAtAll : ProxySettings.EnumProxyUsage.CustomProxy;

            // The first three fields are trimmed, so "  host:8080 " is stored as "host:8080" and a
            // field of spaces only is stored empty; the password is kept as typed.
            ProxySettings psUI =
                new ProxySettings()
                {
                    ProxyUsage = eProxy,
                    ProxyAddress = view.TextBoxProxyAddressText.Trim(),
                    UserName = view.TextBoxUserNameText.Trim(),
                    DomainName = view.TextBoxDomainNameText.Trim(),
                    Password = view.TextBoxPasswordText
                };
            return psUI;
        }

        /// <summary>
        /// The dirty check runs before the panel is toggled, because the panel state is not part of
        /// the settings.
        /// </summary>
        public void RadioCheckedChanged()
        {
            isDirty = IsItDirty();

            view.PanelCustomProxyEnabled = view.RadioUseCustomProxyChecked;
        }

        public void ProxyParamTextChanged()
        {
            isDirty = IsItDirty();
        }

        /// <summary>
        /// A new object is built on every call and compared with the stored settings using
        /// ProxySettings' != operator.
        /// </summary>
        private bool IsItDirty()
        {
            ProxySettings psORIG = TheApp.Instance.AppState.ProxySettings;
            ProxySettings psUI = ReadUISettings();
            return psORIG != psUI;
        }

        /// <summary>
        /// Returns true to cancel validation. An empty address clears any error and passes. Other
        /// text is parsed by UrlHelper.GetUriFromAddressString, and a null result shows the
        /// invalid-URL message and cancels.
        /// </summary>
        public bool ProxyAddressValidating()
        {
            bool cancel = false; //re-validate page
            string text = view.TextBoxProxyAddressText;
            if (string.IsNullOrEmpty(text))
            {
                view.SetErrorOnProxyAddress(null);
                return cancel;
            }
            else
            {
                Uri uri = UrlHelper.GetUriFromAddressString(text);
                if (uri == null)
                {
                    view.SetErrorOnProxyAddress(Strings.ValidationMessageInvalidUrl);
                    cancel = true;
                }
                else
                {
                    view.SetErrorOnProxyAddress(null);
                }
                return cancel;
            }
        }
    }
}
