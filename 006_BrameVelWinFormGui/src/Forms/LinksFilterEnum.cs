using System.Linq;
using BrameVel.Spider.Localization;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Each member carries an attribute naming its own value, so the localized description is found
    /// by enum value; keep them matching when adding members.
    /// </summary>
    public enum LinksFilterEnum
    {
        [LinksFilterEnumLocalizedDescription(LinksFilterEnum.All)]
        All,
        [LinksFilterEnumLocalizedDescription(LinksFilterEnum.CanPassPR)]
        CanPassPR,
        [LinksFilterEnumLocalizedDescription(LinksFilterEnum.DoNotReceivePR)]
        DoNotReceivePR,
        [LinksFilterEnumLocalizedDescription(LinksFilterEnum.WastePR)]
        WastePR,
        [LinksFilterEnumLocalizedDescription(LinksFilterEnum.BrokenLink)]        
        BrokenLink
    }
}
