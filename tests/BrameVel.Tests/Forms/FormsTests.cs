/*
 * The forms over their controllers, joined as the program joins them: the new-crawl dialog turns
 * its settings into crawl parameters within the edition's limits, and the readability report
 * colours its cells by the detected language and by each score's range.
 */
using System;
using BrameVel.BL.Readability;
using BrameVel.WinFormGui;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using Xunit;

namespace BrameVel.Tests.Forms
{
    public class FormsTests
    {
        [Fact]
        public void NewCrawlDialog_GivesTheCrawlParameters_AndUnlocksTheAdmOptionsOnlyForAnAdministeredSite()
        {
            BrameVel.Spider.IocContainer.Bootstrap();
            IocContainer.Bootstrap();
            using (var form = new NewCrawlForm())
            {
                var controller = new NewCrawlFormController(form);
                INewCrawlFormView view = form;
                controller.NewCrawlForm_Load();
                Assert.Equal(IocContainer.GetEditionMediator().MaxUrlNumber, view.MaxUrlNumberMaximum);

                view.AddressText = "http://127.0.0.1:8080/shop/";
                controller.ReactOnAddressChanges();
                Assert.True(view.PanelAdmSitesOnlyEnabled);
                view.AdditionalDisallowPathsText = "/cart";
                view.MaxCrawlDepthValue = 3;

                var p = controller.GetCrawlParameters();
                Assert.Equal(new Uri("http://127.0.0.1:8080/shop/"), p.BaseUri);
                Assert.Equal(3, p.MaximumCrawlDepth);
                Assert.Contains("/cart", p.AdditionalDisallowPaths);
                Assert.Null(p.CredentialCache);

                view.AddressText = "http://www.example.com/";
                controller.ReactOnAddressChanges();
                Assert.False(view.PanelAdmSitesOnlyEnabled);
                Assert.Empty(controller.GetCrawlParameters().AdditionalDisallowPaths);
            }
        }

        [Fact]
        public void ReadabilityCells_AreRedForAnotherLanguage_AndShadedAlongEachScoreRange()
        {
            using (var form = new ReadabilityForm())
            {
                var controller = (ReadabilityFormController)form.Controller;
                string language = null;

                Assert.Null(controller.GetCellBackgroundColor(false, true, "en", null, "it", ref language));
                Assert.Equal(VssColor.Red, controller.GetCellBackgroundColor(true, true, "en", null, "it", ref language));
                Assert.Equal("Italian", language);
                Assert.Null(controller.GetCellBackgroundColor(true, true, "xx", null, "it", ref language));
                Assert.Null(controller.GetCellBackgroundColor(true, false, "en", null, "it", ref language));

                // Grade levels run green to red, ease scores red to green.
                Assert.Equal(VssColor.Green, controller.GetCellBackgroundColor(true, false, "en", EnumScoreSystem.kincaid, 0.0, ref language));
                Assert.Equal(VssColor.Red, controller.GetCellBackgroundColor(true, false, "en", EnumScoreSystem.kincaid, 20.0, ref language));
                Assert.Equal(VssColor.Red, controller.GetCellBackgroundColor(true, false, "en", EnumScoreSystem.gulpease, 0.0, ref language));
                Assert.Null(controller.GetCellBackgroundColor(true, false, "en", "not a score", 5.0, ref language));
            }
        }
    }
}
