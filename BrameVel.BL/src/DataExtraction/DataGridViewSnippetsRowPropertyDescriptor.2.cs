/*
 * A read-only property descriptor that lets data binding read one dynamic column of a
 * DataGridViewSnippetsRow by name, with the column type fixed when the descriptor is created.
 */
namespace BrameVel.BL.DataExtraction
{
    using System;
    using System.ComponentModel;

    public class DataGridViewSnippetsRowPropertyDescriptor : PropertyDescriptor
    {
        private readonly Type propertyType;

        public DataGridViewSnippetsRowPropertyDescriptor(
            string propertyName,
            Type propertyType,
            Attribute[] propertyAttributes)
            : base(propertyName, propertyAttributes)
        {
            this.propertyType = propertyType;
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        /// <summary>
        /// Returns null for any component that is not a row, and also when the row has no value for
        /// this column.
        /// </summary>
        public override object GetValue(object component)
        {
            DataGridViewSnippetsRow snippetDataGridViewRow = component as DataGridViewSnippetsRow;
            if (snippetDataGridViewRow == null)
            {
                return null;
            }

            return snippetDataGridViewRow.GetCellValue(this.Name);
        }

        /// <summary>
        /// Reset and set do nothing, consistent with IsReadOnly and CanResetValue.
        /// </summary>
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

        public override Type ComponentType
        {
            get
            {
                return typeof(DataGridViewSnippetsRow);
            }
        }

        public override bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// This is the type recorded for the column when the descriptor was built, not the type of
        /// a particular row's value.
        /// </summary>
        public override Type PropertyType
        {
            get
            {
                return this.propertyType;
            }
        }
    }
}
