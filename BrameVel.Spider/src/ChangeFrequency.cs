/*
 * Lists the sitemap changefreq values, spelled in lowercase as the sitemaps protocol writes them.
 */
namespace BrameVel.Spider
{
    public enum ChangeFrequency
    {
        always,
        hourly,
        daily,
        weekly,
        monthly,
        yearly,
        never
    }
}
