/*
 * Pairs an enum menu item value with an enabled flag, both fixed at construction.
 */
using System;

namespace BrameVel.WinFormGui.Helpers
{
    public class MenuItemExch<T> where T : struct, IComparable, IConvertible, IFormattable
    {
        /// <summary>
        /// enabled is used for manual enabling\disabling like Sep>CopyPage
        /// </summary>
        public MenuItemExch(T miEnum, bool enabled = true)
        {
            // The struct and interface constraints also admit types like int, so non-enums are
            // rejected here.
            if (!typeof(T).IsEnum)
                throw new ArgumentException("T must be an enumerated type");
            MenuItemEnum = miEnum;
            Enabled = enabled;
        }

        public T MenuItemEnum { get; private set; }
        public bool Enabled { get; private set; }
    }
}
