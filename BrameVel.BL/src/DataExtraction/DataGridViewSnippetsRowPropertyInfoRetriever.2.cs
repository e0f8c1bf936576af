/*
 * Supplies column metadata for DataGridViewSnippetsRow by creating a new dynamic-column
 * PropertyInfo for the name and ignoring the owner type.
 */
namespace BrameVel.BL.DataExtraction
{
    using System;
    using System.Reflection;
    using BrameVel.BL.DataExtraction.PropertyInfoRetrievers;

    public class DataGridViewSnippetsRowPropertyInfoRetriever : IPropertyInfoRetriever
    {
        public PropertyInfo RetrievePropertyInfo(string propertyName, Type propertyOwner)
        {
            return new DataGridViewSnippetsRowPropertyInfo(propertyName);
        }
    }
}
