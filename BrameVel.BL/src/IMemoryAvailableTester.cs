/*
 * Contract that reports whether a requested amount of memory, given in megabytes, is available.
 */
namespace BrameVel.BL
{
    public interface IMemoryAvailableTester
    {
        bool IsMemoryAvailable(int sizeinMB);
    }
}
