/*
 * A small FTP client carried by System.Net.FtpWebRequest. Every step is its own passive-mode request
 * in a connection group of this client, so .NET can keep the login open between steps (Mono logs in
 * again for each one). Every failure is rethrown as an Exception whose message names the step, with
 * the original error as InnerException.
 */
using System;
using System.IO;
using System.Net;

namespace quaveria.md2Utility
{
	/// <summary>
	/// Logs in to an FTP server, selects a remote folder and uploads or deletes files in it.
	/// </summary>
	internal class FtpClient
	{
		/// <summary>
		/// Constructor. Nothing is sent to the server until Login.
		/// </summary>
		/// <param name="server">Host name or address of the server</param>
		/// <param name="username">User name</param>
		/// <param name="password">Password</param>
		/// <param name="timeoutSeconds">Time allowed for each step, in seconds</param>
		/// <param name="port">Port the server listens on</param>
		public FtpClient(string server, string username, string password, int timeoutSeconds, int port)
		{
			this._Server = server;
			this._Port = port;
			this._Credentials = new NetworkCredential(username, password);
			this._Timeout = timeoutSeconds * 1000;
			this._Group = Guid.NewGuid().ToString("N");
		}// constructor FtpClient(server, username, password, timeoutSeconds, port)

		#region Property
		/// <summary>
		/// True sends the next uploads as binary (TYPE I), false as text (TYPE A)
		/// </summary>
		public bool BinaryMode
		{
			get
			{
				return this._BinaryMode;
			}
			set
			{
				this._BinaryMode = value;
			}
		}
		#endregion

		#region Login()
		/// <summary>
		/// Checks the server and credentials by asking for the working folder, and makes the
		/// login folder the current remote folder.
		/// </summary>
		public void Login()
		{
			try
			{
				this._Root = new UriBuilder(Uri.UriSchemeFtp, this._Server.Trim(), this._Port).Uri;
				this.Send(this._Root, WebRequestMethods.Ftp.PrintWorkingDirectory, null);
				this._Directory = this._Root;
			}
			catch(Exception ex)
			{
				throw new Exception("FTP login failed", ex);
			}
		}// Login()
		#endregion

		#region ChangeDir(remotePath)
		/// <summary>
		/// Makes remotePath the current remote folder after checking that it can be listed.
		/// </summary>
		/// <param name="remotePath">Folder below the login folder, with or without a leading "/";
		/// "" or "/" is the login folder itself</param>
		public void ChangeDir(string remotePath)
		{
			try
			{
				// Each part is escaped on its own so names with spaces or '#' stay literal.
				string path = "/";
				foreach (string part in remotePath.Split(new char[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
				{
					path += Uri.EscapeDataString(part) + "/";
				}
				Uri directory = new Uri(this._Root, path);
				this.Send(directory, WebRequestMethods.Ftp.ListDirectory, null);
				this._Directory = directory;
			}
			catch(Exception ex)
			{
				throw new Exception("Could not change to the remote folder " + remotePath, ex);
			}
		}// ChangeDir(remotePath)
		#endregion

		#region Upload(localPath)
		/// <summary>
		/// Uploads a local file into the current remote folder under its own name.
		/// </summary>
		/// <param name="localPath">Path of the local file</param>
		public void Upload(string localPath)
		{
			string fileName = Path.GetFileName(localPath);
			try
			{
				this.Send(this.FileUri(fileName), WebRequestMethods.Ftp.UploadFile, localPath);
			}
			catch(Exception ex)
			{
				throw new Exception("Upload of " + fileName + " failed", ex);
			}
		}// Upload(localPath)
		#endregion

		#region DeleteFile(fileName)
		/// <summary>
		/// Deletes a file from the current remote folder.
		/// </summary>
		/// <param name="fileName">Name of the remote file</param>
		public void DeleteFile(string fileName)
		{
			try
			{
				this.Send(this.FileUri(fileName), WebRequestMethods.Ftp.DeleteFile, null);
			}
			catch(Exception ex)
			{
				throw new Exception("Delete of " + fileName + " failed", ex);
			}
		}// DeleteFile(fileName)
		#endregion

		#region Close()
		/// <summary>
		/// Closes the connections kept open for this client. It never throws.
		/// </summary>
		public void Close()
		{
			try
			{
				if(this._Root != null)
				{
					ServicePointManager.FindServicePoint(this._Root).CloseConnectionGroup(this._Group);
				}
			}
			catch(Exception)
			{
			}
			this._Directory = null;
		}// Close()
		#endregion

		#region Private helpers
		/// <summary>
		/// Builds the address of a file in the current remote folder.
		/// </summary>
		private Uri FileUri(string fileName)
		{
			if(this._Directory == null)
			{
				throw new InvalidOperationException("Not logged in to the FTP server.");
			}
			return new Uri(this._Directory, Uri.EscapeDataString(fileName));
		}

		/// <summary>
		/// Sends one request and waits for its response; localPath, when given, is uploaded.
		/// </summary>
		private void Send(Uri uri, string method, string localPath)
		{
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);
			request.Method = method;
			request.Credentials = this._Credentials;
			request.Timeout = this._Timeout;
			request.ReadWriteTimeout = this._Timeout;
			request.UsePassive = true;
			request.UseBinary = this._BinaryMode;
			request.KeepAlive = true;
			request.ConnectionGroupName = this._Group;
			request.Proxy = null;
			if(localPath != null)
			{
				using (FileStream source = File.OpenRead(localPath))
				using (Stream target = request.GetRequestStream())
				{
					source.CopyTo(target);
				}
			}
			using (WebResponse response = request.GetResponse())
			using (Stream stream = response.GetResponseStream())
			{
				// A listing is read to the end so the data connection completes.
				stream.CopyTo(Stream.Null);
			}
		}
		#endregion

		#region Filed
		private readonly string _Server;
		private readonly int _Port;
		private readonly NetworkCredential _Credentials;
		private readonly int _Timeout;
		private readonly string _Group;
		private bool _BinaryMode = true;
		private Uri _Root = null;
		private Uri _Directory = null;
		#endregion
	}// class FtpClient
}// namespace quaveria.md2Utility
