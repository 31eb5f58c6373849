/*
 * Browses the images of a folder (Globals.ImgWildcards). The selected image is shown with the EXIF
 * values read from its property items, rationals decoded by EXIF.EXIFRational (an exposure time shown
 * as its fraction); an image without them shows none. Rename opens frmRename on the selected file
 * and the list follows the new name.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using quaveria.zenbeLia.EXIF;

namespace quaveria.zenbeLia
{
	/// <summary>
	/// A simple EXIF viewer.
	/// </summary>
	public class frmEXIFViewer : DoubleBufferForm
	{
		/// <summary>
		/// EXIF tags shown, with their captions, in display order
		/// </summary>
		private static readonly int[] EXIF_TAGS = new int[] {0x010F, 0x0110, 0x9003, 0x829A, 0x829D, 0x920A, 0x8827, 0x0112};
		private static readonly string[] EXIF_CAPTIONS = new string[] {"Camera make", "Camera model", "Date taken", "Exposure time", "F-number", "Focal length", "ISO", "Orientation"};

		private System.Windows.Forms.ListBox lstFiles;
		private System.Windows.Forms.PictureBox picImage;
		private System.Windows.Forms.ListView lvExif;
		private System.Windows.Forms.ColumnHeader colTag;
		private System.Windows.Forms.ColumnHeader colValue;
		private System.Windows.Forms.Button cmdRename;
		private System.Windows.Forms.Button cmdClose;
		private DirectoryInfo _Folder;

		/// <summary>
		/// Initializes a new instance of the frmEXIFViewer class.
		/// </summary>
		/// <param name="folder">The folder to browse</param>
		public frmEXIFViewer(string folder)
		{
			InitializeComponent();
			this._Folder = new DirectoryInfo(folder);
			this.Text = "EXIF Viewer - " + this._Folder.FullName;
			try
			{
				foreach (string wildcard in Globals.ImgWildcards)
				{
					foreach (FileInfo fi in this._Folder.GetFiles(wildcard))
					{
						this.lstFiles.Items.Add(fi.Name);
					}
				}
			}
			catch (Exception ex)
			{
				Functions.ErrorBox("I couldn't read the images of the folder", ex.Message);
			}
			if (this.lstFiles.Items.Count > 0) this.lstFiles.SelectedIndex = 0;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lstFiles = new System.Windows.Forms.ListBox();
			this.picImage = new System.Windows.Forms.PictureBox();
			this.lvExif = new System.Windows.Forms.ListView();
			this.colTag = new System.Windows.Forms.ColumnHeader();
			this.colValue = new System.Windows.Forms.ColumnHeader();
			this.cmdRename = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstFiles
			// 
			this.lstFiles.Location = new System.Drawing.Point(8, 8);
			this.lstFiles.Name = "lstFiles";
			this.lstFiles.Size = new System.Drawing.Size(176, 342);
			this.lstFiles.TabIndex = 0;
			this.lstFiles.SelectedIndexChanged += new System.EventHandler(this.lstFiles_SelectedIndexChanged);
			// 
			// picImage
			// 
			this.picImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picImage.Location = new System.Drawing.Point(192, 8);
			this.picImage.Name = "picImage";
			this.picImage.Size = new System.Drawing.Size(280, 176);
			this.picImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picImage.TabIndex = 1;
			this.picImage.TabStop = false;
			// 
			// lvExif
			// 
			this.lvExif.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.colTag, this.colValue});
			this.lvExif.FullRowSelect = true;
			this.lvExif.Location = new System.Drawing.Point(192, 192);
			this.lvExif.Name = "lvExif";
			this.lvExif.Size = new System.Drawing.Size(280, 158);
			this.lvExif.TabIndex = 2;
			this.lvExif.View = System.Windows.Forms.View.Details;
			// 
			// colTag
			// 
			this.colTag.Text = "Property";
			this.colTag.Width = 100;
			// 
			// colValue
			// 
			this.colValue.Text = "Value";
			this.colValue.Width = 170;
			// 
			// cmdRename
			// 
			this.cmdRename.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdRename.Location = new System.Drawing.Point(304, 360);
			this.cmdRename.Name = "cmdRename";
			this.cmdRename.Size = new System.Drawing.Size(80, 23);
			this.cmdRename.TabIndex = 3;
			this.cmdRename.Text = "&Rename";
			this.cmdRename.Click += new System.EventHandler(this.cmdRename_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdClose.Location = new System.Drawing.Point(392, 360);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(80, 23);
			this.cmdClose.TabIndex = 4;
			this.cmdClose.Text = "&Close";
			// 
			// frmEXIFViewer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(480, 392);
			this.Controls.Add(this.lstFiles);
			this.Controls.Add(this.picImage);
			this.Controls.Add(this.lvExif);
			this.Controls.Add(this.cmdRename);
			this.Controls.Add(this.cmdClose);
			this.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "frmEXIFViewer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
		#endregion

		private string SelectedPath
		{
			get { return Path.Combine(this._Folder.FullName, (string)this.lstFiles.SelectedItem); }
		}

		private void lstFiles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.picImage.Image != null) this.picImage.Image.Dispose();
			this.picImage.Image = null;
			this.lvExif.Items.Clear();
			if (this.lstFiles.SelectedItem == null) return;

			try
			{
				// Read from the file (libgdiplus gives no EXIF for an image read from a stream), shown
				// as a copy and disposed, so the file stays free to be renamed.
				using (Image img = Image.FromFile(this.SelectedPath))
				{
					this.picImage.Image = new Bitmap(img);
					for (int i = 0; i < EXIF_TAGS.Length; i++)
					{
						string value = string.Empty;
						if (Array.IndexOf(img.PropertyIdList, EXIF_TAGS[i]) > -1)
						{
							value = PropertyToString(img.GetPropertyItem(EXIF_TAGS[i]));
						}
						this.lvExif.Items.Add(new ListViewItem(new string[] {EXIF_CAPTIONS[i], value}));
					}
				}
			}
			catch (Exception ex)
			{
				Functions.ErrorBox("I couldn't read the image", ex.Message);
			}
		}

		/// <summary>
		/// Decodes an EXIF property by its type: 2 ASCII, 3 short, 4 long, 5 and 10 rational
		/// </summary>
		private static string PropertyToString(PropertyItem item)
		{
			switch (item.Type)
			{
				case 2:
					return Encoding.ASCII.GetString(item.Value).TrimEnd('\0');
				case 3:
					return BitConverter.ToUInt16(item.Value, 0).ToString();
				case 4:
					return BitConverter.ToUInt32(item.Value, 0).ToString();
				case 5:
				case 10:
					// An exposure time is shown as its fraction: 1/250 s would be 0.00 with two decimals.
					EXIFRational rational = new EXIFRational(item.Value);
					if (item.Id == 0x829A && rational.Denominator != 0) return rational.Numerator + "/" + rational.Denominator;
					return rational.ToString();
				default:
					return string.Empty;
			}
		}

		private void cmdRename_Click(object sender, System.EventArgs e)
		{
			if (this.lstFiles.SelectedItem == null) return;

			frmRename rename = new frmRename(new FileInfo(this.SelectedPath));
			rename.Icon = this.Icon;
			if (rename.ShowDialog(this) == DialogResult.OK)
			{
				this.lstFiles.Items[this.lstFiles.SelectedIndex] = rename.SelectedFile.Name;
			}
			rename.Dispose();
		}
	}
}
