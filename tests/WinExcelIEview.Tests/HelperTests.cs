using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Web.common;
using WinExcelIEview.Model;
using WinExcelIEview.PublicMethod;
using Xunit;

namespace WinExcelIEview.Tests
{
    public class HelperTests
    {
        internal static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "WinExcelIEview-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void GetAppIdReadsTheAppXmlBeforeHashes()
        {
            string folder = TempFolder();
            string app = Path.Combine(folder, "App.xml");
            string other = Path.Combine(folder, "Other.xml");
            File.WriteAllText(app, "<App appId=\"A1\" />");
            File.WriteAllText(other, "<App appId=\"A2\" />");

            IsEnterprisePortCome.getAppId(app + "###Lib.xml -url http://x -whitelist w");
            Assert.Equal("A1", IsEnterprisePortCome.strCurrentAppId);
            IsEnterprisePortCome.getAppId(other + "###x");
            Assert.Equal("A2", IsEnterprisePortCome.strCurrentAppId);
            IsEnterprisePortCome.getAppId("isPreview");
            IsEnterprisePortCome.getAppId(app + "###x -silence");
            Assert.Equal("A2", IsEnterprisePortCome.strCurrentAppId);

            File.WriteAllText(app, "<Lib appId=\"A3\" />");
            Assert.Throws<NullReferenceException>(() => IsEnterprisePortCome.getAppIds(app));
        }

        [Fact]
        public void OpenAppsRegistryAddsUpdatesAndRemoves()
        {
            XmlHelper.RemoveAll();
            XmlHelper.AddElement("a1", "100");
            XmlHelper.AddElement("a2", "200");
            XmlHelper.AddElement("a3", "200");
            XmlHelper.AddElement("a4", "400");
            Assert.Equal((IntPtr)100, XmlHelper.GetHandleId("a1"));

            XmlHelper.UpdateAppId("100", "b1");
            XmlHelper.UpdateHandleId("b1", "101");
            Assert.Equal((IntPtr)101, XmlHelper.GetHandleId("b1"));
            Assert.Equal((IntPtr)0, XmlHelper.GetHandleId("a1"));

            XmlHelper.RemoveElement("200");
            Assert.Equal(new[] { 0, 0, 400 }, new[] { "a2", "a3", "a4" }.Select(a => (int)XmlHelper.GetHandleId(a)));
            XmlHelper.RemoveAll();
            Assert.Equal((IntPtr)0, XmlHelper.GetHandleId("a4"));
            Assert.DoesNotContain("<App ", File.ReadAllText(Path.Combine(System.Windows.Forms.Application.StartupPath, "OpenApps.xml")));
        }

        [Fact]
        public void ZipRoundTripsFilesAndFolders()
        {
            string folder = TempFolder();
            string source = Path.Combine(folder, "source");
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            File.WriteAllBytes(Path.Combine(source, "a.bin"), new byte[] { 0, 1, 2, 255 });
            File.WriteAllText(Path.Combine(source, "sub", "b.txt"), "表格");

            string filesZip = Path.Combine(folder, "files.zip");
            CompressHelper.CompressZipFiles(new List<string> { Path.Combine(source, "a.bin") }, filesZip);
            CompressHelper.DepressZipFile(filesZip, Path.Combine(folder, "out1"));
            string extracted = Directory.GetFiles(Path.Combine(folder, "out1"), "a.bin", SearchOption.AllDirectories).Single();
            Assert.Equal(new byte[] { 0, 1, 2, 255 }, File.ReadAllBytes(extracted));

            string folderZip = Path.Combine(folder, "folder.zip");
            CompressHelper.CompressZipDirectory(source, folderZip);
            Assert.True(CompressHelper.CheckZipFileValid(folderZip));
            using (FileStream stream = File.OpenRead(folderZip))
            {
                CompressHelper.DepressZipFile(stream, Path.Combine(folder, "out2"));
            }
            Assert.Equal("表格", File.ReadAllText(Path.Combine(folder, "out2", "sub", "b.txt")));
            Assert.Equal(new byte[] { 0, 1, 2, 255 }, File.ReadAllBytes(Path.Combine(folder, "out2", "a.bin")));
        }

        [Fact]
        public void ZipErrorsThrow()
        {
            string folder = TempFolder();
            string text = Path.Combine(folder, "plain.txt");
            File.WriteAllText(text, "not a zip");

            Assert.Throws<Exception>(() => CompressHelper.CheckZipFileValid(text));
            Assert.Throws<Exception>(() => CompressHelper.DepressZipFile(Path.Combine(folder, "missing.zip"), folder));
            Assert.Throws<Exception>(() => CompressHelper.CompressZipFiles(new List<string> { Path.Combine(folder, "missing.txt") }));
            using (FileStream stream = File.OpenRead(text))
            {
                Assert.Throws<Exception>(() => CompressHelper.DepressZipFile(stream, folder));
            }
        }

        [Fact]
        public void ExistsWinRarReadsAppPaths()
        {
            const string key = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\WinRAR.exe";
            using (RegistryKey winrar = Registry.LocalMachine.CreateSubKey(key))
            {
                winrar.SetValue("", @"C:\Program Files\WinRAR\WinRAR.exe");
            }
            try
            {
                Assert.Equal(@"C:\Program Files\WinRAR\WinRAR.exe", CompressHelper.ExistsWinRar());
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(key);
            }
            Assert.Equal("", CompressHelper.ExistsWinRar());
        }

        [Fact]
        public void SheetInfoJson()
        {
            SheetInfo info = c_json.jsonToSheetInfo("{\"Type\":\"上下标\",\"Value\":\"x<u>2<u>\",\"Cells\":\"F12\"}");
            Assert.Equal(new[] { "上下标", "x<u>2<u>", "F12" }, new[] { info.Type, info.Value, info.Cells });

            List<SheetInfo> list = c_json.jsonToListSheetInfo("[{\"Type\":\"a\",\"Cells\":\"A1\"},{\"Type\":\"b\",\"Cells\":\"B2\"},{\"sheets\":\"Sheet1\",\"cells\":\"0\"}]");
            Assert.Equal(new[] { "A1", "B2" }, list.Select(s => s.Cells));

            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                c_json.SheetInfoToJsonList();
            }
            finally
            {
                Console.SetOut(console);
            }
            string one = "{\"Type\":\"上下标\",\"Value\":\"J=mv<d>m<d><u>2<u>/ω<d>0<d><u>2<u>\",\"Cells\":\"F12\"}";
            Assert.Equal("[" + string.Join(",", Enumerable.Repeat(one, 4)) + "]", output.ToString().Trim());
        }

        [Fact]
        public void EscapeKeepsTheJavaScriptSetAndEncodesTheRest()
        {
            Assert.Equal("aZ09@*+-./_%20%7E%22%u4E2D%u03C9", Escape.EscapeStr("aZ09@*+-./_ ~\"中ω"));
        }

        [Fact]
        public void ButtonExPaintsOverItsBorder()
        {
            Color back = Color.FromArgb(10, 200, 30);
            using (ButtonEx button = new ButtonEx { Size = new Size(80, 30), BackColor = back, Text = "OK" })
            using (Bitmap bitmap = new Bitmap(80, 30))
            {
                button.DrawToBitmap(bitmap, new Rectangle(0, 0, 80, 30));
                Point[] border = { new Point(0, 0), new Point(0, 15), new Point(79, 29), new Point(79, 15), new Point(40, 0), new Point(40, 29) };
                Assert.All(border, p => Assert.Equal(back.ToArgb(), bitmap.GetPixel(p.X, p.Y).ToArgb()));
            }
        }
    }
}
