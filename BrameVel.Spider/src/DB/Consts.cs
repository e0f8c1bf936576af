/*
 * Holds two fixed directory-name strings, and the private constructor prevents instances.
 */
namespace BrameVel.Spider.DB
{
    public sealed class Consts
    {
        public const string ProducerDir = "aStonish"; 
        public const string ApplicationDir = "BrameVel"; 

        private Consts()
        {
        }
    }
}
