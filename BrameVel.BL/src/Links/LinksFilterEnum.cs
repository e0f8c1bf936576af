/*
 * Link filter choices, each tagged with a localized-description attribute keyed by its own member,
 * so display text can be looked up per value.
 */
namespace BrameVel.BL.Links
{
    public enum LinksFilterEnum
    {
        /// <summary>
        /// All is the first member and takes the value 0, so it is also the enum's default value.
        /// </summary>
        [LinksFilterEnumLocalizedDescription(LinksFilterEnum.All)]
        All,
        [LinksFilterEnumLocalizedDescription(LinksFilterEnum.CanPassPR)]
        CanPassPR,
        [LinksFilterEnumLocalizedDescription(LinksFilterEnum.DoNotReceivePR)]
        DoNotReceivePR,
        [LinksFilterEnumLocalizedDescription(LinksFilterEnum.WastePR)]
        WastePR,
        [LinksFilterEnumLocalizedDescription(LinksFilterEnum.BrokenLinks)]        
        BrokenLinks,
        [LinksFilterEnumLocalizedDescription(LinksFilterEnum.RedirectChains)]
        RedirectChains,
        [LinksFilterEnumLocalizedDescription(LinksFilterEnum.UnsafeBlank)]
        UnsafeBlank,

        /* other names callers use for the values above */

        AllLinks = All
    }
}
