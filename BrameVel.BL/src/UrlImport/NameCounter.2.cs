/*
 * Mutable pair of a name and an integer count.
 */
namespace BrameVel.BL.UrlImport
{
    public class NameCounter
    {
        public string Name { get; set; }
        public int Count { get; set; }
    }
}
