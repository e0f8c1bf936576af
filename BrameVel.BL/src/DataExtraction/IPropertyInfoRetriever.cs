/*
 * Contract for looking up a type's property reflection metadata by property name.
 */
namespace BrameVel.BL.DataExtraction
{
    using System.Reflection;

    public interface IPropertyInfoRetriever
    {
        PropertyInfo RetrievePropertyInfo(string propertyName, System.Type propertyOwner);
    }
}
