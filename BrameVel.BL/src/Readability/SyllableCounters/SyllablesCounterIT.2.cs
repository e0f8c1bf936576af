namespace BrameVel.BL.Readability.SyllableCounters
{
  public partial class SyllablesCounterIT : ISyllablesCounter
  {
    /// <summary>Constructor.</summary>
    public SyllablesCounterIT()
    {
    }
  }
}
