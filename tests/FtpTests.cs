/*
 * Runs the application's FTP upload against a real pyftpdlib server that FtpServer starts once per
 * test class through xUnit's class fixture. Each test gets its own remote folder under the
 * server's root, with spaces in its name, and fresh global profile settings. Upload fills a local
 * folder with two images and an index page and sends it as the main window does after rendering.
 * The tests then compare what reached the server's disk with what was sent, and check the progress
 * and completion events. They also check that the settings test and a failed login leave nothing
 * behind.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using quaveria.md2Utility;
using quaveria.zenbeLia;
using Xunit;

namespace quaveria.Tests
{
    /// <summary>Debian's pyftpdlib on 127.0.0.1 and a free port, with a temporary root, for one test class.</summary>
    public sealed class FtpServer : IDisposable
    {
        internal const string User = "quaveria", Password = "secret";
        internal readonly string Root = ThumbnailTests.TempFolder();
        internal readonly int Port;
        private readonly Process _Process;

        public FtpServer()
        {
            // Port 0 lets the system pick a free port, which is read and then released for the
            // server to take.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // -w gives the login write permission, which uploads and deletes need.
            _Process = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m pyftpdlib -i 127.0.0.1 -p " + Port + " -u " + User + " -P " + Password + " -d \"" + Root + "\" -w")
                { UseShellExecute = false, RedirectStandardError = true });
            // An empty handler plus BeginErrorReadLine keeps draining the server's stderr, so a
            // full pipe never stalls it.
            _Process.ErrorDataReceived += delegate { };
            _Process.BeginErrorReadLine();
            // Tries to connect every 100 ms for up to 15 seconds. The socket error is rethrown
            // once time is up or the server process has exited.
            for (DateTime end = DateTime.Now.AddSeconds(15); ; Thread.Sleep(100))
                try { using (new TcpClient("127.0.0.1", Port)) break; }
                catch (SocketException) { if (DateTime.Now > end || _Process.HasExited) throw; }
        }

        public void Dispose()
        {
            // Killed, then waited on, so its root folder is no longer in use when it is deleted.
            _Process.Kill();
            _Process.WaitForExit();
            Directory.Delete(Root, true);
        }
    }

    /// <summary>The gallery upload as frmMain starts it after the HTML, and the Options form's FTP settings test.</summary>
    public class FtpTests : IClassFixture<FtpServer>, IDisposable
    {
        private readonly FtpServer _Server;
        /// <summary>
        /// Random per instance, so tests sharing one server never see each other's files.
        /// </summary>
        private readonly string _Remote = "web site " + Guid.NewGuid().ToString("N").Substring(0, 6);
        private readonly string _Destination = ThumbnailTests.TempFolder();

        public FtpTests(FtpServer server)
        {
            _Server = server;
            // Made directly on the server's disk, so the upload only has to change into it.
            Directory.CreateDirectory(Path.Combine(server.Root, _Remote));
            Globals.CurrentProfile = new Profile();
            Globals.CurrentProcessType = Globals.ProcessType.WebGallery;
            Globals.Licenced = false;
        }

        public void Dispose()
        {
            Directory.Delete(_Destination, true);
        }

        /// <summary>Uploads the destination folder as htmlRenderer_OnRenderComplete does, with the given password.</summary>
        private UploadResult Upload(string password, List<string> progress, out int number)
        {
            ThumbnailTests.MakeImages(_Destination, 2, 64, 48);
            File.WriteAllText(Path.Combine(_Destination, "index.html"), "<html>\r\n<body><img src=\"img0.jpg\"></body>\r\n</html>\r\n");
            // Asserted so that a failed renderer set-up shows here rather than as an upload fault.
            Assert.True(Functions.InitialiseRenderer(_Destination, _Destination, PluginTests.Picture(40, 32, Color.Red)));
            // The remote path starts at the FTP root.
            Globals.CurrentProfile.FtpInfo = new FtpInfo("127.0.0.1", _Server.Port, FtpServer.User, password, "/" + _Remote, true);
            FtpUpload upload = new FtpUpload(Globals.CurrentProfile.FtpInfo);
            UploadResult result = null;
            // Stays -1 if UploadComplete never fires.
            int n = -1;
            upload.ProgressChanged += delegate (int p, int total) { progress.Add(p + "/" + total); };
            upload.UploadComplete += delegate (UploadResult r, int count) { result = r; n = count; };
            // Both events must have fired before this returns, because the results are read
            // straight after.
            upload.UploadOutputDirectory();
            number = n;
            return result;
        }

        [Fact]
        public void GalleryUploadSendsImagesByteForByteAndHtmlAsText()
        {
            List<string> progress = new List<string>();
            int number;
            UploadResult result = Upload(FtpServer.Password, progress, out number);

            Assert.Equal(UploadResultCode.Success, result.ResultCode);
            Assert.Equal(3, number);
            // One report before the first file and one after each of the three files.
            Assert.Equal(new[] { "0/3", "1/3", "2/3", "3/3" }, progress);
            Assert.Equal(3, Directory.GetFiles(Path.Combine(_Server.Root, _Remote)).Length);
            foreach (string file in Directory.GetFiles(_Destination))
            {
                byte[] arrived = File.ReadAllBytes(Path.Combine(_Server.Root, _Remote, Path.GetFileName(file)));
                if (file.EndsWith(".html")) // sent as text (TYPE A): the Unix server stores CRLF as LF
                    Assert.Equal(File.ReadAllText(file).Replace("\r\n", "\n"), System.Text.Encoding.UTF8.GetString(arrived));
                else
                    Assert.Equal(File.ReadAllBytes(file), arrived);
            }
        }

        [Fact]
        public void SettingsTestLeavesNoFileOnTheServer()
        {
            // The 10 comes before the port; its meaning is FtpClient's.
            FtpClient client = new FtpClient("127.0.0.1", FtpServer.User, FtpServer.Password, 10, _Server.Port);
            client.Login();
            client.ChangeDir(_Remote);
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "quaveria Thumbnailer Test File\r\n");
            client.Upload(path);
            Assert.True(File.Exists(Path.Combine(_Server.Root, _Remote, Path.GetFileName(path))));
            // Deleting by bare file name works because the client is still in the remote folder.
            client.DeleteFile(Path.GetFileName(path));
            client.Close();
            File.Delete(path);

            Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(_Server.Root, _Remote)));
        }

        [Fact]
        public void WrongPasswordEndsInTheExceptionResult()
        {
            int number;
            UploadResult result = Upload("wrong", new List<string>(), out number);

            Assert.Equal(UploadResultCode.Exception, result.ResultCode);
            // A failed login ends the upload with the exception result, a count of 0 and no file
            // written.
            Assert.Equal("FTP login failed", result.UploadException.Message);
            Assert.Equal(0, number);
            Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(_Server.Root, _Remote)));
        }
    }
}
