/*
 * Always returns a new DataGridViewSnippetsRowPropertyInfo for the name and ignores the owner
 * type.
 */
using System;
using System.Reflection;

namespace BrameVel.BL.DataExtraction
{
    public class DataGridViewSnippetsRowPropertyInfoRetriever : IPropertyInfoRetriever
    {
        public PropertyInfo RetrievePropertyInfo(string propertyName, Type propertyOwner)
        {
            return new DataGridViewSnippetsRowPropertyInfo(propertyName);
        }
    }
}
