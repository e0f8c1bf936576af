/*
 * Stores a text box's IValidator in its Tag and reads it back, replacing whatever the Tag held.
 */
using System.Windows.Forms;
using BrameVel.BL.Filters;

namespace BrameVel.WinFormGui.Controls
{
	internal static class TextBoxTrait
	{
		public static void SetValidator(this TextBox @this, IValidator validator)
		{
			@this.Tag = validator;
		}

		public static IValidator GetValidator(this TextBox @this)
		{
			return @this.Tag as IValidator;
		}
	}
}
