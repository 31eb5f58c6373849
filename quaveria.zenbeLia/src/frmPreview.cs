/*
 * Shows an image file in a fixed tool window sized to the picture, and deletes that file when the
 * window closes. The constructor opens a read stream, loads the image from it and keeps the stream
 * in a field. The Closed handler later closes that stream and removes the file, so the file is
 * treated as owned by this window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace quaveria.zenbeLia
{
	/// <summary>
	/// A simple image previewer.
	/// </summary>
	public class frmPreview : DoubleBufferForm
	{
		/// <summary>
		/// Stores the path to the image to be previewed
		/// </summary>
		private FileInfo _PreviewImage;
		#region objects
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Kept open for the form's lifetime because an Image created from a stream needs that
		/// stream to stay readable while the image is in use.
		/// </summary>
		private FileStream _ImageStream = null;
		#endregion

		/// <summary>
		/// Initializes a new instance of the frmPreview class.
		/// </summary>
		/// <param name="fi">The image to be previewed</param>
		public frmPreview(FileInfo fi)
		{
			InitializeComponent();
			this.Cursor = Cursors.WaitCursor;
			_PreviewImage = fi;
			try
			{
				this._ImageStream = new FileStream(this._PreviewImage.FullName, FileMode.Open, FileAccess.Read);
				Image image = Image.FromStream(this._ImageStream);
				this.BackgroundImage = image;
				// The client area takes the image's size, e.g. 640x480, in place of the 256x174
				// set by InitializeComponent.
				this.ClientSize = image.Size;
			}
			catch (Exception ex)
			{
				Functions.ErrorBox("Error loading preview image from disk", ex.Message);
				// Closed never comes for a window not yet shown, so its release runs here
				this.frmPreview_Closed(this, EventArgs.Empty);
				this.Close();
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Clean the resources allocated by this class
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
				if (this.BackgroundImage != null)
				{
					this.BackgroundImage.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
			{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(256, 174);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmPreview";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Preview Thumbnail";
			this.Closed += new System.EventHandler(this.frmPreview_Closed);
		}
		#endregion

		#region window events
		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void frmPreview_Closed(object sender, System.EventArgs e)
		{
			try
			{
				if (this._ImageStream != null) 
				{
					// The stream is closed first because the file cannot be deleted while this
					// stream still holds it open; any error from either step is ignored.
					this._ImageStream.Close();
				}
				File.Delete(this._PreviewImage.FullName);
			}
			catch
			{
			}
		}
		#endregion
	}
}
