using System.Linq;
using System.ComponentModel;
using System.Globalization;

namespace BrameVel.WinFormGui.ObjectModel
{
    public class ApiKeyHolder
    {
        public ApiKeyHolder()
        {            
            GscTokens = new BindingList<GscTokenHolder>();
        }

        public BindingList<GscTokenHolder> GscTokens { get; set; }
        /// <summary>
        /// Returns null for a null or empty list. If no token is flagged, the first one becomes the
        /// selected token as a side effect.
        /// </summary>
        public GscTokenHolder GetSelectedToken()
        {
            if (this.GscTokens == null || this.GscTokens.Count == 0)
                return null;

            var result = this.GscTokens.FirstOrDefault(x => x.Selected);
            if (result == null)
            {
                result = this.GscTokens[0]; 
                SetSelectedToken(result);
            }

            return result;
        }
        /// <summary>
        /// Afterwards at most one token is flagged: the given one, or none if it is not in the
        /// list.
        /// </summary>
        public void SetSelectedToken(GscTokenHolder token)
        {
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
        /// <summary>
        /// Returns the first unused name, counting from 1. With "Account 1" and "Account 3"
        /// present, it returns "Account 2". Display names are compared exactly.
        /// </summary>
        public string GetNextAccountName()
        {
            int accountIndex = 1;
            bool exists;
            string accountName;
            do
            {
                accountName = string.Format(CultureInfo.CurrentCulture, accountNameMask, accountIndex++);
                exists = this.GscTokens.ToList().Exists(x => x.DisplayName == accountName);
            }
            while (exists);
            return accountName;
        }
    }
}
