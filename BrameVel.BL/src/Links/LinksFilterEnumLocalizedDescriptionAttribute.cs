/*
 * Attribute that gives a LinksFilterEnum value a localized description. The resource key is
 * "LinksFilterEnum_" plus the value's name, and it is passed together with BLStrings to the base
 * localized description attribute.
 */
using BrameVel.Spider.DataStructures;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Links;

namespace BrameVel.BL.Links
{
	public class LinksFilterEnumLocalizedDescriptionAttribute : BrameVel.Spider.Helper.LocalizedDescriptionAttribute
	{
		public LinksFilterEnumLocalizedDescriptionAttribute(LinksFilterEnum filter)
			: base("LinksFilterEnum_" + filter.ToString(), typeof(BLStrings))
		{
		}
	}
}
