/*
 * Answers whether a number of megabytes could be obtained by creating a
 * System.Runtime.MemoryFailPoint of that size; InsufficientMemoryException means no, and the fail
 * point is disposed in every case, so the check keeps nothing reserved.
 */
using System;

namespace BrameVel.BL
{
    public class MemoryAvailableTester : IMemoryAvailableTester
    {
        public bool IsMemoryAvailable(int sizeinMB)
        {
            bool ret = TestMemorySize(sizeinMB);

            return ret;
        }
        static bool TestMemorySize(int sizeinMB)
        {
            System.Runtime.MemoryFailPoint mfp = null;
            try
            {
                mfp = new System.Runtime.MemoryFailPoint(sizeinMB);
                return true;
            }
            catch (InsufficientMemoryException)
            {
                return false;
            }
            finally
            {
                if (mfp != null)
                    mfp.Dispose();
            }
        }
    }
}
