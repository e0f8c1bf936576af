/*
 * Gives the professional trial edition the same limits and feature flags as the professional
 * edition, changing only how the edition is named and reported.
 */
namespace BrameVel.WinFormGui.EditionMediators
{
    using AppServiceReference;
    using BL.ConfigObjects;
    using BL.Sites;
    using Resources;

    internal class ProTrialEditionMediator : ProEditionMediator
    {

        #region IEditionMediator Members

        public override string ProductNameWithEdition
        {
            get
            {
                if (ProductName.Trim().Length == 0)
                {
                    return string.Empty;
                }
                // Repeats the base formatting with the trial label, so a blank product name still
                // produces an empty string.
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1}", ProductName, Strings.ProfessionalEditionTrial);
            }
        }

        public override string Edition => Strings.ProfessionalEditionTrial;

        public override Edition EditionEnum => AppServiceReference.Edition.ProTrial;

        #endregion
    }
}
