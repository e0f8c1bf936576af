/*
 * Finds a public property by name through ordinary reflection and returns null when the owner type
 * has none.
 */
using System;
using System.Reflection;

namespace BrameVel.BL.DataExtraction
{
    public class StandardPropertyInfoRetriever : IPropertyInfoRetriever
    {
        public PropertyInfo RetrievePropertyInfo(string propertyName, Type propertyOwner)
        {
            return propertyOwner.GetProperty(propertyName);
        }
    }
}
