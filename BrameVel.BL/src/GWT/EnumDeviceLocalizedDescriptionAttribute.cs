/*
 * Attribute that resolves a device value's display text from BLStrings, using the key "EnumDevice"
 * followed by the value's name.
 */
using BrameVel.Spider.Helper;

namespace BrameVel.BL.GWT
{
    public class EnumDeviceLocalizedDescriptionAttribute : LocalizedDescriptionAttribute
    {
        public EnumDeviceLocalizedDescriptionAttribute(SearchAnalyticsCriteria.EnumDevice device) :
            base("EnumDevice" + device, typeof(BLStrings))
        {
        }
    }
}
