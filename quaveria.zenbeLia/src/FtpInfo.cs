/*
 * Holds the FTP upload details as public fields, all filled by the single constructor. Every field
 * is a string or a value type, so the new instance that Clone builds shares nothing changeable
 * with this one.
 */
using System;

namespace quaveria.zenbeLia
{
	/// <summary>
	/// Contains information about the FTP upload process.
	/// </summary>
	[Serializable, DoNotObfuscate]
	class FtpInfo : ICloneable
	{
		public string Server;
		public int Port;
		public string Username;
		public string Password;
		public string RemotePath;
		public bool Enabled;

		public FtpInfo(string server, int port, string username, 
			string password, string remotePath, bool enabled)
		{
			Server = server;
			Port = port;
			Username = username;
			Password = password;
			RemotePath = remotePath;
			Enabled = enabled;
		}

		public object Clone()
		{
			return new FtpInfo(Server, Port, Username, Password, RemotePath, Enabled);
		}
	}
}
