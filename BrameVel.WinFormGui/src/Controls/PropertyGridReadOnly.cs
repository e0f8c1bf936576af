using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls {
    /// <summary>
    /// Shows a properties grid control where properties are ReadOnly
    /// </summary>
    public class PropertyGridReadOnly : PropertyGrid {
        /// <summary>
        /// Remembered so the setting is applied again to each newly selected object.
        /// </summary>
        private bool isReadOnly;

        /// <summary>
        /// Gets or sets whether the selected object's properties should be editable
        /// </summary>
        [Category("Behavior")]
        public bool ReadOnly {
            get {
                return this.isReadOnly;
            }
            set {
                this.isReadOnly = value;

                // ReadOnlyAttribute instances are shared through TypeDescriptor, so changing one
                // affects every grid and instance that shows this type, not just this control.
                SetBrowsablePropertiesAsReadOnly(this.SelectedObject, value);
            }
        }

        protected override void OnSelectedObjectsChanged(EventArgs e) {
            SetBrowsablePropertiesAsReadOnly(this.SelectedObject, this.isReadOnly);
            base.OnSelectedObjectsChanged(e);
        }

        /// <summary>
        /// Sets the browsable properties in the given Selected object as readOnly
        /// </summary>
        /// <param name="selectedObject">Object whose properties we want to set readOnly</param>
        /// <param name="isReadOnly">Whether the object properties should be readOnly</param>
        private void SetBrowsablePropertiesAsReadOnly(object selectedObject, bool isReadOnly) {
            if (selectedObject == null) {
                return;
            }

            // Only properties that already carry a ReadOnlyAttribute are changed; properties
            // without one stay as they were.
            PropertyDescriptorCollection descriptors = TypeDescriptor.GetProperties(selectedObject.GetType());

            foreach (PropertyDescriptor descriptor in descriptors) {
                //collections will not be rendered with this grid, so skip them, otherwise we crash the render engine...
                if (descriptor.IsBrowsable && descriptor.PropertyType.GetInterface("ICollection", true) == null) {
                    ReadOnlyAttribute attributeProperty = descriptor.Attributes[typeof(ReadOnlyAttribute)] as ReadOnlyAttribute;
                    if (attributeProperty != null && !ReferenceEquals(attributeProperty, ReadOnlyAttribute.Default)) {
                        // Writes the attribute's private isReadOnly field through reflection. If
                        // that field is absent, GetField returns null and SetValue throws.
                        System.Reflection.FieldInfo isReadOnlyField = attributeProperty.GetType().GetField("isReadOnly", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                        isReadOnlyField.SetValue(attributeProperty, isReadOnly, (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), null, null);
                    }
                }
            }
        }
    }
}
