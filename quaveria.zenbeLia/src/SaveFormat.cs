/*
 * Describes the output file format: a JPEG quality, the chosen image type, octree flags for GIF
 * and PNG, and a fill colour. The default is JPG at quality 75, with both octree flags on and a
 * black fill. Clone copies the values and clones the image type item, so the copy gets its own
 * item.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace quaveria.zenbeLia
{
	/// <summary>
	/// Settings for the output file format.
	/// </summary>
	[Serializable, DoNotObfuscate]
	public class SaveFormat : ICloneable
	{
		/// <summary>
		/// A byte allows values from 0 to 255, and neither the constructors nor the setter check
		/// the range.
		/// </summary>
		protected byte _JpegQuality;
		protected bool _UseOcttreeGif;
		protected bool _UseOcttreePng;
		protected ImageComboBox.ImageComboBoxItem _ImageType;
		protected Color _FillColour;

		public SaveFormat()
		{
			_JpegQuality = 75;
			_UseOcttreeGif = true;
			_UseOcttreePng = true;
			_FillColour = Color.Black;
			// ImageFormat.Jpeg.Guid is the GDI+ identifier for JPEG, and it is stored together
			// with the text "JPG".
			_ImageType = new ImageComboBox.ImageComboBoxItem("JPG", ImageFormat.Jpeg.Guid);
		}

		/// <summary>
		/// Takes every value as given, and Clone passes an item here that it has already cloned.
		/// </summary>
		public SaveFormat(byte JpegQuality, ImageComboBox.ImageComboBoxItem Item, bool UseOcttreeGif, bool UseOcttreePng, Color FillColour)
		{
			_JpegQuality = JpegQuality;
			_ImageType = Item;
			_UseOcttreeGif = UseOcttreeGif;
			_UseOcttreePng = UseOcttreePng;
			_FillColour = FillColour;
		}

		public byte JpegQuality
		{
			get { return _JpegQuality; }
			set { _JpegQuality = value; }
		}

		public ImageComboBox.ImageComboBoxItem FileType
		{
			get { return _ImageType; }
			set { _ImageType = value; }
		}
		
		public bool UseOcttreeGif
		{
			get { return _UseOcttreeGif; }
			set{ _UseOcttreeGif = value; }
		}

		public bool UseOcttreePng
		{
			get { return _UseOcttreePng; }
			set { _UseOcttreePng = value; }
		}

		public Color FillColour
		{
			get { return _FillColour; }
			set { _FillColour = value; }
		}
		
		/// <summary>
		/// Function for cloning an object
		/// </summary>
		public object Clone()
		{
			return new SaveFormat(_JpegQuality, (ImageComboBox.ImageComboBoxItem)_ImageType.Clone(), _UseOcttreeGif, _UseOcttreePng, _FillColour);
		}
		
	}
}
