/*
 * Stands in for the ZoomBrowser library's MyBrowser, which no package registry serves: a
 * WebBrowser that can zoom the page it shows. Zoom takes a whole percentage (100 = actual size)
 * and scales the loaded document through its body's CSS zoom.
 */
using System.Globalization;
using System.Windows.Forms;

namespace ZoomBrowser
{
    public class MyBrowser : WebBrowser
    {
        /// <summary>
        /// Does nothing before a document with a body is loaded.
        /// </summary>
        public void Zoom(int percent)
        {
            HtmlDocument doc = Document;
            if (doc == null || doc.Body == null)
                return;
            doc.Body.Style = "zoom:" + percent.ToString(CultureInfo.InvariantCulture) + "%";
        }
    }
}
