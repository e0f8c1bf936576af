/*
 * Builds the resource key from "ImgsFilterEnum_" and the filter name, looked up in BLStrings.
 */
namespace BrameVel.BL.Images
{
  public class ImgsFilterEnumLocalizedDescriptionAttribute : BrameVel.Spider.Helper.LocalizedDescriptionAttribute
  {
    public ImgsFilterEnumLocalizedDescriptionAttribute(ImgsFilterEnum filter)
  : base("ImgsFilterEnum_" + filter.ToString(), typeof(BLStrings))
    {
    }
  }
}
