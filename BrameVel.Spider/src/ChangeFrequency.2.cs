/*
 * Ordered change-frequency values, numbered from 0 (always) to 6 (never).
 */
namespace BrameVel.Spider
{
    public enum ChangeFrequency
    {
        always = 0,
        hourly = 1,
        daily,
        weekly,
        monthly,
        yearly,
        never
    }
}
