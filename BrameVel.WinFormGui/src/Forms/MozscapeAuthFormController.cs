/*
 * Supplies Moz credentials: it reuses the saved ones when they are usable and otherwise asks
 * through a form delegate that the caller supplies.
 */
using BrameVel.BL;
using BrameVel.BL.Mozscape;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff.Mozscape;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Forms {
   public class MozscapeAuthFormController {
      private readonly IMozscapeAuthFormView view;

      public MozscapeAuthFormController(IMozscapeAuthFormView view) {
         this.view = view;
      }

      public static MozCredentialsHolder GetMozCredentials(object owner, MozUtilsUI.GetMozCredentialsFromFormDelegate mozAuthFromFormDelegate) {
         MozCredentialsHolder holder = TheApp.Instance.AppState.ApiKeys.MozCredentials;
         bool noDefault = holder == null || holder.Credentials == null;
         if(!noDefault) {
            // Saved credentials are reused only when they are not empty and their last validation
            // result was Success or RateLimitExceeded.
            if(!holder.Credentials.AreEmpty && (holder.ValidationResult == MozCredentialsValidationResult.Success ||
                  holder.ValidationResult == MozCredentialsValidationResult.RateLimitExceeded))
               return holder;
         }
         holder = mozAuthFromFormDelegate(owner);
         // A null result from the delegate returns null and leaves the saved credentials as they
         // were; any other result replaces them and saves the application state.
         if (holder == null) return null;
         TheApp.Instance.AppState.ApiKeys.MozCredentials = holder;
         TheApp.Instance.AppState.Save();
         return holder;
      }
   }
}
