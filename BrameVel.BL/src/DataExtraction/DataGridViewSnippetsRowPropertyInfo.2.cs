/*
 * Presents one named dynamic column of DataGridViewSnippetsRow as a read-only PropertyInfo, so
 * code working through reflection can read cell values by name. Only the name, type information
 * and GetValue carry data. The accessor queries throw NotSupportedException, and writes are
 * ignored.
 */
namespace BrameVel.BL.DataExtraction
{
    using System;
    using System.Globalization;
    using System.Reflection;

    public class DataGridViewSnippetsRowPropertyInfo : PropertyInfo
    {
        private string name;

        public DataGridViewSnippetsRowPropertyInfo(string name)
        {
            this.name = name;
        }

        public override PropertyAttributes Attributes
        {
            get
            {
                return PropertyAttributes.None;
            }
        }

        public override bool CanRead
        {
            get
            {
                return true;
            }
        }

        public override bool CanWrite
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// No accessor methods back this property, so every accessor query throws
        /// NotSupportedException rather than returning an empty result.
        /// </summary>
        public override MethodInfo[] GetAccessors(bool nonPublic)
        {
            throw new NotSupportedException();
        }

        public override MethodInfo GetGetMethod(bool nonPublic)
        {
            throw new NotSupportedException();
        }

        public override ParameterInfo[] GetIndexParameters()
        {
            throw new NotSupportedException();
        }

        public override MethodInfo GetSetMethod(bool nonPublic)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reads straight from the row's value dictionary by name and ignores the binding flags,
        /// binder, index and culture; a missing column yields null, and a non-row object throws
        /// ArgumentException.
        /// </summary>
        public override object GetValue(object obj, BindingFlags invokeAttr, Binder binder, object[] index, CultureInfo culture)
        {
            DataGridViewSnippetsRow row = obj as DataGridViewSnippetsRow;
            if (row == null)
            {
                throw new ArgumentException("'obj' is not a 'DataGridViewSnippetsRow'");
            }

            return row.GetCellValue(this.name);
        }

        /// <summary>
        /// Always reports string whatever the stored value's type, unlike the row's property
        /// descriptors, which use the recorded type.
        /// </summary>
        public override Type PropertyType
        {
            get
            {
                return typeof(string);
            }
        }

        /// <summary>
        /// Ignored, consistent with CanWrite being false.
        /// </summary>
        public override void SetValue(object obj, object value, BindingFlags invokeAttr, Binder binder, object[] index, CultureInfo culture)
        {
        }

        public override Type DeclaringType
        {
            get
            {
                return typeof(DataGridViewSnippetsRow);
            }
        }

        /// <summary>
        /// Both overloads return null rather than an empty array, so callers must check for null.
        /// </summary>
        public override object[] GetCustomAttributes(Type attributeType, bool inherit)
        {
            return null;
        }

        public override object[] GetCustomAttributes(bool inherit)
        {
            return null;
        }

        public override bool IsDefined(Type attributeType, bool inherit)
        {
            return false;
        }

        public override string Name
        {
            get
            {
                return this.name;
            }
        }

        public override Type ReflectedType
        {
            get
            {
                return typeof(DataGridViewSnippetsRow);
            }
        }
    }
}
