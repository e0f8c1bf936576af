/*
 * Records only where a nested table element appears in the page source, so that the audit can
 * point to it. It has no other data.
 */
using System;
using BrameVel.Spider;

namespace BrameVel.BL.Descriptors
{
	public class NestedTableDescriptor : ISourceCoordItem
	{
        #region ISourceCoordItem implementation

        public int LineNumber { get; set; }

        public int LinePosition { get; set; }

        public string TagName
        {
            get
            {
                return "table";
            }
        }

        #endregion



        public static NestedTableDescriptor GetDescriptor(HtmlAgilityPack.HtmlNode node)
        {
            if (node == null)
                throw new ArgumentNullException();

            var descriptor = new NestedTableDescriptor(){
                LineNumber = node.Line, LinePosition = node.LinePosition };
            return descriptor;
        }
 
  

    }
}
