namespace System.Drawing.PieChart
{
  /// <summary>
  /// Слои може да бъдат различни видове цветове. 
  /// </summary>
  public enum EdgeColorType
  {
    /// <summary>
    /// Няма контур.
    /// </summary>
    NoEdge,
    /// <summary>
    /// Системен цвят.
    /// </summary>
    SystemColor,
    /// <summary>
    /// Същият като повърхността.
    /// </summary>
    SurfaceColor,
    /// <summary>
    /// По-тъмно от повърхността.
    /// </summary>
    DarkerThanSurface,
    /// <summary>
    /// по-тъмно по-тъмно от ... .
    /// </summary>
    DarkerDarkerThanSurface,
    /// <summary>
    /// По-светъл от повърхността.
    /// </summary>
    LighterThanSurface,
    /// <summary>
    /// по-светло по-светло от ...
    /// </summary>
    LighterLighterThanSurface,
    /// <summary>
    /// В противоположната палитра.
    /// </summary>
    Contrast,
    /// <summary>
    /// Контраст, но с избрана яснота.
    /// </summary>
    EnhancedContrast,
    /// <summary>
    /// Да бъде пълен цвят.
    /// </summary>
    FullContrast
  }
}
