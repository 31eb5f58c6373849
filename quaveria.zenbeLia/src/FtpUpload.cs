using System;
using System.IO;
using quaveria.md2Utility;

namespace quaveria.zenbeLia
{
	/// <summary>
	/// This is a class that embodies the complete FTP function
	/// </summary>
	internal class FtpUpload
	{
		private readonly FtpInfo _FtpInfo = null;

		/// <summary>
		/// Gets the local path
		/// </summary>
		private readonly DirectoryInfo _LocalDirectory = null;

		/// <summary>
		/// Instantiation FtpClient
		/// </summary>
		private FtpClient _FtpClient = null;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="info">FTP information objects</param>
		public FtpUpload(FtpInfo info)
		{
			this._FtpInfo = info;
			this._LocalDirectory = Globals.Renderer.DestinationDirectory;
			// The connection is set up here but not opened until an upload starts.
			this._FtpClient = new FtpClient(this._FtpInfo.Server, this._FtpInfo.Username,
				this._FtpInfo.Password, Globals.FTP_TIMEOUT_SECONDS, this._FtpInfo.Port);
		}// constructor FtpUpload(info)

		#region Uploaded event
		/// <summary>
		/// Represents the method that will handle a FTP complete and failture event.
		/// </summary>
		internal delegate void FtpCompletedHandler(UploadResult result, int number);

		internal event FtpUpload.FtpCompletedHandler UploadComplete;
		#endregion

		#region The event to be transmitted
		/// <summary>
		/// Represents the method that will handle a FTP progress event.
		/// </summary>
		internal delegate void FtpProgressHandler(int progress, int total);

		internal event FtpUpload.FtpProgressHandler ProgressChanged;
		#endregion

		#region UploadOutputDirectory()
		/// <summary>
		/// Upload output directory
		/// </summary>
		public void UploadOutputDirectory()
		{
			// Counts files uploaded so far and is reported with every outcome.
			int i = 0;
			try
			{
				// read file list
				FileInfo[] thumbfileList = this._LocalDirectory.GetFiles();
				// An empty folder reports full progress and success with zero files without ever
				// logging in to the server.
				if(thumbfileList.Length == 0)
				{
					this.ProgressChanged(1, 1);

					this.UploadComplete(new UploadResult(UploadResultCode.Success), 0);

					return;
				}
				// Upload file stream
				this._FtpClient.Login();
				this._FtpClient.ChangeDir(_FtpInfo.RemotePath);
				foreach (FileInfo info in thumbfileList)
				{
					// Cancellation is checked only between files, so a file already being sent
					// finishes first; the count passed is the number of files fully uploaded.
					if(Globals.Renderer.IsCancelled)
					{
						this._FtpClient.Close();
						this.UploadComplete(new UploadResult(UploadResultCode.Cancel), i);
						return;
					}

					// Progress is raised before each upload, so it runs from 0 to total minus one
					// here and reaches total only after the loop.
					this.ProgressChanged(i, thumbfileList.Length);

					// Any extension containing "htm" (.htm, .html, .shtml) goes in text mode;
					// everything else, images included, goes in binary so bytes are not altered.
					this._FtpClient.BinaryMode = info.Extension.ToLower().IndexOf("htm") < 0;
					this._FtpClient.Upload(info.FullName);

					++i;
				}
				this._FtpClient.Close();

				this.ProgressChanged(thumbfileList.Length, thumbfileList.Length);

				this.UploadComplete(new UploadResult(UploadResultCode.Success), i);

				return;
			}
			catch(Exception ex)
			{
				// Any failure, including login or directory change, ends here with the count of
				// files sent before it; the client is closed first.
				this._FtpClient.Close();
				this.UploadComplete(new UploadResult(UploadResultCode.Exception, ex), i);

				return;
			}
		}// UploadOutputDirectory()
		#endregion
	}// class FtpUpload
}// namespace quaveria.zenbeLia
