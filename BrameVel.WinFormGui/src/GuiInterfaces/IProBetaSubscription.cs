/*
 * Combines the code-check and expiration contracts with edition, licensee, serial number and a
 * mailing-list flag for a subscription.
 */
using BrameVel.BL;
using BrameVel.WinFormGui.AppServiceReference;

namespace BrameVel.WinFormGui.GuiInterfaces
{
    public interface IProBetaSubscription : ICheckCodeManager, IExpirationManager
    {
        Edition Edition { get; set; }
        ProPaidLicensee Licensee { get; set; }
        string LicenseSerialNumber { get; set; }

        bool MailingListSubscription { get; set; }
        bool IsValid();
    }
}
