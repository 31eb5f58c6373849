/*
 * Tests frmEXIFViewer on a temporary folder of two generated JPEGs. The constructor gives img0.jpg
 * three EXIF tags by splicing a hand-built Exif APP1 segment into its bytes, then opens and shows
 * the viewer; Dispose closes the viewer and deletes the folder. WithExif builds the TIFF structure
 * through WriteIfd, and both take their entries as PropertyItems made by Tag. The tests drive the
 * form through its named controls. One reads the EXIF list after selecting each file. The other
 * renames a file through the modal rename dialog, answered from a timer.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using quaveria.zenbeLia;
using Xunit;

namespace quaveria.Tests
{
    /// <summary>frmEXIFViewer on a folder of two JPEGs, img0.jpg carrying EXIF tags and img1.jpg none.</summary>
    public class ExifViewerTests : IDisposable
    {
        /// <summary>
        /// A fresh folder for each test, since xUnit builds a new instance per test and Dispose
        /// deletes it.
        /// </summary>
        readonly string Folder = ThumbnailTests.TempFolder();
        readonly frmEXIFViewer Viewer;

        public ExifViewerTests()
        {
            ThumbnailTests.MakeImages(Folder, 2, 160, 120);
            // libgdiplus keeps SetPropertyItem's items in memory only: its JPEG encoder writes no
            // EXIF. So the tags are written as a camera writes them, in an APP1 segment after SOI.
            string tagged = Path.Combine(Folder, "img0.jpg");
            // The ASCII values end in a NUL, yet the viewer is expected to show "Quaveria" and
            // "QV-1". The rational's eight bytes are the little-endian numbers 1 and 250, shown as
            // 1/250.
            File.WriteAllBytes(tagged, WithExif(File.ReadAllBytes(tagged),
                new[] { Tag(0x010F, 2, Encoding.ASCII.GetBytes("Quaveria\0")), Tag(0x0110, 2, Encoding.ASCII.GetBytes("QV-1\0")) },
                new[] { Tag(0x829A, 5, new byte[] { 1, 0, 0, 0, 250, 0, 0, 0 }) }));
            // The viewer is built only after the file is rewritten, so it reads the tagged bytes.
            Viewer = new frmEXIFViewer(Folder);
            Viewer.Show();
        }

        public void Dispose()
        {
            Viewer.Dispose();
            Directory.Delete(Folder, true);
        }

        internal static PropertyItem Tag(int id, short type, byte[] value)
        {
            // The item is made without running any constructor, and each field is then set by
            // hand.
            PropertyItem item = (PropertyItem)FormatterServices.GetUninitializedObject(typeof(PropertyItem));
            item.Id = id; item.Type = type; item.Len = value.Length; item.Value = value;
            return item;
        }

        /// <summary>The JPEG with an Exif APP1 segment: the IFD0 tags, a pointer to the Exif IFD, and its tags.</summary>
        internal static byte[] WithExif(byte[] jpeg, PropertyItem[] ifd0, PropertyItem[] exif)
        {
            // This is the offset of the Exif IFD, counted from the start of the TIFF header. It
            // adds 8 header bytes, IFD0's 2-byte count, a 12-byte entry per tag plus one for the
            // pointer, the 4-byte next-IFD link, and IFD0's out-of-line values. For the
            // constructor's tags that is 8 + 2 + 36 + 4 + (9 + 5) = 64.
            int exifAt = 8 + 2 + 12 * (ifd0.Length + 1) + 4 + ifd0.Where(t => t.Len > 4).Sum(t => t.Len);
            MemoryStream tiff = new MemoryStream();
            BinaryWriter w = new BinaryWriter(tiff);
            // Little-endian TIFF header whose first IFD sits at offset 8, right after it.
            w.Write(Encoding.ASCII.GetBytes("II*\0")); w.Write(8);
            // The pointer's value is 4 bytes, so it stays inline and adds nothing to the
            // out-of-line sum above.
            WriteIfd(w, ifd0.Concat(new[] { Tag(0x8769, 4, BitConverter.GetBytes(exifAt)) }).ToArray());
            WriteIfd(w, exif);
            // The two length bytes stay zero until the whole segment is built.
            byte[] app1 = new byte[] { 0xFF, 0xE1, 0, 0 }.Concat(Encoding.ASCII.GetBytes("Exif\0\0")).Concat(tiff.ToArray()).ToArray();
            // The big-endian segment length counts itself and all that follows, but not the FF E1
            // marker, hence the minus 2.
            app1[2] = (byte)((app1.Length - 2) >> 8); app1[3] = (byte)(app1.Length - 2);
            // The segment goes right after the two SOI bytes, ahead of everything the encoder
            // wrote.
            return jpeg.Take(2).Concat(app1).Concat(jpeg.Skip(2)).ToArray();
        }

        /// <summary>Writes an IFD at the writer's position, values over four bytes right after it.</summary>
        static void WriteIfd(BinaryWriter w, PropertyItem[] tags)
        {
            // Offsets are stream positions, and the stream starts at the TIFF header, so they are
            // TIFF offsets. Out-of-line data begins after the count, the entries and the 4-byte
            // link.
            int data = (int)w.BaseStream.Position + 2 + 12 * tags.Length + 4;
            w.Write((short)tags.Length);
            foreach (PropertyItem t in tags)
            {
                // The count is in units of the type: 8 bytes for type 5, 4 for type 4, one byte
                // otherwise. So "QV-1\0" has count 5 and the rational has count 1.
                w.Write((short)t.Id); w.Write(t.Type); w.Write(t.Len / (t.Type == 5 ? 8 : t.Type == 4 ? 4 : 1));
                // Values over four bytes get an offset and are written after the IFD in the same
                // order; shorter ones are padded to fill the 4-byte slot.
                if (t.Len > 4) { w.Write(data); data += t.Len; }
                else { w.Write(t.Value); w.Write(new byte[4 - t.Len]); }
            }
            // A zero next-IFD link ends the chain.
            w.Write(0);
            foreach (PropertyItem t in tags) if (t.Len > 4) w.Write(t.Value);
        }

        ListBox Files { get { return OptionsTests.Find<ListBox>(Viewer, "lstFiles"); } }

        /// <summary>Selects the file and returns the EXIF list's values by caption.</summary>
        System.Collections.Generic.Dictionary<string, string> Values(string file)
        {
            // Setting the selection is what makes the viewer load that file's picture and EXIF
            // list.
            Files.SelectedItem = file;
            // Rows are keyed by their first column's caption; a repeated caption would make
            // ToDictionary throw.
            return OptionsTests.Find<ListView>(Viewer, "lvExif").Items.Cast<ListViewItem>().ToDictionary(row => row.Text, row => row.SubItems[1].Text);
        }

        [Fact]
        public void ListsTheImagesAndShowsTheTaggedOnesExifValuesOnly()
        {
            Assert.Equal(new[] { "img0.jpg", "img1.jpg" }, Files.Items.Cast<string>().OrderBy(n => n));

            var tagged = Values("img0.jpg");
            Assert.NotNull(OptionsTests.Find<PictureBox>(Viewer, "picImage").Image);
            Assert.Equal("Quaveria", tagged["Camera make"]);
            Assert.Equal("QV-1", tagged["Camera model"]);
            Assert.Equal("1/250", tagged["Exposure time"]);
            // No ISO tag was written, so that row stays empty.
            Assert.Equal("", tagged["ISO"]);

            var untagged = Values("img1.jpg");
            Assert.NotNull(OptionsTests.Find<PictureBox>(Viewer, "picImage").Image);
            // img1.jpg has no EXIF at all, yet it still shows a picture, with every row empty.
            Assert.All(untagged.Values, value => Assert.Equal("", value));
        }

        [Fact]
        public void RenameMovesTheFileAndTheListFollowsButAnInvalidNameIsRefused()
        {
            Files.SelectedItem = "img1.jpg";
            string refusedError = null;
            bool keptAfterRefusal = false;
            // The viewer's Rename shows frmRename modally; a timer in its loop answers the dialog
            // through its accept path, first with an invalid name, then with a valid one.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                frmRename rename = Application.OpenForms.OfType<frmRename>().FirstOrDefault();
                if (rename == null) return;
                // Stopped as soon as the dialog is found, so no later tick answers it again.
                timer.Stop();
                // The finally closes the dialog whatever happens, so its modal loop ends and
                // PerformClick below returns.
                try
                {
                    TextBox text = OptionsTests.Find<TextBox>(rename, "txtFilename");
                    MethodInfo accept = typeof(frmRename).GetMethod("cmdAccept_Click", BindingFlags.NonPublic | BindingFlags.Instance);
                    text.Text = "bad:name";
                    accept.Invoke(rename, new object[] { null, EventArgs.Empty });
                    refusedError = ((ErrorProvider)typeof(frmRename).GetField("errProv", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(rename)).GetError(text);
                    // The refusal must leave the file in place and the dialog open for another
                    // try.
                    keptAfterRefusal = File.Exists(Path.Combine(Folder, "img1.jpg")) && rename.Visible;
                    // The spaces are expected to be trimmed and the .jpg extension kept, giving
                    // beach.jpg.
                    text.Text = " beach ";
                    accept.Invoke(rename, new object[] { null, EventArgs.Empty });
                }
                finally { rename.Close(); }
            };
            timer.Start();
            // PerformClick blocks inside the dialog's modal loop, where the timer's ticks run.
            OptionsTests.Find<Button>(Viewer, "cmdRename").PerformClick();
            timer.Dispose();

            Assert.False(string.IsNullOrEmpty(refusedError));
            Assert.True(keptAfterRefusal);
            Assert.False(File.Exists(Path.Combine(Folder, "img1.jpg")));
            Assert.True(File.Exists(Path.Combine(Folder, "beach.jpg")));
            // The list follows the rename and keeps the renamed entry selected.
            Assert.Equal(new[] { "beach.jpg", "img0.jpg" }, Files.Items.Cast<string>().OrderBy(n => n));
            Assert.Equal("beach.jpg", Files.SelectedItem);
        }
    }
}
