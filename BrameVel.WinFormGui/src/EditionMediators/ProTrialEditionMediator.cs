/*
 * Keeps every professional-edition limit and permission and overrides only the edition label, the
 * combined product name and the edition enum, so the trial reports itself as ProTrial while
 * behaving like Pro.
 */
namespace BrameVel.WinFormGui.EditionMediators
{
	class ProTrialEditionMediator : ProEditionMediator
	{
		public override string ProductNameWithEdition
		{
			get
			{
				if (ProductName.Trim().Length == 0)
				{
					return "";
				}
				return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1}", ProductName, Resources.Strings.ProfessionalEditionTrial);
			}
		}
		public override string Edition { get { return Resources.Strings.ProfessionalEditionTrial; } }
		public override BrameVel.WinFormGui.AppServiceReference.Edition EditionEnum { get { return BrameVel.WinFormGui.AppServiceReference.Edition.ProTrial; } }
	}
}
