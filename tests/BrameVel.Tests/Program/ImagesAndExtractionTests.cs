/*
 * Stored images and the editors of expressions and filters, through the program's own commands on
 * a small site of their own, served in the program's domain and crawled once with Store images on:
 * the image optimizer shows a stored JPEG's size, its previews and its numbers and writes it again
 * at another quality and as WebP, with its images locked a step of the preview's zoom after a
 * change of the original's moves the original's by that step, the page images pane's menu opens
 * it on the PNG right-clicked,
 * the Pages by images tree's node menus read Optimize image (which opens it too) and Copy key, a
 * language chosen with Images inspection open is saved,
 * the HTML pane previews a stored PNG with its size, data extraction's second expression is edited
 * alone and gives its own column (its set saved beside a second one, each under its own name), a new
 * expression is named apart from one named alike but for case and applies, a
 * second custom filter is saved under its own name, a numeric criterion takes no value that is no
 * number, and a criterion being edited keeps its operator and value when a language is chosen.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BrameVel.BL.Descriptors;
using BrameVel.Spider.DB.Entities;
using BrameVel.Tests.BL;
using BrameVel.WinFormGui;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.CultureSettings;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.ObjectModel;
using Xunit;

namespace BrameVel.Tests.Jobs
{
    public class ImagesAndExtractionTests : IClassFixture<ProgramHost>
    {
        private readonly ProgramHost program;

        public ImagesAndExtractionTests(ProgramHost program)
        {
            this.program = program;
        }

        private static Uri site;

        /// <summary>A JPEG as GDI+ writes one: red on the left, blue on the right, some noise.</summary>
        private static byte[] Photo()
        {
            var random = new Random(1);
            using (var bitmap = new Bitmap(64, 48))
            using (var stream = new MemoryStream())
            {
                for (int x = 0; x < 64; x++)
                    for (int y = 0; y < 48; y++)
                        bitmap.SetPixel(x, y, x < 32 ? Color.FromArgb(230, random.Next(40), random.Next(40)) : Color.FromArgb(random.Next(40), random.Next(40), 230));
                var jpeg = ImageCodecInfo.GetImageEncoders().First(e => e.MimeType == "image/jpeg");
                var quality = new EncoderParameters(1);
                quality.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
                bitmap.Save(stream, jpeg, quality);
                return stream.ToArray();
            }
        }

        private static byte[] Picture()
        {
            using (var bitmap = new Bitmap(40, 30))
            using (var stream = new MemoryStream())
            {
                for (int x = 0; x < 40; x++)
                    for (int y = 0; y < 30; y++)
                        bitmap.SetPixel(x, y, Color.FromArgb(x * 6, y * 8, 100));
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>The site, served in the program's domain from the first call on.</summary>
        private static Uri Site()
        {
            if (site != null)
                return site;
            byte[] photo = Photo(), picture = Picture();
            return site = new TestSite(context =>
            {
                string path = context.Request.Url.AbsolutePath, type = "text/html; charset=utf-8";
                byte[] bytes;
                if (path == "/photo.jpg")
                {
                    type = "image/jpeg";
                    bytes = photo;
                }
                else if (path == "/pic.png")
                {
                    type = "image/png";
                    bytes = picture;
                }
                else if (path == "/")
                    bytes = Encoding.UTF8.GetBytes("<html><head><title>Home</title></head><body><h1>Welcome</h1><img src=\"/photo.jpg\" alt=\"photo\"><img src=\"/pic.png\" alt=\"pic\"><a href=\"/about\">about</a></body></html>");
                else if (path == "/about")
                    bytes = Encoding.UTF8.GetBytes("<html><head><title>About us</title></head><body><h1>About</h1><a href=\"/\">home</a></body></html>");
                else
                {
                    context.Response.StatusCode = 404;
                    bytes = new byte[0];
                }
                context.Response.ContentType = type;
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }).Root;
        }

        private static SiteFetcherDialog crawled;

        /// <summary>Crawls the site once from Crawl › New crawl session, Store images on, as a user does.</summary>
        private static SiteFetcherDialog Crawled()
        {
            if (crawled != null)
                return crawled;
            InApp.Command(CommandType.NewCrawl);
            var form = InApp.Form<NewCrawlForm>();
            InApp.Ui(() => InApp.Control<ComboBox>(form, "cmbAddress").Text = Site().ToString());
            InApp.Ui(() => InApp.Control<CheckBox>(form, "chkStoreImages").Checked = true);
            InApp.Post(InApp.Control<Button>(form, "btnFetch").PerformClick);
            var crawl = InApp.Form<SiteFetcherDialog>();
            InApp.WaitUntil(() => ((SiteFetcherDialogController)crawl.Controller).CanClose);
            InApp.WaitUntil(() => TheApp.Instance.Sessions.Count == 1 && BrameVel.Spider.DB.DBBuilder.UnsavedItems == 0);
            return crawled = crawl;
        }

        private static void ClickItem(Control form, string name)
        {
            InApp.Post(InApp.Item(form, name).PerformClick);
        }

        /// <summary>Saves as a user does (OK, in Mono's save dialog the file name, then Save; "open it?" closed) and reads the file.</summary>
        private static byte[] SaveOptimized(Form dialog, string name)
        {
            string file = Path.Combine(Path.GetTempPath(), "bv-optimized-" + Guid.NewGuid().ToString("N") + Path.GetExtension(name));
            InApp.Post(InApp.Control<Button>(dialog, "btnOK").PerformClick);
            var save = InApp.Form<Form>(f => f.Modal && f.GetType().Name == "DialogForm");
            InApp.Ui(() => save.Controls.Cast<Control>().OfType<ComboBox>().First(c => c.Text == name).Text = file);
            InApp.Post(() => save.Controls.Cast<Control>().OfType<Button>().First(b => b.Text == "Save").PerformClick());
            InApp.Ui(InApp.Form<Form>(f => f.GetType().Name == "MessageBoxForm").Close);
            byte[] written = File.ReadAllBytes(file);
            File.Delete(file);
            return written;
        }

        /// <summary>Whether the screen shows a dark (text) pixel in the rectangle, as a user sees it.</summary>
        private static bool ShowsDark(Rectangle onScreen)
        {
            using (var shot = new Bitmap(onScreen.Width, onScreen.Height))
            {
                using (var graphics = Graphics.FromImage(shot))
                    graphics.CopyFromScreen(onScreen.Location, Point.Empty, onScreen.Size);
                return Enumerable.Range(0, shot.Width * shot.Height).Any(i => shot.GetPixel(i % shot.Width, i / shot.Width).GetBrightness() < 0.3f);
            }
        }

        /// <summary>Right-clicks the image tree's row whose node fits, as a user does (the groups expanded).</summary>
        private static void RightClick(Control tree, Func<SuggNodeImage, bool> which)
        {
            InApp.Ui(() =>
            {
                tree.GetType().GetMethod("ExpandAll").Invoke(tree, null);
                Func<int, object> nodeAt = y => tree.GetType().GetMethod("GetNodeAt").Invoke(tree, new object[] { new Point(20, y) });
                int row = Enumerable.Range(0, tree.ClientSize.Height).First(y => nodeAt(y) != null && which((SuggNodeImage)nodeAt(y).GetType().GetProperty("Tag").GetValue(nodeAt(y))));
                var click = new MouseEventArgs(MouseButtons.Right, 1, 20, row, 0);
                foreach (string raise in new[] { "OnMouseDown", "OnMouseUp" })
                    typeof(Control).GetMethod(raise, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { click });
            });
        }

        private static string[][] Rows(DataGridView grid)
        {
            return InApp.Ui(() => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.FormattedValue)).ToArray()).ToArray());
        }

        /// <summary>Opens Images inspection from its Site analysis menu item on the crawled session.</summary>
        private static ImagesInspectorForm ImagesInspection()
        {
            Crawled();
            InApp.Menu("miImagesInspection");
            return InApp.Form<ImagesInspectorForm>();
        }

        [Fact]
        public void ImageOptimizer_ShowsAStoredJpegsSize_AndWritesItAgainAtAnotherQuality_AndAsWebP()
        {
            program.Run(() =>
            {
                var inspector = ImagesInspection();
                var grid = InApp.Control<DataGridView>(inspector, "grid");
                InApp.WaitUntil(() => grid.Rows.Cast<DataGridViewRow>().Any(r => ((ImgDescriptor)r.DataBoundItem).Url.AbsolutePath == "/photo.jpg"));
                InApp.Ui(() =>
                {
                    DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => ((ImgDescriptor)r.DataBoundItem).Url.AbsolutePath == "/photo.jpg");
                    grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                });
                ClickItem(inspector, "tsBtnOptimizeImage");

                var dialog = InApp.Form<ImageOptimizerDialog>();
                var controller = InApp.Field(dialog, "controller");
                // the dialog has loaded the image once its format shows, and found its quality once
                // the controller takes the user's changes again
                InApp.WaitUntil(() => InApp.Control<TextBox>(dialog, "txtOriginalFormat").Text == "JPEG" && !(bool)InApp.Field(controller, "ignoreUIevents"));
                Assert.Equal("64", InApp.Ui(() => InApp.Control<TextBox>(dialog, "txtOriginalWidth").Text));
                Assert.Equal("48", InApp.Ui(() => InApp.Control<TextBox>(dialog, "txtOriginalHeight").Text));
                // the previews lie within the dialog, and a picker's number shows on screen
                Assert.True(InApp.Ui(() => InApp.Control<Panel>(dialog, "pnlPreviewImageHolder").Bottom <= InApp.Control<TableLayoutPanel>(dialog, "tlpImages").ClientSize.Height));
                var quality = InApp.Control<NumericPicker>(dialog, "nupQuality").Controls.OfType<NumericUpDown>().Single();
                InApp.WaitUntil(() => ShowsDark(quality.RectangleToScreen(new Rectangle(0, 0, 30, quality.ClientSize.Height))));
                InApp.Ui(() => InApp.Control<NumericPicker>(dialog, "nupQuality").Value = 40);
                Assert.True(InApp.Ui(() => InApp.Control<Button>(dialog, "btnOK").Enabled));

                byte[] written = SaveOptimized(dialog, "photo.jpg");
                Assert.NotEqual(Photo().Length, written.Length);
                using (var image = new Bitmap(new MemoryStream(written)))
                {
                    Assert.Equal(new Size(64, 48), image.Size);
                    // the picture itself, red on the left and blue on the right
                    Assert.True(image.GetPixel(8, 24).R > 150 && image.GetPixel(8, 24).B < 100, image.GetPixel(8, 24).ToString());
                    Assert.True(image.GetPixel(56, 24).B > 150 && image.GetPixel(56, 24).R < 100, image.GetPixel(56, 24).ToString());
                }

                // again as WebP, which Magick.NET writes (the program's own check that it loads first)
                Assert.True(BrameVel.Spider.Helper.OSInfo.CanRunMagick);
                ClickItem(inspector, "tsBtnOptimizeImage");
                var webp = InApp.Form<ImageOptimizerDialog>(d => d != dialog);
                controller = InApp.Field(webp, "controller");
                InApp.WaitUntil(() => InApp.Control<TextBox>(webp, "txtOriginalFormat").Text == "JPEG" && !(bool)InApp.Field(controller, "ignoreUIevents"));
                InApp.Ui(() => InApp.Control<RadioButton>(webp, "rbWEBP").Checked = true);
                InApp.WaitUntil(() => !(bool)InApp.Field(controller, "ignoreUIevents"));
                written = SaveOptimized(webp, "photo.webp");
                Assert.Equal("RIFF WEBP", Encoding.ASCII.GetString(written, 0, 4) + " " + Encoding.ASCII.GetString(written, 8, 4));
            });
        }

        [Fact]
        public void ImageOptimizer_Locked_APreviewZoomStepAfterAnOriginalZoomChange_MovesTheOriginalZoomByThatStep()
        {
            program.Run(() =>
            {
                var inspector = ImagesInspection();
                var grid = InApp.Control<DataGridView>(inspector, "grid");
                InApp.WaitUntil(() => grid.Rows.Cast<DataGridViewRow>().Any(r => ((ImgDescriptor)r.DataBoundItem).Url.AbsolutePath == "/photo.jpg"));
                InApp.Ui(() =>
                {
                    DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => ((ImgDescriptor)r.DataBoundItem).Url.AbsolutePath == "/photo.jpg");
                    grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                });
                ClickItem(inspector, "tsBtnOptimizeImage");
                var dialog = InApp.Form<ImageOptimizerDialog>();
                var controller = (ImageOptimizerDialogController)InApp.Field(dialog, "controller");
                InApp.WaitUntil(() => InApp.Control<TextBox>(dialog, "txtOriginalFormat").Text == "JPEG" && !(bool)InApp.Field(controller, "ignoreUIevents"));
                var original = InApp.Control<NumericPicker>(dialog, "nupZoomOriginalImage");
                var preview = InApp.Control<NumericPicker>(dialog, "nupZoomPreviewImage");
                Action clickLock = () => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(InApp.Control<PictureBox>(dialog, "pbLock"), new object[] { EventArgs.Empty });

                // both zooms at 100 %, then the images locked by a click on the padlock
                InApp.Ui(() => { if (controller.ImagesLocked) clickLock(); original.Value = 100; preview.Value = 100; clickLock(); });
                Assert.True(InApp.Ui(() => controller.ImagesLocked));
                // the original to 120 % takes the preview along; a step of the preview to 121 % takes the original one step
                InApp.Ui(() => original.Value = 120);
                Assert.Equal(120m, InApp.Ui(() => preview.Value));
                InApp.Ui(() => preview.Value = 121);
                Assert.Equal(121m, InApp.Ui(() => original.Value));
                InApp.Post(InApp.Control<Button>(dialog, "btnCancel").PerformClick);
                InApp.WaitUntil(() => dialog.IsDisposed);
            });
        }

        [Fact]
        public void PageImagesPane_ARightClickOnAnImage_OffersOptimizeImage_WhichOpensTheOptimizerOnIt()
        {
            program.Run(() =>
            {
                var tab = Crawled();
                var pane = PanesTests.Pane<BrameVel.WinFormGui.Tools.PageImgsWindow>(tab);
                InApp.Ui(() => typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pane, new object[] { EventArgs.Empty }));
                PanesTests.SelectPage(tab, "/");
                var grid = InApp.Control<DataGridView>(pane, "dataGrid");
                InApp.WaitUntil(() => grid.Rows.Count == 2);
                // a right click on the PNG's row opens the pane's menu
                InApp.Ui(() => typeof(DataGridView).GetMethod("OnCellMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(
                    grid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index, grid.Rows.Cast<DataGridViewRow>().First(r => ((ImgDescriptor)r.DataBoundItem).Url.AbsolutePath == "/pic.png").Index, 2, 2, new MouseEventArgs(MouseButtons.Right, 1, 2, 2, 0)) }));
                var menu = (ContextMenuStrip)InApp.Field(pane, "contextMenuStrip");
                var item = (ToolStripItem)InApp.Field(pane, "miOptimizeImage");
                Assert.True(InApp.Ui(() => menu.Visible && item.Available && item.Enabled));
                InApp.Ui(menu.Close);
                // Optimize image, clicked: the optimizer opens on the PNG
                InApp.Post(item.PerformClick);
                var dialog = InApp.Form<ImageOptimizerDialog>();
                InApp.WaitUntil(() => InApp.Control<TextBox>(dialog, "txtOriginalFormat").Text == "PNG");
                Assert.Equal("40x30", InApp.Ui(() => InApp.Control<TextBox>(dialog, "txtOriginalWidth").Text + "x" + InApp.Control<TextBox>(dialog, "txtOriginalHeight").Text));
                InApp.Post(InApp.Control<Button>(dialog, "btnCancel").PerformClick);
                InApp.WaitUntil(() => dialog.IsDisposed);
            });
        }

        [Fact]
        public void PagesByImages_APageNodesMenu_ReadsOptimizeImage_WhichOpensTheOptimizer_AndAGroupNodesReadsCopyKey()
        {
            program.Run(() =>
            {
                var inspector = ImagesInspection();
                var trees = InApp.Control<SuggestionTreeImagesString>(inspector, "suggTreePagesByImage");
                // the tab, once the tree's two images are counted
                InApp.WaitUntil(() => InApp.Item(trees, "tsTxtGroups").Text == "2");
                InApp.Ui(() => InApp.Control<TabControl>(inspector, "tabControl").SelectedTab = InApp.Control<TabPage>(inspector, "tabPagesByImages"));
                // the splitter dragged up over the pie chart, for the tree's rows to show in the window
                var split = InApp.Control<SplitContainer>(trees, "splitContainer");
                InApp.Ui(() => split.SplitterDistance = split.Panel1MinSize);
                var tree = InApp.Control<Control>(trees, "treeViewAdv");
                var menu = (ContextMenuStrip)InApp.Field(trees, "contextMenuStrip");
                InApp.WaitUntil(() => ((System.Collections.IEnumerable)tree.GetType().GetProperty("AllNodes").GetValue(tree)).Cast<object>().Count() >= 4);
                // the page under the stored PNG: Optimize image, which opens the optimizer on it
                RightClick(tree, n => n.MyIsLeaf && n.ImageUrl.AbsolutePath == "/pic.png");
                var item = (ToolStripItem)InApp.Field(trees, "miOptimizeImage");
                Assert.True(InApp.Ui(() => menu.Visible && item.Available));
                Assert.Equal("Optimize image", InApp.Ui(() => item.Text));
                InApp.Ui(menu.Close);
                InApp.Post(item.PerformClick);
                var dialog = InApp.Form<ImageOptimizerDialog>();
                InApp.WaitUntil(() => InApp.Control<TextBox>(dialog, "txtOriginalFormat").Text == "PNG");
                InApp.Post(InApp.Control<Button>(dialog, "btnCancel").PerformClick);
                InApp.WaitUntil(() => dialog.IsDisposed);
                // a group node: Copy key
                RightClick(tree, n => !n.MyIsLeaf);
                item = (ToolStripItem)InApp.Field(trees, "miCopyKey");
                Assert.True(InApp.Ui(() => menu.Visible && item.Available));
                Assert.Equal("Copy key", InApp.Ui(() => item.Text));
                InApp.Ui(menu.Close);
            });
        }

        [Fact]
        public void LanguageChosen_WithImagesInspectionOpen_IsSaved_AndSoIsEnglishAgain()
        {
            program.Run(() =>
            {
                ImagesInspection();
                var menu = InApp.Ui(() => InApp.Window.MainMenuStrip.Items.OfType<LanguageMenuItem>().Single());
                foreach (string language in new[] { "it", "en" })
                {
                    // the language's entry clicked; what the switch throws on the way fails the test here
                    InApp.Ui(() => menu.DropDownItems.Cast<ToolStripItem>().Single(i => ((CultureInfo)i.Tag).Name == language).PerformClick());
                    InApp.WaitUntil(() => TheApp.Instance.AppState.Language == language);
                }
            });
        }

        [Fact]
        public void HtmlPane_PreviewsAStoredPng_WithItsSize()
        {
            program.Run(() =>
            {
                var tab = Crawled();
                var pane = PanesTests.Pane<BrameVel.WinFormGui.Tools.HtmlWindow>(tab);
                // a click on the pane's tab makes it the current one
                InApp.Ui(() => typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pane, new object[] { EventArgs.Empty }));
                PanesTests.SelectPage(tab, "/pic.png");

                var format = InApp.Control<TextBox>(pane, "txtImgFormat");
                var size = InApp.Control<TextBox>(pane, "txtImgSize");
                InApp.WaitUntil(() => format.Text == "PNG");
                InApp.WaitUntil(() => size.Text != "?", true, 20);
                Assert.Equal("40 x 30 px", InApp.Ui(() => size.Text));
                Assert.Equal(new Size(40, 30), InApp.Ui(() => ((ImageViewer)InApp.Field(pane, "imageViewer")).Image.Size));
            });
        }

        [Fact]
        public void DataExtraction_TheSecondExpressionIsEditedAlone_AndGivesItsOwnColumn()
        {
            program.Run(() =>
            {
                Crawled();
                InApp.Menu("miDataExtraction");
                var form = InApp.Form<DataExtractionForm>();
                // the stored sets are read before a user starts a new one (their reading deselects the set)
                InApp.WaitUntil(() => form.ExpressionSets != null && !((DataExtractionFormController)form.Controller).LoadingData);
                ClickItem(form, "tsmiNew");
                var name = InApp.Control<TextBox>(form, "txtExpressionName");
                var value = InApp.Control<TextBox>(form, "txtExpressionValue");
                InApp.WaitUntil(() => value.Enabled);
                InApp.Ui(() => { name.Text = "Heading"; value.Text = "//h1"; });
                ClickItem(form, "tsNewButton");
                InApp.WaitUntil(() => name.Text != "Heading");
                InApp.Ui(() => { name.Text = "PageTitle"; value.Text = "//title"; });
                Assert.Equal(new[] { "Heading", "PageTitle" }, InApp.Ui(() => InApp.Control<ListBox>(form, "lsbExpressions").Items.Cast<object>().Select(Convert.ToString).ToArray()));
                ClickItem(form, "tsApplyExpression");
                var grid = InApp.Control<DataGridView>(form, "dgResults");
                InApp.WaitUntil(() => grid.Rows.Count > 0);

                string root = Site().ToString();
                Assert.Equal(new[] { root, "Home", "Welcome", "Home" }, Rows(grid).Single(r => r[0] == root));
                Assert.Equal(new[] { root + "about", "About us", "About", "About us" }, Rows(grid).Single(r => r[0] == root + "about"));

                // the set saved under a name typed in (the toolbar's Save takes no focus from it), and
                // a new set saved under its own name
                var setName = InApp.Control<TextBox>(form, "txtSetName");
                InApp.Ui(() => { form.ActiveControl = setName; setName.Text = "First"; });
                ClickItem(form, "tsSaveColumnsSet");
                InApp.WaitUntil(() => !InApp.Item(form, "tsSaveColumnsSet").Enabled, true, 30);
                ClickItem(form, "tsmiNew");
                InApp.WaitUntil(() => setName.Text != "First");
                InApp.Ui(() => { form.ActiveControl = setName; setName.Text = "Second"; form.ActiveControl = value; value.Text = "//h1"; });
                ClickItem(form, "tsSaveColumnsSet");
                InApp.WaitUntil(() => !InApp.Item(form, "tsSaveColumnsSet").Enabled, true, 30);
                var sets = InApp.Ui(() => form.ExpressionSets.Cast<ExpressionsSet>().ToList());
                Assert.Equal(new[] { "First", "Second" }, sets.Select(x => x.Name));
                Assert.Equal(new[] { "//h1", "//title" }, InApp.Ui(() => sets[0].Expressions.Select(x => x.Value).ToArray()));
            });
        }

        [Fact]
        public void DataExtraction_ANewExpression_IsNamedApartFromOneNamedAlikeButForCase_AndApplies()
        {
            program.Run(() =>
            {
                Crawled();
                InApp.Menu("miDataExtraction");
                var form = InApp.Form<DataExtractionForm>();
                InApp.WaitUntil(() => form.ExpressionSets != null && !((DataExtractionFormController)form.Controller).LoadingData);
                ClickItem(form, "tsmiNew");
                var name = InApp.Control<TextBox>(form, "txtExpressionName");
                var value = InApp.Control<TextBox>(form, "txtExpressionValue");
                InApp.WaitUntil(() => value.Enabled);
                // the first expression's own name, typed in lower case ("expression 1")
                string first = InApp.Ui(() => name.Text.ToLowerInvariant());
                InApp.Ui(() => { name.Text = first; value.Text = "//h1"; });
                ClickItem(form, "tsNewButton");
                var list = InApp.Control<ListBox>(form, "lsbExpressions");
                InApp.WaitUntil(() => list.Items.Count == 2);
                Assert.NotEqual(first, InApp.Ui(() => Convert.ToString(list.Items[1])), StringComparer.InvariantCultureIgnoreCase);
                InApp.WaitUntil(() => name.Text != first);
                InApp.Ui(() => value.Text = "//title");
                ClickItem(form, "tsApplyExpression");
                var grid = InApp.Control<DataGridView>(form, "dgResults");
                InApp.WaitUntil(() => grid.Rows.Count > 0);

                string root = Site().ToString();
                Assert.Equal(new[] { root, "Home", "Welcome", "Home" }, Rows(grid).Single(r => r[0] == root));
            });
        }

        [Fact]
        public void CustomFilter_ASecondFilter_IsSavedUnderItsOwnName()
        {
            program.Run(() =>
            {
                Crawled();
                InApp.Menu("miCustomFilter");
                var form = InApp.Form<FilterCustomForm>();
                // the stored filters are read before a user starts a new one (their reading deselects the filter)
                InApp.WaitUntil(() => form.CustomFilters != null && !((FilterCustomFormController)form.Controller).LoadingData);
                var name = InApp.Control<TextBox>(form, "txtFilterName");
                var value = InApp.Control<TextBox>(form, "txtValue");
                foreach (string filter in new[] { "Alpha", "Beta" })
                {
                    ClickItem(form, "newFilterToolStripMenuItem");
                    InApp.WaitUntil(() => name.Enabled && name.Text != "Alpha");
                    // typed in as a user does: the name, then a click into the criterion's value
                    InApp.Ui(() => { form.ActiveControl = name; name.Text = filter; });
                    ClickItem(form, "btnAddNew");
                    InApp.WaitUntil(() => value.Enabled);
                    InApp.Ui(() => { form.ActiveControl = value; value.Text = "Home"; });
                    ClickItem(form, "btnUpdate");
                    ClickItem(form, "tsSaveButton");
                    InApp.WaitUntil(() => !InApp.Item(form, "tsSaveButton").Enabled, true, 30);
                }

                Assert.Equal(new[] { "Alpha", "Beta" }, InApp.Ui(() => form.CustomFilters.Cast<CustomFilter>().Select(f => f.Name).ToArray()));
            });
        }

        [Fact]
        public void CustomFilter_ANumericCriterion_IsNotUpdatedWithAValueThatIsNoNumber()
        {
            program.Run(() =>
            {
                Crawled();
                InApp.Menu("miCustomFilter");
                var form = InApp.Form<FilterCustomForm>();
                InApp.WaitUntil(() => form.CustomFilters != null && !((FilterCustomFormController)form.Controller).LoadingData);
                ClickItem(form, "newFilterToolStripMenuItem");
                InApp.WaitUntil(() => InApp.Control<TextBox>(form, "txtFilterName").Enabled);
                var property = InApp.Control<ComboBox>(form, "cmbProperty");
                var value = InApp.Control<TextBox>(form, "txtValue");
                var criteria = InApp.Control<DataGridView>(form, "dgvCriteria");
                ClickItem(form, "btnAddNew");
                InApp.WaitUntil(() => value.Enabled);
                InApp.Ui(() => property.SelectedItem = property.Items.Cast<object>().First(i => property.GetItemText(i) == "Bytes"));
                foreach (string typed in new[] { "abc", "100" })
                {
                    InApp.Ui(() => { form.ActiveControl = value; value.Text = typed; });
                    ClickItem(form, "btnUpdate");
                    InApp.Ui(() => { });
                    Assert.Equal(typed == "100", InApp.Ui(() => !value.Enabled) && Rows(criteria)[0][2] == typed);
                }
            });
        }

        [Fact]
        public void CustomFilter_ALanguageChosenWhileACriterionIsEdited_KeepsItsOperatorAndValue()
        {
            program.Run(() =>
            {
                Crawled();
                InApp.Menu("miCustomFilter");
                var form = InApp.Form<FilterCustomForm>();
                InApp.WaitUntil(() => form.CustomFilters != null && !((FilterCustomFormController)form.Controller).LoadingData);
                ClickItem(form, "newFilterToolStripMenuItem");
                InApp.WaitUntil(() => InApp.Control<TextBox>(form, "txtFilterName").Enabled);
                var property = InApp.Control<ComboBox>(form, "cmbProperty");
                var op = InApp.Control<ComboBox>(form, "cmbOperator");
                var value = InApp.Control<TextBox>(form, "txtValue");
                ClickItem(form, "btnAddNew");
                InApp.WaitUntil(() => value.Enabled);
                InApp.Ui(() => property.SelectedItem = property.Items.Cast<object>().First(i => property.GetItemText(i) == "Bytes"));
                InApp.Ui(() => op.SelectedItem = op.Items.Cast<object>().First(i => op.GetItemText(i) == "Greater than"));
                InApp.Ui(() => { form.ActiveControl = value; value.Text = "250"; });
                var editor = InApp.Control<CustomFiltersEditor>(form, "customFiltersEditor").Controller;
                int changes = 0;
                EventHandler<EventArgs> changed = (sender, e) => changes++;
                InApp.Ui(() => editor.CustomFilterChanged += changed);

                // Italian, then English again, chosen in the language menu as the criterion is edited
                var menu = InApp.Ui(() => InApp.Window.MainMenuStrip.Items.OfType<LanguageMenuItem>().Single());
                foreach (string language in new[] { "it", "en" })
                {
                    InApp.Ui(() => menu.DropDownItems.Cast<ToolStripItem>().Single(i => ((CultureInfo)i.Tag).Name == language).PerformClick());
                    InApp.WaitUntil(() => TheApp.Instance.AppState.Language == language);
                    Assert.Equal(new object[] { QuerableProperty.Bytes, ExpressionOperator.GreaterThan, "250" }, InApp.Ui(() => new[] { property.SelectedValue, op.SelectedValue, value.Text }));
                }
                InApp.Ui(() => editor.CustomFilterChanged -= changed);
                Assert.Equal(0, changes);
            });
        }
    }
}
