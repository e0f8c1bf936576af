namespace BrameVel.BL.Readability.Abbreviations
{
    //Just reusing English language set here, as 100% of the "generic" set is already included

    public class AbbreviationCheckerGeneric : AbbreviationCheckerEN, IAbbreviationChecker
    {
        /// <summary>
        /// Same result as the English checker; overriding changes nothing but keeps the generic
        /// type as its own entry point.
        /// </summary>
        public override bool IsAbbreviation(string word)
        {
            return (base.IsAbbreviation(word));
        }
    }
}
