using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace lms.Tests
{
    /// <summary>
    /// Runs test bodies on one STA thread, the program's UI thread, and pumps its messages while
    /// waiting.
    /// </summary>
    public static class Ui
    {
        private static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        /// <summary>What the program reported through its exception and log events, for failure messages.</summary>
        public static readonly ConcurrentQueue<string> Reports = new ConcurrentQueue<string>();

        static Ui()
        {
            obrevex.shared.exception.ObrevexSharedCommonExceptionEvent.OnNewException += (s, e) => Reports.Enqueue("exception: " + s);
            obrevex.shared.FentavoEventHandler.OnNewApplicationEntry += (s, e) => Reports.Enqueue("log: " + (s as obrevex.shared.AppLogEntry)?.Text);
            var thread = new Thread(() => { foreach (var action in queue.GetConsumingEnumerable()) action(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action body)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            queue.Add(() =>
            {
                try { body(); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            });
            done.Wait();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static void WaitFor(Func<bool> condition, int timeoutMs = 30000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < timeoutMs, "timed out waiting; reported: " + string.Join(" | ", Reports.Reverse().Take(5)));
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static void Pump(int ms)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms) { Application.DoEvents(); Thread.Sleep(10); }
        }

        /// <summary>
        /// Answers the next modal dialog of type T (and which, if given) that opens while the returned timer runs.
        /// </summary>
        public static Timer Answer<T>(Action<T> answer, Func<T, bool> which = null) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (which == null || which(f)));
                if (dialog == null) return;
                timer.Stop();
                answer(dialog);
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Answers the next file or folder dialog: Mono shows a CommonDialog in an internal
        /// DialogForm; the path is typed into its file name box (or set as the folder) and OK clicked.
        /// </summary>
        public static Timer AnswerFileDialog(string path)
        {
            // Mono's file dialog opens on the desktop folder and stops with a message box where it is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            return Answer<Form>(form =>
            {
                var dialog = Field<CommonDialog>(form, "owner");
                if (dialog is FolderBrowserDialog folder) folder.SelectedPath = path;
                else Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Field<Button>(dialog, dialog is FolderBrowserDialog ? "okButton" : "openSaveButton").PerformClick();
            }, form => form.GetType().Name == "DialogForm");
        }

        /// <summary>
        /// Empties the program's static project list and drops the subscribers that earlier tests'
        /// windows left on its events.
        /// </summary>
        public static void ResetProjectList()
        {
            foreach (string name in new[] { "OnIolinkProjectAddedToProjectList", "OnIolinkProjectRemovedFromProjectList" })
                typeof(obrevex.devices.iolink.IOLinkProjectList).GetField(name, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
            obrevex.devices.iolink.IOLinkProjectList.listOfIolinkProjects.Clear();
        }

        /// <summary>
        /// Answers the next modal dialog whose type is named typeName: Mono's own dialogs are internal
        /// types (MessageBox: MessageBoxForm, its text in the field msgbox_text; file dialogs: DialogForm).
        /// </summary>
        public static Timer Answer(string typeName, Action<Form> answer) => Answer<Form>(answer, f => f.GetType().Name == typeName);

        /// <summary>Answers the next MessageBox (under Mono a MessageBoxForm): hands on its text and closes it.</summary>
        public static Timer AnswerMessageBox(Action<string> text) =>
            Answer<Form>(f => { text(Field<string>(f, "msgbox_text")); f.Close(); }, f => f.GetType().Name == "MessageBoxForm");

        public static object Call(object target, string method, params object[] args)
        {
            var info = target.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length >= args.Length);
            var all = info.GetParameters().Select((p, i) => i < args.Length ? args[i] : p.DefaultValue).ToArray();
            try { return info.Invoke(target, all); }
            catch (System.Reflection.TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        public static T Field<T>(object target, string name)
        {
            var type = target.GetType();
            while (type.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public) == null) type = type.BaseType;
            return (T)type.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(target);
        }
    }

    public static class Paths
    {
        public static string Repo
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "lms.csproj"))) dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        public static string Stub(string name) => Path.Combine(Repo, "stubs", name, "bin", "Debug", "net48", name + ".exe");

        public static string ExampleIodd => Path.Combine(Repo, "stubs", "devices", "ExampleVendor", "ExampleVendor-EXD100-20260101-IODD1.1.xml");

        /// <summary>
        /// The program reads its data files from Application.StartupPath, which under the test host
        /// is the host's folder: the files that ship next to lms.exe are put there.
        /// </summary>
        public static void PrepareProgramFolder()
        {
            foreach (var file in new[] { "FentavoMaster.json", "MacAddressRanges.json", "IODD-StandardDefinitions1.1.xml", "IODD-StandardDefinitions1.0.1.xml", "IODD-StandardUnitDefinitions1.1.xml" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(Application.StartupPath, file), true);
        }

        /// <summary>The devicecat folder next to the program, emptied.</summary>
        public static string EmptyDeviceCatalogue()
        {
            PrepareProgramFolder();
            string folder = Path.Combine(Application.StartupPath, "devicecat");
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            return folder;
        }
    }

    /// <summary>
    /// The IO-Link master stand-in in a network namespace of its own, reached over a veth pair:
    /// the card NicName (192.168.N.1) on this side, the master at MasterIp (192.168.N.2).
    /// </summary>
    public sealed class MasterNetwork : IDisposable
    {
        public static readonly int Net = int.TryParse(Environment.GetEnvironmentVariable("LMS_TEST_NET"), out int n) ? n : 250;
        public readonly string Namespace = "lms" + Net;
        public readonly string NicName = "lms" + Net + "a";
        public readonly string MasterIp = "192.168." + Net + ".2";
        public const string User = "admin";
        public const string Password = "private";
        private Process master;

        public MasterNetwork()
        {
            Sh("ip netns del " + Namespace + " 2>/dev/null; ip link del " + NicName + " 2>/dev/null; true");
            Sh("ip netns add " + Namespace + " && ip link add " + NicName + " type veth peer name lms" + Net + "b" +
               " && ip link set lms" + Net + "b netns " + Namespace + " && ip addr add 192.168." + Net + ".1/24 dev " + NicName +
               " && ip link set " + NicName + " up && ip netns exec " + Namespace + " ip addr add " + MasterIp + "/24 dev lms" + Net + "b" +
               " && ip netns exec " + Namespace + " ip link set lms" + Net + "b up && ip netns exec " + Namespace + " ip link set lo up");
            master = Process.Start(new ProcessStartInfo("ip", "netns exec " + Namespace + " mono " + Paths.Stub("IoLinkMaster") + " --ip " + MasterIp) { UseShellExecute = false });
            var watch = Stopwatch.StartNew();
            while (true)
            {
                try
                {
                    using (var client = new WebClient()) client.DownloadString("http://" + MasterIp + "/iolink/v1/masters/1/identification");
                    break;
                }
                catch (WebException) when (watch.ElapsedMilliseconds < 30000) { Thread.Sleep(200); }
            }
        }

        public static void Sh(string command)
        {
            using (var p = Process.Start(new ProcessStartInfo("/bin/sh", "-c \"" + command + "\"") { UseShellExecute = false }))
            {
                p.WaitForExit();
                if (p.ExitCode != 0) throw new InvalidOperationException("failed: " + command);
            }
        }

        public void Dispose()
        {
            try { master.Kill(); master.WaitForExit(5000); } catch (Exception) { }
            Sh("ip netns del " + Namespace + " 2>/dev/null; ip link del " + NicName + " 2>/dev/null; true");
        }
    }

    /// <summary>
    /// The IODDfinder stand-in (stubs/IoddFinder) on a free loopback port, serving stubs/devices;
    /// the program's IoddFinderUrl setting points at it while it runs.
    /// </summary>
    public sealed class IoddFinderService : IDisposable
    {
        public readonly string Url;
        private readonly string oldUrl = Setting;
        private readonly Process finder;

        public IoddFinderService()
        {
            var free = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            finder = Process.Start(new ProcessStartInfo("mono", Paths.Stub("IoddFinder") + " --iodds " + Path.Combine(Paths.Repo, "stubs", "devices") + " --prefix http://127.0.0.1:" + port + "/")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string line;
            while ((line = finder.StandardOutput.ReadLine()) != null && !line.StartsWith("Serving ")) { }
            Assert.True(line != null, "the IODDfinder stand-in did not start");
            Url = line.Substring("Serving ".Length);
            new Thread(() => finder.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
            Setting = Url;
        }

        /// <summary>The program's settings (an internal class of lms).</summary>
        public static System.Configuration.ApplicationSettingsBase Settings =>
            (System.Configuration.ApplicationSettingsBase)typeof(obrevex.app.ObrevexIoLinkProjectView).Assembly.GetType("obrevex.app.Properties.Settings").GetProperty("Default").GetValue(null);

        /// <summary>The program's IoddFinderUrl setting.</summary>
        public static string Setting
        {
            get => (string)Settings["IoddFinderUrl"];
            set => Settings["IoddFinderUrl"] = value;
        }

        public void Dispose()
        {
            Setting = oldUrl;
            try { finder.Kill(); finder.WaitForExit(5000); } catch (Exception) { }
        }
    }

    [CollectionDefinition("master")]
    public class MasterCollection : ICollectionFixture<MasterNetwork> { }
}
