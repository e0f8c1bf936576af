namespace BrameVel.BL.Readability.SyllableCounters
{
    public partial class SyllablesCounterIT : ISyllablesCounter
    {
        
    }
}
