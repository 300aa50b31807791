/*
 * Tests FormStart's startup: reading the shipped commpany.xml and config, writing the Run registry
 * entry, falling back to default window sizes and, once shown, applying a finished update and
 * opening FormV2. The tests share statics, the executable's config file, the registry and files
 * beside the executable, so parallel runs are turned off for the whole assembly. NewFormStart
 * makes each FormStart take the first run, and PumpedContext runs its posted work on the test
 * thread.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinExcelIEview.Tests
{
    public class StartTests
    {
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        /// <summary>
        /// Runs what the background step posts back on the test's thread when the test pumps, as
        /// Application.Run does. (Mono's WinForms context posts to the first thread that used it,
        /// which may be another test's.)
        /// </summary>
        private sealed class PumpedContext : SynchronizationContext
        {
            private readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();

            public override void Post(SendOrPostCallback callback, object state)
            {
                // Posts are only queued; nothing runs until Pump is called on the test thread.
                // Send is not overridden and keeps the base behaviour.
                posted.Enqueue(() => callback(state));
            }

            public void Pump()
            {
                // Window messages are handled first, then the queue is drained; actions posted
                // while draining run in the same loop.
                Application.DoEvents();
                Action action;
                while (posted.TryDequeue(out action))
                {
                    action();
                }
            }
        }

        /// <summary>
        /// Starts FormStart, which takes its first run: IsFirstRun is written to the config file.
        /// Mono keeps appSettings as they were first read (System.Web reads them once more), so the
        /// entry is taken out again at once: every FormStart of a test run takes the first run.
        /// </summary>
        internal static FormStart NewFormStart()
        {
            FormStart start = new FormStart();
            string config = Application.ExecutablePath + ".config";
            string text = File.ReadAllText(config);
            // Fails if the constructor did not write the entry in exactly this form, since the
            // Replace below would then remove nothing.
            Assert.Contains("<add key=\"IsFirstRun\" value=\"true\" />", text);
            File.WriteAllText(config, text.Replace("<add key=\"IsFirstRun\" value=\"true\" />", ""));
            return start;
        }

        private static string RunEntry()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RunKey))
            {
                // GetValue gives null when the value is absent, which the test reads as no
                // start-up entry.
                return (string)key.GetValue("WinExcelIEview");
            }
        }

        [Fact]
        public void StartReadsShippedFilesRecordsFirstRunAndAppliesFinishedUpdate()
        {
            string dir = Application.StartupPath;
            string commpanyXml = Path.Combine(dir, "commpany.xml");
            // The shipped file is kept so the finally block can restore it.
            string shipped = File.ReadAllText(commpanyXml);
            try
            {
                PublicMethod.c__function.SetAppRun(true);
                using (NewFormStart())
                {
                    Assert.Equal("0", StaticInfos.commpanyInfo.IsCommpany);
                    Assert.Equal("127.0.0.1:3128", StaticInfos.commpanyInfo.EntPortAddress);
                    Assert.Equal("Excel Viewer", StaticInfos.appInfo.AppName);
                    Assert.Equal("1001", StaticInfos.appInfo.LibID);
                    Assert.Equal(1024, FormV2.LastFormWidth);
                    Assert.Equal(640, FormV2.LastFormHeight);
                }
                Assert.Null(RunEntry());

                // With isStartSelf 1 the Run entry is written; a width of "wide" and an empty
                // height cannot be read, so the sizes fall back to 1280 by 720 instead of the
                // shipped 1024 by 640.
                File.WriteAllText(commpanyXml, shipped.Replace("<isStartSelf>0<", "<isStartSelf>1<")
                    .Replace("<lastFormWidth>1024<", "<lastFormWidth>wide<").Replace("<lastFormHeight>640<", "<lastFormHeight><"));
                string temp = Path.Combine(dir, "tempupdate");
                Directory.CreateDirectory(temp);
                File.WriteAllText(Path.Combine(temp, "config.xml"), "<config><version>2</version><webRootPath>x</webRootPath></config>");
                // source is removed so that any source/config.xml found later can only come from
                // tempupdate.
                if (Directory.Exists(Path.Combine(dir, "source")))
                {
                    Directory.Delete(Path.Combine(dir, "source"), true);
                }

                FormStart start = NewFormStart();
                Assert.Equal("\"" + Application.ExecutablePath + "\" -silence", RunEntry());
                Assert.Equal(1280, FormV2.LastFormWidth);
                Assert.Equal(720, FormV2.LastFormHeight);

                PumpedContext context = new PumpedContext();
                // Installed before Show so the background step's posts land in this queue and run
                // only when Pump is called.
                SynchronizationContext.SetSynchronizationContext(context);
                start.Show();
                Stopwatch watch = Stopwatch.StartNew();
                FormV2 main = null;
                // Pumps for up to ten seconds until a FormV2 appears among the open forms; on
                // timeout main stays null and the next assertion fails.
                while (main == null && watch.ElapsedMilliseconds < 10000)
                {
                    context.Pump();
                    main = Application.OpenForms.OfType<FormV2>().FirstOrDefault();
                }
                Assert.NotNull(main);
                Assert.Equal(new System.Drawing.Size(1280, 720), main.Size);
                Assert.False(start.Visible);
                // Version 2 from tempupdate now sits in source, and tempupdate is gone.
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
