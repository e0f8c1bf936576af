/*
 * Paid-licence state: edition, licensee, serial number and mailing-list opt-in, plus a validity
 * check, built on check-code and expiration management.
 */
using BrameVel.BL;
using BrameVel.WinFormGui.AppServiceReference;

namespace BrameVel.WinFormGui
{
  public interface IProPaidSubscription : ICheckCodeManager, IExpirationManager
  {
    BrameVel.WinFormGui.AppServiceReference.Edition Edition { get; set; }
    BrameVel.WinFormGui.AppServiceReference.ProPaidLicensee Licensee { get; set; }
    string LicenseSerialNumber { get; set; }
    bool MailingListSubscription { get; set; }

    bool IsValid();
  }
}
