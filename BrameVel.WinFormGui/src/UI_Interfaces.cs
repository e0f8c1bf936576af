/*
 * Declares a paid subscription that adds edition, licensee, serial number and mailing-list choice
 * to the check-code and expiration contracts. It also declares a form view that shows a
 * trial-expired message and returns a bool.
 */
using BrameVel.BL;
using BrameVel.WinFormGui.AppServiceReference;

namespace BrameVel.WinFormGui 
{
    public interface IProPaidSubscription: ICheckCodeManager, IExpirationManager
    {
        // Properties
        Edition Edition { get; set; }
        ProPaidLicensee Licensee { get; set; }
        string LicenseSerialNumber { get; set; }
        bool MailingListSubscription { get; set; }

        // Methods
        bool IsValid();
    }

    public interface IMainFormView
    {
        bool ShowProTrialExpiredForm(string message, string heading);
    }

} // end of namespace
