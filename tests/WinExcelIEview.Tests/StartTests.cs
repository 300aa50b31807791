using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: AssemblyFixture(typeof(WinExcelIEview.Tests.FirstRunReset))]

namespace WinExcelIEview.Tests
{
    /// <summary>
    /// Mono reads appSettings once a process and keeps them, so every FormStart of a test run
    /// takes the first-run branch only when IsFirstRun is not in the file at the start: it is
    /// taken out again after the run.
    /// </summary>
    public sealed class FirstRunReset : IDisposable
    {
        public void Dispose()
        {
            string config = Application.ExecutablePath + ".config";
            File.WriteAllText(config, File.ReadAllText(config).Replace("<add key=\"IsFirstRun\" value=\"true\" />", ""));
        }
    }

    public class StartTests
    {
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        private static string RunEntry()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RunKey))
            {
                return (string)key.GetValue("WinExcelIEview");
            }
        }

        [Fact]
        public void StartReadsShippedFilesRecordsFirstRunAndAppliesFinishedUpdate()
        {
            string dir = Application.StartupPath;
            string commpanyXml = Path.Combine(dir, "commpany.xml");
            string shipped = File.ReadAllText(commpanyXml);
            try
            {
                PublicMethod.c__function.SetAppRun(true);
                using (new FormStart())
                {
                    Assert.Equal("0", StaticInfos.commpanyInfo.IsCommpany);
                    Assert.Equal("127.0.0.1:3128", StaticInfos.commpanyInfo.EntPortAddress);
                    Assert.Equal("Excel Viewer", StaticInfos.appInfo.AppName);
                    Assert.Equal("1001", StaticInfos.appInfo.LibID);
                    Assert.Equal(1024, FormV2.LastFormWidth);
                    Assert.Equal(640, FormV2.LastFormHeight);
                }
                Assert.Contains("key=\"IsFirstRun\" value=\"true\"", File.ReadAllText(Application.ExecutablePath + ".config"));
                Assert.Null(RunEntry());

                File.WriteAllText(commpanyXml, shipped.Replace("<isStartSelf>0<", "<isStartSelf>1<")
                    .Replace("<lastFormWidth>1024<", "<lastFormWidth>wide<").Replace("<lastFormHeight>640<", "<lastFormHeight><"));
                string temp = Path.Combine(dir, "tempupdate");
                Directory.CreateDirectory(temp);
                File.WriteAllText(Path.Combine(temp, "config.xml"), "<config><version>2</version><webRootPath>x</webRootPath></config>");
                if (Directory.Exists(Path.Combine(dir, "source")))
                {
                    Directory.Delete(Path.Combine(dir, "source"), true);
                }

                FormStart start = new FormStart();
                Assert.Equal("\"" + Application.ExecutablePath + "\" -silence", RunEntry());
                Assert.Equal(1280, FormV2.LastFormWidth);
                Assert.Equal(720, FormV2.LastFormHeight);

                start.Show();
                Stopwatch watch = Stopwatch.StartNew();
                FormV2 main = null;
                while (main == null && watch.ElapsedMilliseconds < 10000)
                {
                    Application.DoEvents();
                    main = Application.OpenForms.OfType<FormV2>().FirstOrDefault();
                }
                Assert.NotNull(main);
                Assert.Equal(new System.Drawing.Size(1280, 720), main.Size);
                Assert.False(start.Visible);
                Assert.Contains("<version>2</version>", File.ReadAllText(Path.Combine(dir, "source", "config.xml")));
                Assert.False(Directory.Exists(temp));
                main.Hide();
                main.Dispose();
                start.Dispose();
            }
            finally
            {
                File.WriteAllText(commpanyXml, shipped);
            }
        }
    }
}
