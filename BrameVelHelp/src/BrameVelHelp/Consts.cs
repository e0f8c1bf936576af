/*
 * Folder names combined under application data to locate the IPC folder.
 */
namespace BrameVelHelp
{
    public sealed class Consts
    {
        // IPC paths
        public const string ProducerDir = "aStonish";
        public const string ApplicationDir = "BrameVel";
    }
}
