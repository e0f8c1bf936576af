/*
 * Derives from SuggestionTreeImages with StatusCodeEnum keys and adds no members.
 */
using BrameVel.BL.Descriptors;
using BrameVel.Spider.DB.Entities;
using static BrameVel.Spider.DB.PageStatusCounters;

namespace BrameVel.WinFormGui.Controls
{
    public class SuggestionTreeImagesStatusCodeEnum : SuggestionTreeImages<StatusCodeEnum>
    {
        
    }
}
