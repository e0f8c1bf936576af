/*
 * Shows an object in a property grid whose editability can be switched at run time. Setting
 * ReadOnly, and every change of selected object, uses reflection to rewrite the private flag
 * inside each browsable, non-collection property's own ReadOnlyAttribute, so the grid follows the
 * chosen state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Collections;

namespace BrameVel.WinFormGui.Controls
{
    public class ReadOnlyPropertyGrid : PropertyGrid
    {
        private bool isReadOnly = false;

        public bool ReadOnly
        {
            get { return isReadOnly; }
            set
            {
                isReadOnly = value;
                // A null SelectedObject is allowed, and the helper then changes nothing.
                SetBrowsablePropertiesAsReadOnly(SelectedObject, value);

            }
        }

        protected override void OnSelectedObjectsChanged(EventArgs e)
        {
            SetBrowsablePropertiesAsReadOnly(this.SelectedObject, isReadOnly);
            base.OnSelectedObjectsChanged(e);
        }

        private void SetBrowsablePropertiesAsReadOnly(object selectedObject, bool isReadOnly)
        {
            if (selectedObject != null)
            {
                PropertyDescriptorCollection props = TypeDescriptor.GetProperties(selectedObject.GetType());
                foreach (PropertyDescriptor prop in props)
                {
                    if (prop.IsBrowsable && prop.PropertyType.GetInterface("ICollection", true) == null)
                    {
                        ReadOnlyAttribute attrib = prop.Attributes[typeof(ReadOnlyAttribute)] as ReadOnlyAttribute;
                        // Default is one shared instance returned for properties without the
                        // attribute, so writing to it would change them all.
                        if (attrib != null && !ReferenceEquals(attrib, ReadOnlyAttribute.Default))
                        {
                            // IsReadOnly has no setter, so the private field behind it is written
                            // directly.
                            FieldInfo fieldToChange = attrib.GetType().GetField("isReadOnly", BindingFlags.Instance | BindingFlags.NonPublic);
                            fieldToChange.SetValue(attrib, isReadOnly, BindingFlags.Instance | BindingFlags.NonPublic, null, null);
                        }
                    }
                }
            }
        }
    }
}
