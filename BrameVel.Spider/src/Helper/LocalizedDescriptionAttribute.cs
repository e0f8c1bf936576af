/*
 * A DescriptionAttribute whose text is read from resources on each access to Description. It uses
 * one ResourceManager per resource type, held in a static cache shared by every instance. The
 * constructor checks that cache outside a lock and again inside it, so only one manager is added
 * per type and Add never sees a duplicate key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;

namespace BrameVel.Spider.Helper
{
    /// <summary>
    /// http://stackoverflow.com/questions/2364313/why-hardcode-when-you-can-localize
    /// </summary>
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private readonly string resourceName;
        private readonly ResourceManager resourceMan;

        public LocalizedDescriptionAttribute(string resourceName, Type resourceType)
        {
            this.resourceName = resourceName;
            if (false == resourceManagersCache.TryGetValue(resourceType, out this.resourceMan))
            {
                lock (staticLockTicket)
                {
                    if (false == resourceManagersCache.TryGetValue(resourceType, out this.resourceMan))
                    {
                        // The base name is the type's full name, looked up in that type's own
                        // assembly.
                        this.resourceMan = new ResourceManager(resourceType.FullName, resourceType.Assembly);
                        resourceManagersCache.Add(resourceType, this.resourceMan);
                    }
                }
            }
        }

        public override string Description
        {
            get
            {
                // The text is read on every access, so it follows the current UI culture. A
                // missing key gives null.
                return ResourceManager.GetString(resourceName);
            }
        }

        protected ResourceManager ResourceManager
        {
            get
            {
                return resourceMan;
            }
        }

        private static Dictionary<Type, ResourceManager> resourceManagersCache = new Dictionary<Type, ResourceManager>();
        private static readonly object staticLockTicket = new object();
    }
}
