namespace System.Drawing.PieChart
{
    /// <summary>
    /// How pie slice edges are coloured relative to the slice surface.
    /// </summary>
    public enum EdgeColorType
    {
        NoEdge,
        SystemColor,
        SurfaceColor,
        DarkerThanSurface,
        DarkerDarkerThanSurface,
        LighterThanSurface,
        LighterLighterThanSurface,
        Contrast,
        EnhancedContrast,
        FullContrast
    } // end of EdgeColorType enumeration


    /// <summary>
    /// Shadow drawn under pie slices.
    /// </summary>
    public enum ShadowStyle
    {
        NoShadow,
        UniformShadow,
        GradualShadow
    } // end of ShadowStyle enumeration

} // end of namespace
