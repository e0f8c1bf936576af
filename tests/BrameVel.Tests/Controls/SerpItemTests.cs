/*
 * The SERP snippet preview of the session views: a crawled HTML page that answered 2xx and may be
 * indexed shows its title, meta description and address without the http:// prefix; any other
 * page (an error answer, robots.txt) hides the preview.
 */
using System.Linq;
using BrameVel.Tests.BL;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;
using Xunit;

namespace BrameVel.Tests.Controls
{
    /// <summary>
    /// The collection keeps this class from running in parallel with the other tests that use the
    /// database.
    /// </summary>
    [Collection("DBBuilder")]
    public class SerpItemTests : IClassFixture<CrawledSite>
    {
        /// <summary>
        /// A fake view that only records the visibility and the three texts the controller passes
        /// to it.
        /// </summary>
        private class View : ISerpItemView
        {
            public IController Controller { get; set; }
            public bool Visible;
            public string[] Texts;

            public void SetContent(string title, string description, string pagePath)
            {
                Texts = new[] { title, description, pagePath };
            }

            public void SetVisible(bool visible)
            {
                Visible = visible;
            }
        }

        private readonly CrawledSite site;

        public SerpItemTests(CrawledSite site)
        {
            this.site = site;
        }

        [Fact]
        public void SetContent_ShowsAnIndexablePage_WithItsSnippet()
        {
            var view = new View();
            new SerpItemController(view).SetContent(site.Page("/"));

            Assert.True(view.Visible);
            Assert.Equal(new[] { "Home", "Our home page", site.Root.Authority + "/" }, view.Texts);
        }

        [Fact]
        public void SetContent_HidesErrorAnswersAndNonHtmlPages()
        {
            var view = new View();
            var controller = new SerpItemController(view);

            // /missing was answered 404, and /robots.txt is served as text/plain, not HTML. Both
            // hide the preview.
            controller.SetContent(site.Page("/missing"));
            Assert.False(view.Visible);
            controller.SetContent(site.Page("/robots.txt"));
            Assert.False(view.Visible);
        }

        [Fact]
        public void SetContent_CountsTheDescriptionCharactersShown_WithoutTheEllipsis()
        {
            UiThread.Run(() =>
            {
                using (var item = new SerpItem())
                {
                    item.CreateControl();
                    // Sixty words of 11 letters joined by 59 spaces make 719 characters, long
                    // enough for the preview to cut the text and add " ...".
                    item.SetContent("Home", string.Join(" ", Enumerable.Repeat("description", 60)), "example.com/");

                    string shown = item.Controls.Find("txtDescription", true).Single().Text;
                    string counter = item.Controls.Find("txtDescriptionCounter", true).Single().Text;
                    Assert.EndsWith(" ...", shown);
                    // The counter starts with the number of characters shown less the four of "
                    // ...", followed by a space.
                    Assert.StartsWith((shown.Length - 4) + " ", counter);
                }
            });
        }
    }
}
