/*
 * Names which HtmlAgilityPack node text to take: InnerText, InnerHtml or OuterHtml.
 */
namespace  BrameVel.Spider.DB.Entities
{
    public enum ExpressionAction
    {
        InnerText,
        InnerHtml,
        OuterHtml
    }
}
