/*
 * Provides a shared test fixture and tests for the thumbnail renderer. ProgramTest gives each test
 * fresh temporary source and destination folders and a new trial profile with a 150×113 target,
 * and it deletes the folders on Dispose. Its Run helper drives Functions.InitialiseRenderer and
 * Globals.Renderer the way the main form does and hands back the completion result and count.
 * Parallel test runs are turned off for the assembly because the tests write the same static
 * Globals state.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using quaveria.zenbeLia;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace quaveria.Tests
{
    /// <summary>Source and destination folders and a fresh trial profile for each test.</summary>
    public abstract class ProgramTest : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folders, which
        /// Dispose removes.
        /// </summary>
        internal readonly string Source = TempFolder();
        internal readonly string Destination = TempFolder();

        internal static string TempFolder()
        {
            // The GUID in N format is 32 hex digits without dashes, so folder names do not collide
            // between tests.
            string path = Path.Combine(Path.GetTempPath(), "qt" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        internal static void MakeImages(string folder, int count, int width, int height)
        {
            // The red channel steps by 40 and repeats every six images; for example, image 7 gets
            // 40 × (7 % 6) = 40, so neighbouring images differ in colour.
            for (int i = 0; i < count; i++)
                using (Bitmap b = PluginTests.Picture(width, height, Color.FromArgb(40 * (i % 6), 100, 150)))
                    b.Save(Path.Combine(folder, "img" + i + ".jpg"), ImageFormat.Jpeg);
        }

        protected ProgramTest()
        {
            Globals.CurrentProfile = new Profile();
            Globals.CurrentProfile.TargetSize = new Size(150, 113);
            Globals.CurrentProfile.GallerySize = new Size(640, 480);
            Globals.CurrentProcessType = Globals.ProcessType.Thumbnails;
            // With Licenced false every test runs in trial mode, which the fifty-image test relies
            // on.
            Globals.Licenced = false;
            // The program's build makes its Profiles folder; the test output has none.
            Directory.CreateDirectory(Globals.GLOBAL_PROFILE_DIRECTORY);
        }

        public void Dispose()
        {
            Directory.Delete(Source, true);
            Directory.Delete(Destination, true);
        }

        /// <summary>Starts the renderer as cmdStart_Click does and returns its result.</summary>
        internal static RendererResult Run(string source, string destination, Action<int> onProgress, out int count)
        {
            Assert.True(Functions.InitialiseRenderer(source, destination, PluginTests.Picture(40, 32, Color.Red)));
            RendererResult result = null;
            // The count stays -1 if RenderComplete is never raised.
            int number = -1;
            Globals.Renderer.RenderComplete += delegate (RendererResult r, int n) { result = r; number = n; };
            Globals.Renderer.ProgressChanged += delegate (int progress, int total) { if (onProgress != null) onProgress(progress); };
            // Result and count are read as soon as Render returns, so they hold whatever
            // RenderComplete stored by then.
            Globals.Renderer.Render();
            count = number;
            return result;
        }
    }

    /// <summary>Runs thumbnails as frmMain does: InitialiseRenderer, then Render with its events.</summary>
    public class ThumbnailTests : ProgramTest
    {
        [Fact]
        public void ThumbnailsAreNamedSizedAndFormattedByTheProfile()
        {
            MakeImages(Source, 3, 400, 300);
            // A camera's picture carries EXIF, which the thumbnail takes over where it can.
            string photo = Path.Combine(Source, "img0.jpg");
            File.WriteAllBytes(photo, ExifViewerTests.WithExif(File.ReadAllBytes(photo),
                new[] { ExifViewerTests.Tag(0x010F, 2, System.Text.Encoding.ASCII.GetBytes("Quaveria\0")) }, new System.Drawing.Imaging.PropertyItem[0]));
            // With prefix renaming and PNG output, img0.jpg becomes thumb_img0.png, the name the
            // loop below opens.
            Globals.CurrentProfile.FileNameType.RenamingType = RenamingType.Prefix;
            // Stretch forces exactly 150×113, although 400×300 scaled to 150 wide would be 112.5
            // high.
            Globals.CurrentProfile.ResizeType = ResizeType.Stretch;
            Globals.CurrentProfile.SaveFormat.FileType = new ImageComboBox.ImageComboBoxItem("PNG", ImageFormat.Png.Guid);
            int count;
            RendererResult result = Run(Source, Destination, null, out count);

            Assert.Equal(RendererResultCode.Success, result.ResultCode);
            Assert.Equal(3, count);
            for (int i = 0; i < 3; i++)
                using (Image thumb = Image.FromFile(Path.Combine(Destination, "thumb_img" + i + ".png")))
                {
                    Assert.Equal(new Size(150, 113), thumb.Size);
                    Assert.Equal(ImageFormat.Png.Guid, thumb.RawFormat.Guid);
                }
            // Exactly three files means the run writes nothing beside the thumbnails.
            Assert.Equal(3, Directory.GetFiles(Destination).Length);
        }

        [Fact]
        public void TrialRunStopsAtFiftyWithTheUnregisteredResult()
        {
            // Fifty-one sources against the trial cap: the run stops after fifty with the
            // Unregistered code, and the fifty-first file is not written.
            MakeImages(Source, 51, 40, 30);
            int count;
            RendererResult result = Run(Source, Destination, null, out count);

            Assert.Equal(RendererResultCode.Unregistered, result.ResultCode);
            Assert.Equal(50, count);
            Assert.Equal(50, Directory.GetFiles(Destination).Length);
        }

        [Fact]
        public void CancelEndsTheRunWithTheCancelResult()
        {
            MakeImages(Source, 5, 40, 30);
            int count;
            // Cancel is called from the progress handler when progress reaches 2; the test expects
            // the count reported at the end to be 3.
            RendererResult result = Run(Source, Destination, delegate (int progress) { if (progress == 2) Globals.Renderer.Cancel(); }, out count);

            Assert.Equal(RendererResultCode.Cancel, result.ResultCode);
            Assert.Equal(3, count);
        }

        [Fact]
        public void RotationFileSkipsBlankLinesAndKeepsTheOthers()
        {
            // The file has four entries: two for img0, one for img1 and an empty line. The result
            // holds one entry per file name, so its count is two.
            File.WriteAllText(Path.Combine(Source, Globals.ROTATE_FILE), "img0.jpg\tleft\n\nimg1.jpg\tright\nimg0.jpg\tright\n");
            System.Collections.Specialized.HybridDictionary rotations = Functions.ReadRotationFile(new DirectoryInfo(Source));

            Assert.Equal(2, rotations.Count);
            Assert.Equal(ExifRotate.ExifOrientation.Left, rotations["img0.jpg"]);
            Assert.Equal(ExifRotate.ExifOrientation.Left, rotations["img1.jpg"]);
        }
    }
}
