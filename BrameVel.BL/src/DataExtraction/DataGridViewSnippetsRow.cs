/*
 * Acts as one data grid row whose columns are not fixed: values live in a dictionary for each row,
 * and the column list comes from ICustomTypeDescriptor. SetPropertyValue stores a value and
 * records its name and runtime type in a static map shared by every row. GetProperties turns that
 * map into read-only DataGridViewSnippetsRowPropertyDescriptor objects, which read the values back
 * through GetCellValue. One static lock object guards the shared map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.DataExtraction
{
    [TypeDescriptionProvider(typeof(DataGridViewSnippetsRowTypeDescriptionProvider))]
    public class DataGridViewSnippetsRow : DynamicObject, ICustomTypeDescriptor
    {
        readonly CrawledPage page;
        readonly IDictionary<string, object> dynamicPropertiesValues = new Dictionary<string, object>();

        public DataGridViewSnippetsRow(CrawledPage page)
        {
            this.page = page;
        }

        public Uri GetPageUri()
        {
            return this.page.GetPageFullUri();
        }

        public CrawledPage GetPage()
        {
            return this.page;
        }

        public void SetPropertyValue(string propertyName, object propertyValue)
        {
            // The column type is that of the latest value set under the name on any row, and a
            // null value makes it object for all rows.
            dynamicPropertiesValues[propertyName] = propertyValue;
            lock (ticket)
            {
                dynamicProperties[propertyName] = (propertyValue != null) ? propertyValue.GetType() : typeObject;
            }
        }

        /// <summary>
        /// Returns null when the row has no value for the column, for example when an expression
        /// matched only on another row.
        /// </summary>
        internal object GetCellValue(string columnName)
        {
            object obj = null;
            dynamicPropertiesValues.TryGetValue(columnName, out obj);
            return obj;
        }

        public object GetPropertyValue(string columnName)
        {
            object obj = null;
            dynamicPropertiesValues.TryGetValue(columnName, out obj);
            return obj;
        }

        /// <summary>
        /// Stores the value without registering a column, so it shows in the grid only if
        /// SetPropertyValue has registered the same name.
        /// </summary>
        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            dynamicPropertiesValues[binder.Name] = value;
            return true;
        }

        /// <summary>
        /// Returns false for unknown names, so a dynamic read of an unset member fails at run time
        /// instead of giving null.
        /// </summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            return dynamicPropertiesValues.TryGetValue(binder.Name, out result);
        }

        #region Custom type descriptor implementation

        readonly static Type typeObject = typeof(object);

        /// <summary>
        /// Static, so it grows as names are set, and every row exposes the union of all columns set
        /// on any row in the process.
        /// </summary>
        readonly static IDictionary<string, Type> dynamicProperties = new Dictionary<string, Type>();

        readonly static object ticket = new object();

        // ICustomTypeDescriptor
        public AttributeCollection GetAttributes()
        {
            return new AttributeCollection(new Attribute[0]);
        }

        // ICustomTypeDescriptor
        public string GetClassName()
        {
            return this.GetType().Name;
        }

        /// <summary>Always returns String.Empty</summary>
        // ICustomTypeDescriptor
        public string GetComponentName()
        {
            return String.Empty;
        }

        /// <summary>Always returns null</summary>
        // ICustomTypeDescriptor
        public TypeConverter GetConverter()
        {
            return null;
        }

        /// <summary>Always returns null</summary>
        // ICustomTypeDescriptor
        public EventDescriptor GetDefaultEvent()
        {
            return null;
        }

        /// <summary>Always returns null</summary>
        // ICustomTypeDescriptor
        public PropertyDescriptor GetDefaultProperty()
        {
            return null;
        }

        /// <summary>Always returns null</summary>
        // ICustomTypeDescriptor
        public object GetEditor(Type editorBaseType)
        {
            return null;
        }

        // ICustomTypeDescriptor
        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return new EventDescriptorCollection(null);
        }

        // ICustomTypeDescriptor
        public EventDescriptorCollection GetEvents()
        {
            return this.GetEvents(null);
        }

        // ICustomTypeDescriptor
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            lock (ticket)
            {
                // Built under the lock so the shared map cannot change while it is copied into an
                // array. The attributes argument is given to each descriptor as its own attributes
                // instead of being used to filter.
                var properties = dynamicProperties.Select(keyValuePair => new DataGridViewSnippetsRowPropertyDescriptor(keyValuePair.Key, keyValuePair.Value, attributes));

                PropertyDescriptor[] propertiesArray = properties.ToArray();
                return new PropertyDescriptorCollection(propertiesArray);
            }
        }

        // ICustomTypeDescriptor
        public PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }

        // ICustomTypeDescriptor
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return null;
        }
        #endregion Custom type descriptor implementation
    }

    /// <summary>
    /// Gives the row's columns to a binding that asks the row type rather than a row (Mono's
    /// grid binding does): every row exposes the same columns.
    /// </summary>
    public class DataGridViewSnippetsRowTypeDescriptionProvider : TypeDescriptionProvider
    {
        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return (instance as ICustomTypeDescriptor) ?? new DataGridViewSnippetsRow(null);
        }
    }
}
