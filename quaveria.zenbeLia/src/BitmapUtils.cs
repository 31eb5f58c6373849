/*
 * Writes a bitmap to a stream in a chosen format: JPEG through the system JPEG encoder with an
 * explicit quality parameter, GIF and PNG either directly or after a colour-reduced copy from
 * OctreeQuantizer, and any other format directly. Every save runs under one static lock, so calls
 * from several threads run one at a time.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ImageProcessor.Imaging.Quantizers;

namespace quaveria.zenbeLia
{
    /// <summary>
    /// Provides static methods to perform advanced functions with an image
    /// </summary>
    internal class BitmapUtils
    {
        /// <summary>
        /// Shared by every call to Save, so encoding is serialised across the whole process.
        /// </summary>
        private static object _LockHandle = new object();
        /// <summary>
        /// <para>Saves the specified <see cref="Bitmap"/> to the specified <see cref="Stream"/> using the
        /// specified <see cref="ImageFormat"/> and required <see cref="int">Quality</see>.</para>
        /// <para>OctreeGif quantising produces better results than the built-in GIF saving and will also produce white-free GIF's</para>
        /// </summary>
        /// <param name="bm">Input <see cref="Bitmap"/></param>
        /// <param name="s">A <see cref="Stream"/> to store the image into</param>
        /// <param name="Format"><see cref="ImageFormat"/> for the image to be stored in</param>
        /// <param name="Quality">Supply an <see cref="ImageFormat.Jpeg"/> quality between 0-100</param>
        /// <param name="UseOcttreeGif">Boolean. Uses Octtree qquantising to create better colour fidelity in GIF images</param>
        /// <param name="UseOcttreePng">Boolean. Uses Octtree qquantising to create much smaller PNG images</param>
        public static void Save(Bitmap bm, Stream s, ImageFormat Format, int Quality, bool UseOcttreeGif, bool UseOcttreePng)
        {
            lock (_LockHandle)
            {
                if (Format.Equals(ImageFormat.Jpeg))
                {
                    EncoderParameters ep = new EncoderParameters(1);
                    // Quality goes through unchanged, as a long because the encoder quality
                    // parameter holds one; no clamping to 0–100 happens here.
                    ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)Quality);
                    bm.Save(s, GetEncoderInfo("image/jpeg"), ep);
                }
                else if (Format.Equals(ImageFormat.Gif))
                {
                    if (UseOcttreeGif)
                    {
                        OctreeQuantizer reducer = new OctreeQuantizer(255, 8);
                        // The reduced copy is a new bitmap, disposed once written; the input
                        // bitmap is left as it was.
                        using (Bitmap quantized = reducer.Quantize(bm))
                        {
                            // Copies the source DPI so the saved file keeps the original
                            // resolution instead of the new bitmap's default.
                            quantized.SetResolution(bm.HorizontalResolution, bm.VerticalResolution);
                            quantized.Save(s, Format);
                            return;
                        }
                    }
                    bm.Save(s, Format);
                    return;
                }
                else if (Format.Equals(ImageFormat.Png))
                {
                    if (UseOcttreePng)
                    {
                        OctreeQuantizer reducer = new OctreeQuantizer(255, 8);
                        using (Bitmap quantized = reducer.Quantize(bm))
                        {
                            quantized.SetResolution(bm.HorizontalResolution, bm.VerticalResolution);
                            quantized.Save(s, Format);
                            return;
                        }
                    }
                    bm.Save(s, Format);
                    return;
                }
                else
                    bm.Save(s, Format);
            }
        }

        /// <summary>
        /// Linear search that stops at the first encoder whose MIME type matches exactly and
        /// case-sensitively; returns null when none does.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(String MimeType)
        {
            ImageCodecInfo Encoder = null;
            ImageCodecInfo[] Encoders = ImageCodecInfo.GetImageEncoders();
            for (int j = 0; (Encoder == null) && (j < Encoders.Length); ++j)
            {
                if (Encoders[j].MimeType == MimeType)
                    Encoder = Encoders[j];
            }
            return Encoder;
        }
    }
}
