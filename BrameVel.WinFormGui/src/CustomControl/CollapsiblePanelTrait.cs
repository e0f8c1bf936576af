/*
 * Adds an extension method that scales a CollapsiblePanel's title height. It reads the panel's
 * private labelTitle field through reflection. If that field or its Label cannot be found, nothing
 * changes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Salamander.Windows.Forms;

namespace BrameVel.WinFormGui.CustomControl
{
    public static class CollapsiblePanelTrait
    {
        /// <summary>
        /// The reflected type is cached once rather than looked up on every call.
        /// </summary>
        static readonly Type CollapsiblePanelType = typeof (CollapsiblePanel);

        public static void ScaleTitleHeight(this CollapsiblePanel @this, float scaleFactor)
        {
            FieldInfo titleField = CollapsiblePanelType.GetField("labelTitle",
                BindingFlags.NonPublic | BindingFlags.GetField | BindingFlags.Instance);

            if (titleField == null)
            {
                
            }
            else
            {
                var title = titleField.GetValue(@this) as Label;

                if (title == null)
                {
                    return;
                }
                // The result is truncated toward zero. For example, a height of 15 with a factor
                // of 1.5 gives 22.5, which becomes 22, while a height of 20 with a factor of 1.25
                // gives 25.
                title.Height = (int)(title.Height*scaleFactor);
            }
        }
    }
}
