using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WinExcelIEview.Tests
{
    public class DownloadTests
    {
        /// <summary>
        /// An HTTP server on 127.0.0.1 that answers every request with Body and keeps each
        /// request's method and address; as a proxy it sees the absolute address.
        /// </summary>
        private sealed class Server : IDisposable
        {
            public const string Body = "excel bytes";
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            public readonly List<string> RequestLines = new List<string>();

            public Server()
            {
                listener.Start();
                new Thread(Serve) { IsBackground = true }.Start();
            }

            public int Port
            {
                get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
            }

            private void Serve()
            {
                try
                {
                    while (true)
                    {
                        using (TcpClient client = listener.AcceptTcpClient())
                        using (NetworkStream stream = client.GetStream())
                        {
                            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                            string line = reader.ReadLine();
                            lock (RequestLines)
                            {
                                RequestLines.Add(line.Substring(0, line.LastIndexOf(' ')));
                            }
                            while (!string.IsNullOrEmpty(reader.ReadLine()))
                            {
                            }
                            byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: " + Body.Length + "\r\nConnection: close\r\n\r\n" + Body);
                            stream.Write(answer, 0, answer.Length);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            public void Dispose()
            {
                listener.Stop();
            }
        }

        /// <summary>
        /// A free port on 127.0.0.1, where nothing listens.
        /// </summary>
        internal static int DeadPort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public void DownloadCreatesFolderKeepsExistingFileAndFailsWhereNothingListens()
        {
            string folder = Path.Combine(HelperTests.TempFolder(), "source");
            string file = Path.Combine(folder, "book.xls");
            using (FormStart start = StartTests.NewFormStart())
            {
                using (Server server = new Server())
                {
                    Assert.True(start.DownLoadExcel("http://127.0.0.1:" + server.Port + "/book.xls", folder, file));
                    Assert.Equal("GET /book.xls", Assert.Single(server.RequestLines));
                }
                Assert.Equal(Server.Body, File.ReadAllText(file));

                File.WriteAllText(file, "kept");
                Assert.True(start.DownLoadExcel("http://127.0.0.1:" + DeadPort() + "/book.xls", folder, file));
                Assert.Equal("kept", File.ReadAllText(file));

                Assert.False(start.DownLoadExcel("http://127.0.0.1:" + DeadPort() + "/book.xls", folder, Path.Combine(folder, "other.xls")));
            }
        }

        [Fact]
        public void DownloadGoesThroughCommpanyProxyOrEnterpriseProxy()
        {
            // The program started with -proxy first hands the address to epProxy (built beside it).
            string exe = Path.Combine(Application.StartupPath, "..", "..", "..", "..", "..", "src", "bin", new DirectoryInfo(Application.StartupPath).Parent.Name, "net48", "WinExcelIEview.exe");
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" -proxy 127.0.0.1:3128");
            info.UseShellExecute = false;
            info.RedirectStandardError = true;
            using (Process program = Process.Start(info))
            {
                try
                {
                    // Lines of Mono's own may come first; the usage recorder's comes after the proxy's.
                    string line;
                    while ((line = program.StandardError.ReadLine()) != null && !line.StartsWith("epProxy:") && !line.StartsWith("AppRecordApi:"))
                    {
                    }
                    Assert.Equal("epProxy: proxy 127.0.0.1:3128", line);
                }
                finally
                {
                    program.Kill();
                }
            }

            string folder = HelperTests.TempFolder();
            using (FormStart start = StartTests.NewFormStart())
            using (Server proxy = new Server())
            {
                try
                {
                    StaticInfos.commpanyInfo.IsCommpany = "1";
                    StaticInfos.commpanyInfo.EntPortAddress = "127.0.0.1:" + proxy.Port;
                    Assert.True(start.DownLoadExcel("http://library.example/a.xls", folder, Path.Combine(folder, "a.xls")));
                    StaticInfos.commpanyInfo.EntPortAddress = "127.0.0.1:" + DeadPort();
                    Assert.False(start.DownLoadExcel("http://library.example/b.xls", folder, Path.Combine(folder, "b.xls")));

                    StaticInfos.commpanyInfo.IsCommpany = "0";
                    IsEnterprisePortCome.isEntPortCome = "1";
                    IsEnterprisePortCome.EntPortAddress = "127.0.0.1:" + proxy.Port;
                    Assert.True(start.DownLoadExcel("http://library.example/c.xls", folder, Path.Combine(folder, "c.xls")));
                    IsEnterprisePortCome.EntPortAddress = "127.0.0.1:" + DeadPort();
                    Assert.False(start.DownLoadExcel("http://library.example/d.xls", folder, Path.Combine(folder, "d.xls")));

                    Assert.Equal(new[] { "GET http://library.example/a.xls", "GET http://library.example/c.xls" }, proxy.RequestLines);
                    Assert.Equal(Server.Body, File.ReadAllText(Path.Combine(folder, "c.xls")));
                }
                finally
                {
                    IsEnterprisePortCome.isEntPortCome = "0";
                    IsEnterprisePortCome.EntPortAddress = "";
                }
            }
        }
    }
}
