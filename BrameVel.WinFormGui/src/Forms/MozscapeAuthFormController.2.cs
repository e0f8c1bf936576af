/*
 * Returns Moz API credentials, preferring the ones stored in app state when they are non-empty and
 * not marked blank or bad. Otherwise it asks the caller's delegate, typically a form, for new
 * credentials, stores them and saves app state.
 */
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff.Mozscape;
using BrameVel.BL.Mozscape;

namespace BrameVel.WinFormGui.Forms
{
	public class MozscapeAuthFormController
	{
		private readonly IMozscapeAuthFormView view;

		public MozscapeAuthFormController(IMozscapeAuthFormView view)
		{
			this.view = view;
		}

		public static MozCredentialsHolder GetMozCredentials(object owner, MozUtilsUI.GetMozCredentialsFromFormDelegate mozAuthFromFormDelegate)
		{
			var creds = TheApp.Instance.AppState.ApiKeys.MozCredentials;

			if (creds != null && creds.Credentials != null && !creds.Credentials.AreEmpty)
			{
				if (creds.ValidationResult != MozCredentialsValidationResult.Blank && creds.ValidationResult != MozCredentialsValidationResult.BadCredentials)
				{
					return creds;
				}
			}

			creds = mozAuthFromFormDelegate(owner);

			// A null result from the delegate means nothing was supplied, so the stored
			// credentials stay unchanged.
			if (creds == null)
			{
				return null;
			}

			TheApp.Instance.AppState.ApiKeys.MozCredentials = creds;
			TheApp.Instance.AppState.Save();

			return creds;
		}
	}
}
