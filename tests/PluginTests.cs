/*
 * Tests the two effect plug-in engines on plain single-colour bitmaps from Picture, both through
 * Render and through their config panels.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace quaveria.Tests
{
    public class PluginTests
    {
        /// <summary>A plain picture with the resolution the renderer gives its bitmaps.</summary>
        internal static Bitmap Picture(int width, int height, Color colour)
        {
            Bitmap bitmap = new Bitmap(width, height);
            // 96 dpi on both axes, matching what the renderer uses.
            bitmap.SetResolution(96, 96);
            using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(colour);
            return bitmap;
        }

        [Fact]
        public void BordersRenderGrowsByMarginAndOffsetWithBorderColour()
        {
            // A 100 by 80 picture grows to 110 by 90, 10 pixels each way.
            Bitmap result = new md2Plugin_Borders.Engine().Render(Picture(100, 80, Color.Navy), null);
            Assert.Equal(new Size(110, 90), result.Size);
            // A pixel one in from the left edge carries the border colour.
            Assert.Equal(Color.FromArgb(255, 235, 235, 235), result.GetPixel(1, 40));
            // Compared by ToArgb because Color equality also weighs whether a colour is named, and
            // the read pixel is not.
            Assert.Equal(Color.Navy.ToArgb(), result.GetPixel(50, 40).ToArgb());
        }

        [Fact]
        public void EachConfigPanelLoadsItsEngineAndPreviewRendersIntoThePicture()
        {
            foreach (md2Plugin_Interface.ITNPlugin engine in new md2Plugin_Interface.ITNPlugin[] { new md2Plugin_Borders.Engine(), new md2Plugin_TextComposite.Engine() })
                using (Form host = new Form())
                {
                    UserControl config = engine.GetConfigControl();
                    // The panel sits in a shown form so that its Load runs.
                    host.Controls.Add(config);
                    host.Show();
                    PictureBox picture = OptionsTests.Find<PictureBox>(config, "picPreview");
                    Image before = picture.Image;
                    OptionsTests.Find<Button>(config, "cmdRefresh").PerformClick();
                    // Refresh must replace the preview image with a new one.
                    Assert.NotSame(before, picture.Image);
                    // The group box caption begins with the plug-in's name from GetVersion.
                    Assert.StartsWith(engine.GetVersion()[2], OptionsTests.Find<GroupBox>(config, "grpPlugin").Text);
                }
        }

        [Fact]
        public void TextRenderDrawsItsTextInTheInnerColour()
        {
            md2Plugin_TextComposite.Engine engine = new md2Plugin_TextComposite.Engine();
            Bitmap result = engine.Render(Picture(300, 100, Color.Black), null);
            int inner = 0;
            for (int x = 0; x < result.Width; x++)
                for (int y = 0; y < result.Height; y++)
                    if (result.GetPixel(x, y).ToArgb() == Color.FromArgb(255, 250, 250, 250).ToArgb()) inner++;
            Assert.True(inner > 50, inner + " pixels of the inner colour");
        }

        [Fact]
        public void TextDecimalCoordinateTheValidationAcceptsIsStoredAndRenders()
        {
            md2Plugin_TextComposite.Engine engine = new md2Plugin_TextComposite.Engine();
            using (Form host = new Form())
            {
                UserControl config = engine.GetConfigControl();
                host.Controls.Add(config);
                host.Show();
                OptionsTests.Find<TextBox>(config, "txtX").Text = "25.5";
                engine.UpdateParametersFromGUI();
                // Parameter 13 keeps only the whole part: 25.5 is stored as 25.
                Assert.Equal("25", engine.GetParameters()[13].ToString());
                // Rendering with the stored value must not throw.
                engine.Render(Picture(300, 100, Color.Black), null).Dispose();
            }
        }
    }
}
