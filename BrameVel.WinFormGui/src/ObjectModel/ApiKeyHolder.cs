/*
 * Holds the credentials the GUI keeps for its services: a bindable list of per-account tokens,
 * plus single holders for the other providers. The token list follows a one-selected-account rule.
 * LoadCollection and GetSelectedToken flag the first account when none is flagged. SaveCollection
 * leaves only the first flagged account flagged. GetNextAccountName proposes a default display
 * name that no account uses yet.
 */
using System.Linq;
using System.ComponentModel;
using System.Globalization;
using BrameVel.BL.BWT;
using BrameVel.BL.GWT;
using BrameVel.BL.Mozscape;

namespace BrameVel.WinFormGui.ObjectModel
{
    public class ApiKeyHolder
    {
        public ApiKeyHolder()
        {            
            GscTokens = new BindingList<GscTokenHolder>();
            BwtCredentials = new BwtKeyHolder();
            GCPCredentials = new GcpCredentialsHolder();
        }

        public BindingList<GscTokenHolder> GscTokens { get; set; }

        public BwtKeyHolder BwtCredentials { get; set; }

        public GcpCredentialsHolder GCPCredentials { get; set; }

        /// <summary>
        /// Null until the user has entered Moz credentials.
        /// </summary>
        public MozCredentialsHolder MozCredentials { get; set; }

        public void CreateNewCollection()
        {
            GscTokens = new BindingList<GscTokenHolder>();
        }

        public void InsertGscToken(int index, GscTokenHolder token)
        {
            GscTokens.Insert(index, token);
        }

        /// <summary>
        /// Called after the holder is read back: a file without accounts gets an empty list, and
        /// one account is flagged as selected.
        /// </summary>
        public void LoadCollection()
        {
            if (GscTokens == null)
                CreateNewCollection();
            GetSelectedToken();
        }

        /// <summary>
        /// Called before the holder is written: at most one account stays flagged as selected.
        /// </summary>
        public void SaveCollection()
        {
            if (GscTokens != null)
                SetSelectedToken(GscTokens.FirstOrDefault(x => x.Selected));
        }
        public GscTokenHolder GetSelectedToken()
        {
            // Returns null for a missing or empty list, so callers must handle the case of having
            // no account.
            if (this.GscTokens == null || this.GscTokens.Count == 0)
                return null;

            var result = this.GscTokens.FirstOrDefault(x => x.Selected);
            if (result == null)
            {
                // When no account is flagged, the first one becomes the selection and is flagged,
                // so later calls return the same account.
                result = this.GscTokens[0]; 
                SetSelectedToken(result);
            }

            return result;
        }
        public void SetSelectedToken(GscTokenHolder token)
        {
            // Matches by reference, so passing null or an account not in the list clears every
            // flag.
            foreach (var gscToken in GscTokens)
            {
                if (gscToken == token)
                {
                    gscToken.Selected = true;
                }
                else
                    gscToken.Selected = false;
            }
        }

        private string accountNameMask = "Account {0}";
        public string GetNextAccountName()
        {
            int accountIndex = 1;
            bool exists;
            string accountName;
            do
            {
                // Tries Account 1, Account 2 and so on, and stops at the first unused name. With
                // accounts named Account 1 and Account 3, the result is Account 2.
                accountName = string.Format(CultureInfo.CurrentCulture, accountNameMask, accountIndex++);
                // Names are compared by exact, case-sensitive string equality.
                exists = this.GscTokens.ToList().Exists(x => x.DisplayName == accountName);
            }
            while (exists);
            return accountName;
        }
    }
}
