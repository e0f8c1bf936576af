/*
 * The installer front end's chain as far as it runs without WPF and the Burn engine: what the
 * view model makes of the engine's detection. BrameVelBA itself, and every handler that reads its
 * static Model, Plan or Dispatcher, does not load under Mono (its View is a WPF Window).
 */
using BrameVel.Bootstrapper;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Xunit;

namespace BrameVel.Tests.Installer
{
    public class InstallerChainTests
    {
        [Fact]
        public void DetectedRelatedBundles_SetDowngradeAndUpgrade()
        {
            var downgrade = new RootViewModel().InstallationViewModel;
            var upgrade = new RootViewModel().InstallationViewModel;

            downgrade.DetectRelatedBundle(null, new DetectRelatedBundleEventArgs("{B}", RelationType.Upgrade, "", true, 0, RelatedOperation.Downgrade));
            upgrade.DetectRelatedBundle(null, new DetectRelatedBundleEventArgs("{B}", RelationType.Upgrade, "", true, 0, RelatedOperation.MajorUpgrade));

            Assert.True(downgrade.Downgrade);
            Assert.False(downgrade.Upgrade);
            Assert.True(upgrade.Upgrade);
            Assert.False(upgrade.Downgrade);
        }
    }
}
