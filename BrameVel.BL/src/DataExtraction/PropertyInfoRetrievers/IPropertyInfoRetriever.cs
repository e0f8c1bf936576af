/*
 * Finds the PropertyInfo for a property name on a given owner type.
 */
namespace BrameVel.BL.DataExtraction.PropertyInfoRetrievers
{
    using System;
    using System.Reflection;

    public interface IPropertyInfoRetriever
    {
        PropertyInfo RetrievePropertyInfo(string propertyName, Type propertyOwner);
    }
}
