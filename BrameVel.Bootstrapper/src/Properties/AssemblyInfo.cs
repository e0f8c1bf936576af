/*
 * Names the class the engine's managed host creates: BootstrapperCore.config names this assembly,
 * and this attribute names the BootstrapperApplication in it.
 */
using BrameVel.Bootstrapper;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

[assembly: BootstrapperApplication(typeof(BrameVelBA))]
