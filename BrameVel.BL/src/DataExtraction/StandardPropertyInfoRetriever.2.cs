/*
 * Looks up a public property by plain reflection on the owner type, giving null when none has that
 * name.
 */
namespace BrameVel.BL.DataExtraction
{
    using System;
    using System.Reflection;
    using BrameVel.BL.DataExtraction.PropertyInfoRetrievers;

    public class StandardPropertyInfoRetriever : IPropertyInfoRetriever
    {
        public PropertyInfo RetrievePropertyInfo(string propertyName, Type propertyOwner)
        {
            return propertyOwner.GetProperty(propertyName);
        }
    }
}
