/*
 * A grid row whose columns are dynamic properties, exposed to data binding through
 * ICustomTypeDescriptor and to dynamic code through DynamicObject. Values are stored per instance.
 * The set of column names and their types is a single static dictionary, shared by every row and
 * guarded by a lock, so each row reports every column that any row has set.
 */
namespace BrameVel.BL.DataExtraction
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Dynamic;
    using System.Linq;
    using BrameVel.Spider.DB.Entities;

    public class DataGridViewSnippetsRow :
        DynamicObject,
        ICustomTypeDescriptor
    {
        private static readonly Type typeObject = typeof(object);

        /// <summary>
        /// Maps each column name to the type of the last value set under it, or to object when that
        /// value was null.
        /// </summary>
        private static readonly IDictionary<string, Type> dynamicProperties = new Dictionary<string, Type>();

        private static readonly object ticket = new object();

        private readonly CrawledPage page;

        private readonly IDictionary<string, object> dynamicPropertiesValues = new Dictionary<string, object>();

        public DataGridViewSnippetsRow(CrawledPage page)
        {
            this.page = page;
        }

        public Uri GetPageUri()
        {
            return page.GetPageFullUri();
        }

        public CrawledPage GetPage()
        {
            return page;
        }

        /// <summary>
        /// Writes the value for this row, then records the column in the shared schema; of the
        /// setters, only this one adds columns.
        /// </summary>
        public void SetPropertyValue(string propertyName, object propertyValue)
        {
            dynamicPropertiesValues[propertyName] = propertyValue;

            lock (ticket)
            {
                dynamicProperties[propertyName] =
                    propertyValue != null ? propertyValue.GetType() : typeObject;
            }
        }

        /// <summary>
        /// Returns null when this row has no value for the column, which is what a row shows for
        /// columns set only on other rows.
        /// </summary>
        internal object GetCellValue(string columnName)
        {
            object result = null;

            dynamicPropertiesValues.TryGetValue(columnName, out result);

            return result;
        }

        public object GetPropertyValue(string columnName)
        {
            object result = null;

            this.dynamicPropertiesValues.TryGetValue(columnName, out result);

            return result;
        }

        /// <summary>
        /// Stores the value without adding a column to the shared schema, so data binding does not
        /// see such members.
        /// </summary>
        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            this.dynamicPropertiesValues[binder.Name] = value;

            return true;
        }

        /// <summary>
        /// Returns false for names with no value, which makes dynamic member access to that name
        /// fail at run time.
        /// </summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            bool tryOutcome = this.dynamicPropertiesValues.TryGetValue(binder.Name, out result);

            return tryOutcome;
        }

        public AttributeCollection GetAttributes()
        {
            return new AttributeCollection();
        }

        public string GetClassName()
        {
            return this.GetType().Name;
        }

        public string GetComponentName()
        {
            return string.Empty;
        }

        public TypeConverter GetConverter()
        {
            return null;
        }

        public EventDescriptor GetDefaultEvent()
        {
            return null;
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return null;
        }

        public object GetEditor(Type editorBaseType)
        {
            return null;
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return new EventDescriptorCollection(null);
        }

        public EventDescriptorCollection GetEvents()
        {
            return this.GetEvents(null);
        }

        /// <summary>
        /// Builds one read-only descriptor per known column inside the lock, so the array is a
        /// snapshot; the attributes are passed unchanged to every descriptor.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            PropertyDescriptorCollection result;

            lock (ticket)
            {
                result = new PropertyDescriptorCollection(
                    dynamicProperties
                        .Select(keyValuePair =>
                                new DataGridViewSnippetsRowPropertyDescriptor(
                                    keyValuePair.Key,
                                    keyValuePair.Value,
                                    attributes))
                        .ToArray());
            }

            return result;
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return this.GetProperties(null);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return null;
        }
    }
}
