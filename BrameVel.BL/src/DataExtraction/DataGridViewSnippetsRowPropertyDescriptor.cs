/*
 * Describes one dynamic column of DataGridViewSnippetsRow as a read-only property. GetValue asks
 * the row for the cell stored under the descriptor's name, and the type is the one recorded when
 * the column was registered. Writes and resets do nothing, and a component that is not such a row
 * reads as null.
 */
using System;
using System.ComponentModel;

namespace BrameVel.BL.DataExtraction
{
    public class DataGridViewSnippetsRowPropertyDescriptor : PropertyDescriptor
    {
        readonly Type propertyType;

        public DataGridViewSnippetsRowPropertyDescriptor(string propertyName, Type propertyType, Attribute[] propertyAttributes)
            : base(propertyName, propertyAttributes)
        {
            this.propertyType = propertyType;
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get { return typeof(DataGridViewSnippetsRow); }
        }

        public override object GetValue(object component)
        {
            var row = component as DataGridViewSnippetsRow;
            if (row == null)
            {
                return null;
            }

            // A missing cell comes back as null instead of throwing.
            return row.GetCellValue(this.Name);
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override Type PropertyType
        {
            get { return propertyType; }
        }

        public override void ResetValue(object component)
        {
        }

        public override void SetValue(object component, object value)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
}
