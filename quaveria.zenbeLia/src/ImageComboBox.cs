/*
 * A combo box preloaded with four output formats, JPG, PNG, GIF and BMP, with the first one
 * selected. Each item pairs a display title with the System.Drawing image format Guid.
 */
using System;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;

namespace quaveria.zenbeLia
{
	/// <summary>
	/// Combo box listing the output image formats.
	/// </summary>
	public class ImageComboBox : ComboBox
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container  components = null;

		public ImageComboBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Order matters: item 0 becomes the default selection set below.
			Items.Add(new ImageComboBoxItem("JPG", System.Drawing.Imaging.ImageFormat.Jpeg.Guid));
			Items.Add(new ImageComboBoxItem("PNG", System.Drawing.Imaging.ImageFormat.Png.Guid));
			Items.Add(new ImageComboBoxItem("GIF", System.Drawing.Imaging.ImageFormat.Gif.Guid));
			Items.Add(new ImageComboBoxItem("BMP", System.Drawing.Imaging.ImageFormat.Bmp.Guid));
			SelectedIndex = 0;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion

		[Serializable]
		[DoNotObfuscateAttribute]
		public class ImageComboBoxItem : ICloneable
		{



			private string _Title;
			private Guid _ImageFormatGuid;

			/// <summary>
			/// The combo box displays this title.
			/// </summary>
			public override string ToString()
			{
				return _Title;
			}

			/// <summary>
			/// Two items are equal when both the extension and the format Guid match.
			/// </summary>
			public override bool Equals(object obj)
			{
				ImageComboBoxItem item = obj as ImageComboBoxItem;
				return (item != null && item.FileExtention == this.FileExtention && item.Format == this.Format);
			}



			public override int GetHashCode()
			{
				return this.FileExtention.GetHashCode() ^ this.Format.GetHashCode(); 
			}
			public string FileExtention
			{
				// Derived from the title, so JPG gives .jpg; the display title doubles as the file
				// extension.
				get	{return "." + _Title.ToLower();}
			}
			public Guid Format
			{
				get	{return _ImageFormatGuid;}
			}
			public  ImageComboBoxItem(string Title, Guid Format)
			{
				_Title = Title;
				_ImageFormatGuid  = Format;
			}

			#region ICloneable Members

			/// <summary>
			/// Returns a new item with the same title and format Guid.
			/// </summary>
			public object Clone()
			{
				return new ImageComboBoxItem(_Title, _ImageFormatGuid);
			}

			#endregion
		}


	}
}
