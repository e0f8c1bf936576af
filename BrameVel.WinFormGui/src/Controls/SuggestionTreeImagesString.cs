/*
 * Derives from SuggestionTreeImages with string keys and adds no members.
 */
using BrameVel.BL.Descriptors;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Controls
{
    public class SuggestionTreeImagesString : SuggestionTreeImages<string>
    {
      
    }
}
