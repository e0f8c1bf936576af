/*
 * Pairs an entity name with a Unicode code point and the string that char.ConvertFromUtf32
 * produces for it, all fixed once at construction.
 */
namespace BrameVel.Spider.Helper
{
    public class HtmlEntityItem
    {
        public HtmlEntityItem(string name, int code)
        {
            Name = name;
            Code = code;
            Character = char.ConvertFromUtf32(code);
        }

        public string Name { get; private set; }
        public int Code { get; private set; }
        public string Character { get; private set; }
    }
}
