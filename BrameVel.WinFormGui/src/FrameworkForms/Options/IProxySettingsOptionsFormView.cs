/*
 * Binds the proxy panel: radios for system, no or custom proxy, a custom-proxy panel that can be
 * disabled, the proxy address and credentials, and an error marker on the address.
 */
namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public interface IProxySettingsOptionsFormView
    {
        bool RadioUseSystemProxyChecked { get; set; }
        bool RadioUseNoProxyChecked { get; set; }
        bool RadioUseCustomProxyChecked { get; set; }
        bool PanelCustomProxyEnabled { get; set; }
        string TextBoxProxyAddressText { get; set; }
        string TextBoxUserNameText { get; set; }
        string TextBoxDomainNameText { get; set; }
        string TextBoxPasswordText { get; set; }
        void SetErrorOnProxyAddress(string text);
    }
}
