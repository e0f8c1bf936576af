/*
 * A DisplayNameAttribute whose text is looked up by resource name on every read. The lookup goes
 * to the fixed "BrameVel.Spider.LocStrings" resources through a single static ResourceManager.
 */
namespace BrameVel.Spider.Helper
{
    using System.Diagnostics.CodeAnalysis;
    using System.Resources;
    using System.ComponentModel;

    public class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        private readonly string resourceName;

        public LocalizedDisplayNameAttribute(string resourceName)
        {
            this.resourceName = resourceName;
        }

        public override string DisplayName
        {
            get
            {
                return ResourceManager.GetString(resourceName);
            }
        }

        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is created on first access and reused by every instance afterwards.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("BrameVel.Spider.LocStrings", typeof(LocStrings).Assembly);
                    resourceMan = temp;
                }

                return resourceMan;
            }
        }
    }
}
