/*
 * Tests web gallery output and the dialogs that set it up. The tests run on the temporary folders
 * and fresh profile that ProgramTest provides, with the process type set to web gallery. One test
 * renders five images, runs HtmlGenerator on the same thread, and checks the index pages, their
 * links and each image's own page. The others check that font sizes ignore the culture, that the
 * template dialogs write back into a profile, and that copy-source renaming is refused for a
 * gallery.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using quaveria.zenbeLia;
using Xunit;

namespace quaveria.Tests
{
    /// <summary>Web galleries as frmMain makes them, and the dialogs that set them up.</summary>
    public class GalleryTests : ProgramTest
    {
        public GalleryTests()
        {
            Globals.CurrentProcessType = Globals.ProcessType.WebGallery;
        }

        [Fact]
        public void GalleryRunWritesLinkedIndexPagesAndOnePagePerImage()
        {
            MakeImages(Source, 5, 400, 300);
            HtmlInfo html = Globals.CurrentProfile.HtmlInfo;
            // Two by two gives four thumbnails per index page, so five images need two pages:
            // index.html with four and index1.html with one.
            html.Columns = 2;
            html.Rows = 2;
            int count;
            Assert.Equal(RendererResultCode.Success, Run(Source, Destination, null, out count).ResultCode);

            // As ThumbGenerationBatchCompleted does, but on this thread.
            html.SetNumberOfThumbs(count);
            HtmlGenerator generator = new HtmlGenerator(html);
            HtmlResult result = null;
            int pages = -1;
            generator.ProgressChanged += delegate (int progress, int total) { };
            generator.RenderComplete += delegate (HtmlResult r, int n) { result = r; pages = n; };
            // Render raises RenderComplete before it returns, so result and pages are set from
            // here on.
            generator.Render();

            // The renderer's exception text is the failure message if the code is not Success.
            Assert.True(HtmlResultCode.Success == result.ResultCode, result.RendererException + "");
            Assert.Equal(2, pages);
            string index = File.ReadAllText(Path.Combine(Destination, "index.html"));
            string index1 = File.ReadAllText(Path.Combine(Destination, "index1.html"));
            Assert.Contains("href=\"index1.html\">Next</a>", index);
            Assert.Contains("href=\"index.html\">Previous</a>", index1);
            // Files come in the order the folder lists them, so only the split per page is fixed.
            Assert.Equal(4, Regex.Matches(index, "class=\"thumbLink\"").Count);
            Assert.Single(Regex.Matches(index1, "class=\"thumbLink\""));
            for (int i = 0; i < 5; i++)
            {
                Assert.True(File.Exists(Path.Combine(Destination, "img" + i + "_thumb.jpg")));
                Assert.True(File.Exists(Path.Combine(Destination, "img" + i + ".jpg")));
                // Each thumbnail links to its image's own page, named from the file name with the
                // dot dropped, such as img0jpg.html.
                Assert.Contains("href=\"img" + i + "jpg.html\"><img src=\"img" + i + "_thumb.jpg\"", index + index1);
                string page = File.ReadAllText(Path.Combine(Destination, "img" + i + "jpg.html"));
                Assert.Contains("<img src=\"img" + i + ".jpg\"", page);
                Assert.Contains("href=\"index.html\">Index</a>", page);
            }
        }

        [Fact]
        public void FontSizesAreWrittenWithAPointWhateverTheLocale()
        {
            System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // German culture formats 10.5 as 10,5, which would break the CSS value if the current
            // culture were used.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            // The old culture is restored in finally because the thread goes on to run other code.
            try
            {
                Assert.Contains("font-size: 10.5pt;", new FontInfo("Arial", 10.5f, false, false, false, Color.Black).GetStyleString());
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void TemplateDialogOpensOnAFreshProfileAndOkWritesBack()
        {
            Profile profile = new Profile();
            Exception error = null;
            // Records the exception so it can be asserted instead of being lost.
            ThreadExceptionEventHandler onError = delegate (object sender, ThreadExceptionEventArgs e) { error = e.Exception; };
            using (frmTemplate form = new frmTemplate(profile, 0))
            {
                // A failing Load goes to Application.ThreadException rather than to Show's caller.
                Application.ThreadException += onError;
                try { form.Show(); }
                finally { Application.ThreadException -= onError; }
                // A null here means Load finished on the fresh profile.
                Assert.Null(error);
                OptionsTests.Find<TextBox>(form, "txtPageTitle").Text = "Holiday";
                OptionsTests.Find<Button>(form, "cmdOK").PerformClick();
            }

            Assert.Equal("Holiday", profile.HtmlInfo.PageTitle);
            // The fields left untouched come back with the dialog's defaults: Next as link text
            // and a 14-point bold title font.
            Assert.Equal("Next", profile.HtmlInfo.NextLink);
            Assert.Equal(14, profile.HtmlInfo.TitleFont.PointSize);
            Assert.True(profile.HtmlInfo.TitleFont.Bold);
            Assert.False(string.IsNullOrEmpty(profile.HtmlInfo.LinkFont.Family));
        }

        [Fact]
        public void BaseTemplateOkSetsTheChosenTemplate()
        {
            Profile profile = new Profile();
            // Set to another name first, so the final assertion shows that OK wrote the selection.
            profile.HtmlInfo.TemplateFile = "gone.html";
            using (frmBaseTemplate form = new frmBaseTemplate(profile))
            {
                form.Show();
                ListBox list = OptionsTests.Find<ListBox>(form, "lstTemplates");
                list.SelectedItem = "default.html";
                OptionsTests.Find<Button>(form, "cmdOK").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            Assert.Equal("default.html", profile.HtmlInfo.TemplateFile);
        }

        [Fact]
        public void CopySourceRenamingIsRefusedForAGallery()
        {
            // The constructor has already set the web gallery process type, so this pairing meets
            // the refusal.
            Globals.CurrentProfile.FileNameType.RenamingType = RenamingType.CopySource;
            string destination = Path.Combine(Destination, "new");
            bool initialised = true;
            // The refusal is a message box.
            Assert.Equal(1, OptionsTests.DismissingMessageBoxes(delegate { initialised = Functions.InitialiseRenderer(Source, destination, null); }));
            // The refusal returns false before the destination folder is created.
            Assert.False(initialised);
            Assert.False(Directory.Exists(destination));
        }
    }
}
