// The host runner (Android's part on this machine): starts the backend stand-in on 127.0.0.1 at the
// address app-config.json gives, prepares the main thread and a fresh app-data folder, creates the
// [Application] class and launches the MainLauncher activity through the Android stand-in's
// activity manager, then reads one command a line from standard input and prints the screen after
// each (see README, "Start").
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.OS;
using Android.Util;

namespace AndroidHost
{
    public class HostRunner
    {
        static readonly TimeSpan Settle = TimeSpan.FromMilliseconds(300);

        static HostRunner current;

        readonly TextWriter _out;
        readonly string _dataDirectory;
        ScreenPrinter _screen;
        Commands _commands;

        HostRunner(TextWriter output, string dataDirectory)
        {
            _out = output;
            _dataDirectory = dataDirectory;
        }

        public InProcessActivityHost Host { get; private set; }

        /// <summary>The backend stand-in the app talks to, started before the app.</summary>
        public SolsaVia.Server.RunningServer Server { get; private set; }

        /// <summary>Starts the app as Android does, on the calling thread, and waits for its first
        /// screen to settle.</summary>
        public static HostRunner Start(TextWriter output) => Start(output, Console.Error);

        /// <summary>As Start(output); the backend stand-in's log (one-time codes, e-mails, requests)
        /// goes to serverLog.</summary>
        public static HostRunner Start(TextWriter output, TextWriter serverLog)
        {
            // One phone, one backend: a runner started earlier in this process (a test's) ends,
            // its app's process and its backend with it.
            if (current != null)
            {
                current.Server.Dispose();
                current.Host?.EndProcess();
            }

            var server = SolsaVia.Server.BackendServer.Start(
                SolsaVia.Server.BackendServer.ReadBaseUrl(SolsaVia.Server.BackendServer.DefaultAppConfigPath),
                SolsaVia.Server.BackendServer.DefaultDataFolder,
                serverLog);

            var dataDirectory = Path.Combine(Path.GetTempPath(), "solsavia-host-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dataDirectory);
            // A fresh install: no runtime permission granted, battery optimisation on.
            Android.Content.PM.PackageManager.ResetPermissions();
            Android.OS.PowerManager.SetIgnoringBatteryOptimizations("co.uk.solsavia", false);
            // Installed at its manifest's versionCode (the manifest is in the app, as in an APK),
            // the version that the store offers until told otherwise (`store version N`).
            using (var manifest = typeof(SolsaVia.Droid.CustomApplication).Assembly.GetManifestResourceStream("AndroidManifest.xml"))
                ActivityThread.VersionCode = int.Parse(XElement.Load(manifest).Attribute(XNamespace.Get("http://schemas.android.com/apk/res/android") + "versionCode").Value);
            AppStore.Offer("co.uk.solsavia", ActivityThread.VersionCode);
            Android.Webkit.WebView.UrlLoading += (sender, e) => output.WriteLine($"-> web view loads: {e.Url}");
            var notifications = new NotificationManager();
            notifications.Posted += (id, n) => output.WriteLine($"-> notification: {n.Title}: {n.Text} {{{string.Join(", ", n.Extras.KeySet().Select(k => k + "=" + n.Extras.GetString(k)))}}}");
            Android.Content.SystemServices.Register(Android.Content.Context.NotificationService, context => notifications);
            var runner = new HostRunner(output, dataDirectory) { Server = server };
            current = runner;
            runner.StartProcess(null);
            return runner;
        }

        /// <summary>The app's process starts on the app-data folder: the [Application] class, then the
        /// MainLauncher activity as the launcher starts it, or else the given command (`push`, `open`,
        /// `silent-push`: a tapped notification, a link or a data message starting the app).</summary>
        void StartProcess(string startedBy)
        {
            var appAssembly = typeof(SolsaVia.Droid.CustomApplication).Assembly;
            var output = _out;

            // The phone's language: English (United Kingdom), as Xamarin sets the current culture
            // from the device's locale.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.DefaultThreadCurrentUICulture =
                System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");

            // A fresh process: no MvvmCross setup is left from an earlier start in this process.
            MvvmCross.Platforms.Android.Core.MvxAndroidSetupSingleton.ClearSingleton();
            Looper.PrepareMainLooper();
            Looper.MainLooper.RemoveAllMessages();
            ResourceLookup.Initialize(appAssembly);
            ActivityThread.AppAssembly = appAssembly;
            ActivityThread.PackageName = "co.uk.solsavia";
            ActivityThread.DataDirectory = _dataDirectory;
            var host = new InProcessActivityHost();
            ActivityHost.Register(host);
            host.ExternalIntentStarted += intent => output.WriteLine($"-> external intent: {intent.Action} {intent.DataString}");
            host.MessageShown += text => output.WriteLine($"-> message: {text}");

            Host = host;
            _screen = new ScreenPrinter(host, output);
            _commands = new Commands(host);
            host.StartApplication();
            if (startedBy == null)
                host.LaunchMainActivity();
            else
                _commands.Run(startedBy);
            Settled(host);
        }

        /// <summary>The app's process ends and starts again on the same app-data folder, as closing
        /// and reopening the app does on a phone (or a push or a link then, when a command follows);
        /// the backend stand-in keeps running.</summary>
        void Restart(string startedBy)
        {
            Settled(Host);
            Host.EndProcess();
            StartProcess(startedBy.Length > 0 ? startedBy : null);
        }

        public void PrintScreen() => _screen.Print();

        /// <summary>Runs one command, lets the main queue settle and prints the screen.</summary>
        public void Run(string line)
        {
            _out.WriteLine("> " + line);
            try
            {
                if (line == "restart" || line.StartsWith("restart "))
                    Restart(line.Substring("restart".Length).Trim());
                else
                    _commands.Run(line);
            }
            catch (Exception e)
            {
                _out.WriteLine($"! {e.GetType().Name}: {e.Message}");
            }
            Settled(Host);
            _screen.Print();
        }

        /// <summary>Runs the main queue until idle, then a frame: a layout pass of the shown lists,
        /// and the queue again for what that posted.</summary>
        static void Settled(InProcessActivityHost host)
        {
            Looper.MainLooper.RunUntilIdle(Settle);
            foreach (var root in ScreenPrinter.Roots(host))
                foreach (var (view, _) in ScreenPrinter.Walk(root))
                    (view as AndroidX.RecyclerView.Widget.RecyclerView)?.LayoutPass();
            Looper.MainLooper.RunUntilIdle(Settle);
        }

        public static int Main(string[] args)
        {
            var runner = Start(Console.Out);
            runner.PrintScreen();
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0)
                    continue;
                if (line == "quit")
                    break;
                runner.Run(line);
            }
            return 0;
        }
    }
}
