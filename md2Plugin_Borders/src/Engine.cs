using System;
using System.Collections;
using md2Plugin_Interface;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace md2Plugin_Borders
{
    /// <summary>
    /// Post effect that draws the image inside a solid border over a blurred, offset shadow
    /// rectangle on a background colour.
    /// </summary>
    public class Engine : ITNPlugin
    {

        // Parameters used by plugin instance
        protected const string PLUGIN_VERSION = "1.0";
        protected const string PLUGIN_TYPE = "quaveria Thumbnailer Post Effect";
        protected const string PLUGIN_NAME = "Border Drawing Plugin";

        // Array of parameters
        protected System.Collections.ArrayList _Parameters = null;

        // This is a reference to configuration panel, so when user hit refresh we can send new parameters
        // to Configuration panel and render preview of images
        protected Config _Config = null;

        /// <summary>
        /// Parameters are kept as strings, and Config writes ints back. Every reader goes through
        /// ToString() and int.Parse, so both forms work. Order and count (15 entries) are fixed,
        /// and Render and Config index them directly.
        /// </summary>
        public Engine()
        {
            this._Parameters = new ArrayList();
            this._Parameters.Add("255"); //borderAlpha
            this._Parameters.Add("235"); //borderRed
            this._Parameters.Add("235"); //borderGreen
            this._Parameters.Add("235"); //borderBlue
            this._Parameters.Add("200"); //shadowAlpha
            this._Parameters.Add("0"); //shadowRed
            this._Parameters.Add("0"); //shadowGreen
            this._Parameters.Add("0"); //shadowBlue
            this._Parameters.Add("255"); //backAlpha
            this._Parameters.Add("255"); //backRed
            this._Parameters.Add("255"); //backGreen
            this._Parameters.Add("255"); //backBlue
            this._Parameters.Add("2"); //border thickness
            this._Parameters.Add("6"); //offset
            this._Parameters.Add("5"); //blur size
        }

        #region Implementation of ITNPlugin interface
        public System.Collections.ArrayList GetParameters()
        {
            return this._Parameters;
        }

        //This method is not used in plugin - Render throws exception if default values for _Parameters object are 
        //NOT correct order!
        public void SetParameters(System.Collections.ArrayList pars)
        {
            // Replaces the list wholesale. Render then needs at least 15 entries in the layout set
            // up by the constructor, or indexing and parsing throw.
            this._Parameters = pars;
        }

        public void SetParameter(object obj, int idx)
        {
            this._Parameters[idx] = obj;
        }


        //Configuration panel for the plugin
        public System.Windows.Forms.UserControl GetConfigControl()
        {
            // Only one panel is kept. The previous one is disposed so its bitmap and components
            // are released before a new one is bound to this engine.
            if (this._Config != null)
                this._Config.Dispose();
            this._Config = new Config(this);
            return this._Config;
        }


        //This method makes sure the plugin has the parameters currently set in the configuration panel. 
        public void UpdateParametersFromGUI()
        {
            // Does nothing until a panel has been created, so the stored parameters stay as they
            // are.
            if (this._Config != null)
                this._Config.UpdateParameters();
        }


        // Version, plugin Type and plugin name
        public string[] GetVersion()
        {
            string[] ret = new string[3];
            ret[0] = PLUGIN_VERSION;
            ret[1] = PLUGIN_TYPE;
            ret[2] = PLUGIN_NAME;
            return ret;
        }


        // Main method, that renders image with border and drop shadow effect
        public System.Drawing.Bitmap Render(System.Drawing.Bitmap source, PluginArgs pargs)
        {
            BmParams bmp;
            // Index 12 is the border size, the margin around the image; index 14 the blur, the
            // factor the shadow is shrunk by.
            bmp.borderSize = int.Parse(this._Parameters[12].ToString());
            bmp.offset = int.Parse(this._Parameters[13].ToString());
            bmp.blurFactor = int.Parse(this._Parameters[14].ToString());
            bmp.borderColor = Color.FromArgb(int.Parse(this._Parameters[0].ToString()),
                int.Parse(this._Parameters[1].ToString()),
                int.Parse(this._Parameters[2].ToString()),
                int.Parse(this._Parameters[3].ToString()));
            bmp.shadowColor = Color.FromArgb(int.Parse(this._Parameters[4].ToString()),
                int.Parse(this._Parameters[5].ToString()),
                int.Parse(this._Parameters[6].ToString()),
                int.Parse(this._Parameters[7].ToString()));
            bmp.backColor = Color.FromArgb(int.Parse(this._Parameters[8].ToString()),
                int.Parse(this._Parameters[9].ToString()),
                int.Parse(this._Parameters[10].ToString()),
                int.Parse(this._Parameters[11].ToString()));

            return generateDropShadow(source, bmp);
        }

        #endregion Implementation of ITNPlugin interface

        // This method does all the work: draws the blurred shadow, the border and the image on a new bitmap
        private Bitmap generateDropShadow(Bitmap image, BmParams set)
        {
            // The canvas grows by the margin on each side plus the offset once. Example: a 100x80
            // image with margin 2 and offset 6 gives 110x90.
            Bitmap canvas = new Bitmap(image.Width + set.borderSize * 2 + set.offset, image.Height + set.borderSize * 2 + set.offset);
            canvas.SetResolution(image.HorizontalResolution, image.VerticalResolution);
            Graphics g = Graphics.FromImage(canvas);
            g.Clear(set.backColor);
            g.InterpolationMode = InterpolationMode.HighQualityBilinear;

            int shrinkX, shrinkY;
            // blurFactor is the shrink factor for the blur. Example: 110/5 = 22 and 90/5 = 18 give
            // a 22x18 bitmap, and scaling it back up with bilinear interpolation softens the
            // edges. Zero or less means no shrinking.
            if (set.blurFactor > 0)
            {
                shrinkX = canvas.Width / set.blurFactor;
                shrinkY = canvas.Height / set.blurFactor;
            }
            else
            {
                shrinkX = canvas.Width;
                shrinkY = canvas.Height;
            }

            // Keeps the bitmap at least 1x1 when the factor exceeds the canvas size, since Bitmap
            // rejects a zero dimension.
            if (shrinkX == 0) shrinkX = 1;
            if (shrinkY == 0) shrinkY = 1;

            Bitmap shadow = new Bitmap(shrinkX, shrinkY);
            shadow.SetResolution(image.HorizontalResolution, image.VerticalResolution);
            Graphics shadowGraphics = Graphics.FromImage(shadow);
            shadowGraphics.Clear(set.backColor);
            shadowGraphics.SmoothingMode = SmoothingMode.AntiAlias;
            shadowGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

            // A zero blurFactor is never passed here from the panel, whose blur minimum is 1. With
            // zero, 1f/0 would give infinity in the translation.
            Matrix matrix = new Matrix(set.blurFactor, 0f, 0f, set.blurFactor, set.offset * (1f / set.blurFactor), set.offset * (1f / set.blurFactor));
            shadowGraphics.Transform = matrix;
            matrix.Dispose();

            SolidBrush shadowBrush = new SolidBrush(set.shadowColor);
            shadowGraphics.FillRectangle(shadowBrush, 0, 0, shadow.Width, shadow.Height);
            shadowBrush.Dispose();
            shadowGraphics.Dispose();

            // now scale appropriately and draw with blurring using dynamically generated rectangles
            // this places the blurred image above the background but below the actual image
            g.DrawImage(shadow, new Rectangle(0, 0, canvas.Width, canvas.Height), 0, 0, shadow.Width, shadow.Height, GraphicsUnit.Pixel);

            SolidBrush borderBrush = new SolidBrush(set.borderColor);
            // The border covers only image plus margin (104x84 in the example). This leaves an
            // offset-wide strip on the right and bottom where the scaled-up shadow shows through.
            g.FillRectangle(borderBrush, 0, 0, image.Width + set.borderSize * 2, image.Height + set.borderSize * 2);
            borderBrush.Dispose();

            // draw image at its original size inside the border
            g.DrawImage(image, new Rectangle(new Point(set.borderSize, set.borderSize), image.Size), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
            shadow.Dispose();
            g.Dispose();
            // The source bitmap is disposed here, so callers must pass a bitmap they no longer
            // need. Config passes a clone for this reason.
            image.Dispose();
            return canvas;
        }

        //This is a private structure that holds the configuration parameters for Drop Shadow Effect
        private struct BmParams
        {
            public Color borderColor;
            public Color shadowColor;
            public Color backColor;
            public int borderSize;
            public int offset;
            public int blurFactor;
        }
    }
}
