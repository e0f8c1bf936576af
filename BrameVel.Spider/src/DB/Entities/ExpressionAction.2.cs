/*
 * Three ways to read an HTML node: inner text, inner HTML, outer HTML.
 */
namespace BrameVel.Spider.DB.Entities
{
    public enum ExpressionAction
    {
        InnerText,

        InnerHtml,

        OuterHtml
    }
}
