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
    public class GalleryTests : IDisposable
    {
        readonly string Source = ThumbnailTests.TempFolder();
        readonly string Destination = ThumbnailTests.TempFolder();

        public GalleryTests()
        {
            Globals.CurrentProfile = new Profile();
            Globals.CurrentProfile.TargetSize = new Size(150, 113);
            Globals.CurrentProfile.GallerySize = new Size(640, 480);
            Globals.CurrentProcessType = Globals.ProcessType.WebGallery;
            Globals.Licenced = false;
        }

        public void Dispose()
        {
            Directory.Delete(Source, true);
            Directory.Delete(Destination, true);
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void GalleryRunWritesLinkedIndexPagesAndOnePagePerImage()
        {
            ThumbnailTests.MakeImages(Source, 5, 400, 300);
            HtmlInfo html = Globals.CurrentProfile.HtmlInfo;
            html.Columns = 2;
            html.Rows = 2;
            int count;
            Assert.Equal(RendererResultCode.Success, ThumbnailTests.Run(Source, Destination, null, out count).ResultCode);

            // As ThumbGenerationBatchCompleted does, but on this thread.
            html.SetNumberOfThumbs(count);
            HtmlGenerator generator = new HtmlGenerator(html);
            HtmlResult result = null;
            int pages = -1;
            generator.ProgressChanged += delegate (int progress, int total) { };
            generator.RenderComplete += delegate (HtmlResult r, int n) { result = r; pages = n; };
            generator.Render();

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
                Assert.Contains("href=\"img" + i + "jpg.html\"><img src=\"img" + i + "_thumb.jpg\"", index + index1);
                string page = File.ReadAllText(Path.Combine(Destination, "img" + i + "jpg.html"));
                Assert.Contains("<img src=\"img" + i + ".jpg\"", page);
                Assert.Contains("href=\"index.html\">Index</a>", page);
            }
        }

        [Fact]
        public void TemplateDialogOpensOnAFreshProfileAndOkWritesBack()
        {
            Profile profile = new Profile();
            Exception error = null;
            ThreadExceptionEventHandler onError = delegate (object sender, ThreadExceptionEventArgs e) { error = e.Exception; };
            using (frmTemplate form = new frmTemplate(profile, 0))
            {
                // A failing Load goes to Application.ThreadException rather than to Show's caller.
                Application.ThreadException += onError;
                try { form.Show(); }
                finally { Application.ThreadException -= onError; }
                Assert.Null(error);
                Find<TextBox>(form, "txtPageTitle").Text = "Holiday";
                Find<Button>(form, "cmdOK").PerformClick();
            }

            Assert.Equal("Holiday", profile.HtmlInfo.PageTitle);
            Assert.Equal("Next", profile.HtmlInfo.NextLink);
            Assert.Equal(14, profile.HtmlInfo.TitleFont.PointSize);
            Assert.True(profile.HtmlInfo.TitleFont.Bold);
            Assert.False(string.IsNullOrEmpty(profile.HtmlInfo.LinkFont.Family));
        }

        [Fact]
        public void BaseTemplateOkSetsTheChosenTemplate()
        {
            Profile profile = new Profile();
            profile.HtmlInfo.TemplateFile = "gone.html";
            using (frmBaseTemplate form = new frmBaseTemplate(profile))
            {
                form.Show();
                ListBox list = Find<ListBox>(form, "lstTemplates");
                list.SelectedItem = "default.html";
                Find<Button>(form, "cmdOK").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            Assert.Equal("default.html", profile.HtmlInfo.TemplateFile);
        }

        [Fact]
        public void CopySourceRenamingIsRefusedForAGallery()
        {
            Globals.CurrentProfile.FileNameType.RenamingType = RenamingType.CopySource;
            string destination = Path.Combine(Destination, "new");
            string shown = null;
            // The refusal is a MessageBox; this timer runs in its modal loop and closes it.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms)
                        if (f.Text == "Profile Settings") { shown = f.Text; f.Close(); break; }
                };
                timer.Start();
                Assert.False(Functions.InitialiseRenderer(Source, destination, null));
            }

            Assert.Equal("Profile Settings", shown);
            Assert.False(Directory.Exists(destination));
        }
    }
}
