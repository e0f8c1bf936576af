namespace System.Drawing.PieChart
{
  /// <summary>
  /// Подробна информация как да бъде сянката.
  /// </summary>
  public enum ShadowStyle
  {
    /// <summary>
    /// Няма.
    /// </summary>
    NoShadow,
    /// <summary>
    /// Изцяло.
    /// </summary>
    UniformShadow,
    /// <summary>
    /// Постепенна.
    /// </summary>
    GradualShadow,
  }
}
