/*
 * Gives an ImgsFilterEnum value a description taken from the Strings resources, using the key
 * "ImgsFilterEnum_" followed by the value's name.
 */
using BrameVel.Spider.Helper;
using BrameVel.WinFormGui.Resources;
using BrameVel.BL.Images;

namespace BrameVel.WinFormGui.Forms
{
	public class ImgsFilterEnumLocalizedDescriptionAttribute : LocalizedDescriptionAttribute
	{
		public ImgsFilterEnumLocalizedDescriptionAttribute(ImgsFilterEnum filter)
			: base("ImgsFilterEnum_" + filter, typeof(Strings))
		{
		}
	}
}
