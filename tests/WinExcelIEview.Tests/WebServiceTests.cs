/*
 * Runs the SOAP client ExcelWebService against the ExcelWebServiceStub.exe process that
 * WebServiceStandIn starts. xUnit creates one WebServiceStandIn for the whole class and disposes
 * it after the last test. The process and its counters are therefore shared by every test, while
 * each test gets its own client pointed at the same Url.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using WinExcelIEview.ExcelWebService;
using Xunit;

namespace WinExcelIEview.Tests
{
    /// <summary>
    /// The web service stand-in, started with mono on a free port for the tests of this class.
    /// </summary>
    public sealed class WebServiceStandIn : IDisposable
    {
        private readonly Process process;
        public readonly string Url;

        public WebServiceStandIn()
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(Application.StartupPath, "ExcelWebServiceStub.exe") + "\" " + DownloadTests.DeadPort());
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            process = Process.Start(info);
            // ReadLine blocks until the process prints its first line; the last space-separated
            // word of that line is taken as the service Url.
            Url = process.StandardOutput.ReadLine().Split(' ').Last();
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }

    public class WebServiceTests : IClassFixture<WebServiceStandIn>
    {
        private readonly ExcelWebService.ExcelWebService client = new ExcelWebService.ExcelWebService();

        public WebServiceTests(WebServiceStandIn standIn)
        {
            client.Url = standIn.Url;
        }

        [Fact]
        public void OperationsAnswerFromTheDataFile()
        {
            LibInfo lib = client.GetLibInfoByAppId("1001");
            Assert.Equal("Excel Viewer", lib.AppName);
            Assert.Equal(3, lib.ExcelCount);
            Assert.Equal(new[] { "财务", "人事" }, lib.CategoryItems.Select(c => c.CategoryName));
            Assert.Equal(2, lib.CategoryItems[0].ItemCount);
            Assert.Equal(new[] { "月报", "个税" }, lib.CategoryItems[0].ExeclItems.Select(i => i.ItemName));
            Assert.Equal(new DateTime(2026, 5, 6, 8, 15, 0), lib.CategoryItems[0].ExeclItems[1].UpdateTime);
            Assert.Equal("热门", lib.TagInfoItems.Single().TagName);

            // The counter persists across calls and tests, so only differences are checked: if the
            // first call returns 4, the second returns 5, and the library's VisitCount has risen
            // by 2 since lib was read.
            int count = client.AddExcelViewCount("1001", "12");
            Assert.Equal(count + 1, client.AddExcelViewCount("1001", "12"));
            Assert.Equal(lib.VisitCount + 2, client.GetLibInfoByAppId("1001").VisitCount);

            Assert.Equal("pw21", client.GetItemPwd("1001", "21"));
            Assert.Equal(new DateTime(2026, 3, 4, 10, 30, 0), client.GetItemUpdateTimeById("1001", "11"));
            Assert.Equal("2026-05-06 08:15:00", client.GetUpdateTime("1001"));
        }

        [Fact]
        public async Task AsyncCallRaisesCompletedWithResult()
        {
            TaskCompletionSource<GetItemPwdCompletedEventArgs> done = new TaskCompletionSource<GetItemPwdCompletedEventArgs>();
            // The handler is attached before the call so the Completed event cannot be missed.
            client.GetItemPwdCompleted += (sender, e) => done.SetResult(e);
            client.GetItemPwdAsync("1001", "11", "state");

            // WhenAny with a ten-second delay makes the test fail instead of hanging when
            // Completed never fires.
            Assert.Same(done.Task, await Task.WhenAny(done.Task, Task.Delay(10000)));
            GetItemPwdCompletedEventArgs completed = await done.Task;
            Assert.Null(completed.Error);
            Assert.Equal("state", completed.UserState);
            Assert.Equal("pw11", completed.Result);
        }

        [Fact]
        public void UnknownIdsAnswerSoapFaults()
        {
            // Unknown ids reach the client as a SoapException whose message carries the service's
            // text.
            Assert.Contains("Unknown appId", Assert.Throws<SoapException>(() => client.GetLibInfoByAppId("999")).Message);
            Assert.Contains("Unknown itemId", Assert.Throws<SoapException>(() => client.GetItemPwd("1001", "999")).Message);
        }
    }
}
