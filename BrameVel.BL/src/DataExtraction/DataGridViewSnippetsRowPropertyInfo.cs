/*
 * Presents one named cell of DataGridViewSnippetsRow as a reflection PropertyInfo, for callers
 * that work with PropertyInfo rather than property descriptors. It always reports a readable,
 * non-writable string property declared by the row type. GetValue reads the cell from the row by
 * name, and setting does nothing.
 */
using System;
using System.Globalization;
using System.Reflection;

namespace BrameVel.BL.DataExtraction
{
    public class DataGridViewSnippetsRowPropertyInfo : PropertyInfo
    {
        string name;

        public DataGridViewSnippetsRowPropertyInfo(string name)
        {
            this.name = name;
        }

        public override PropertyAttributes Attributes
        {
            get { return PropertyAttributes.None; }
        }

        public override bool CanRead
        {
            get { return true; }
        }

        public override bool CanWrite
        {
            get { return false; }
        }

        /// <summary>
        /// No accessor methods exist, so callers must go through GetValue and cannot invoke a
        /// getter MethodInfo.
        /// </summary>
        public override MethodInfo[] GetAccessors(bool nonPublic)
        {
            return new MethodInfo[0];
        }

        public override MethodInfo GetGetMethod(bool nonPublic)
        {
            return null;
        }

        public override ParameterInfo[] GetIndexParameters()
        {
            return new ParameterInfo[0];
        }

        public override MethodInfo GetSetMethod(bool nonPublic)
        {
            return null;
        }

        /// <summary>
        /// Index, binder and culture are ignored. Anything other than a DataGridViewSnippetsRow
        /// throws ArgumentException, and a missing cell returns null.
        /// </summary>
        public override object GetValue(object obj, BindingFlags invokeAttr, Binder binder, object[] index, CultureInfo culture)
        {
            DataGridViewSnippetsRow dgvsr = obj as DataGridViewSnippetsRow;
            if (dgvsr == null)
            {
                throw new ArgumentException("'obj' is not a 'DataGridViewSnippetsRow'");
            }

            return dgvsr.GetCellValue(name);
        }

        /// <summary>
        /// Reported as string whatever type the cell holds, unlike the descriptor, which uses the
        /// registered type.
        /// </summary>
        public override Type PropertyType
        {
            get { return typeof(string); }
        }

        public override void SetValue(object obj, object value, BindingFlags invokeAttr, Binder binder, object[] index, CultureInfo culture)
        {
        }

        public override Type DeclaringType
        {
            get { return typeof(DataGridViewSnippetsRow); }
        }

        /// <summary>
        /// Returns null rather than an empty array, so callers must check before iterating.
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
            get { return name; }
        }

        public override Type ReflectedType
        {
            get { return typeof(DataGridViewSnippetsRow); }
        }
    }
}
