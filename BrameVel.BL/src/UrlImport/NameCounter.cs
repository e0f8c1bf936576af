/*
 * Pairs a host or domain name with the number of imported URLs that had it.
 */
namespace BrameVel.BL.UrlImport
{
    public class NameCounter
    {
        public string Name { get; set; }
        public int Count { get; set; }
    }
}
