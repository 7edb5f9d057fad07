// The host runner (Android's part on this machine): starts the backend stand-in on 127.0.0.1 at the
// address app-config.json gives, prepares the main thread and a fresh app-data folder, creates the
// [Application] class and launches the MainLauncher activity through the Android stand-in's
// activity manager, then reads one command a line from standard input and prints the screen after
// each (see README, "Start").
using System;
using System.IO;
using Android.App;
using Android.OS;
using Android.Util;

namespace AndroidHost
{
    public class HostRunner
    {
        static readonly TimeSpan Settle = TimeSpan.FromMilliseconds(300);

        readonly TextWriter _out;
        readonly ScreenPrinter _screen;
        readonly Commands _commands;

        HostRunner(InProcessActivityHost host, TextWriter output)
        {
            Host = host;
            _out = output;
            _screen = new ScreenPrinter(host, output);
            _commands = new Commands(host);
        }

        public InProcessActivityHost Host { get; }

        /// <summary>The backend stand-in the app talks to, started before the app.</summary>
        public SolsaVia.Server.RunningServer Server { get; private set; }

        /// <summary>Starts the app as Android does, on the calling thread, and waits for its first
        /// screen to settle.</summary>
        public static HostRunner Start(TextWriter output) => Start(output, Console.Error);

        /// <summary>As Start(output); the backend stand-in's log (one-time codes, e-mails, requests)
        /// goes to serverLog.</summary>
        public static HostRunner Start(TextWriter output, TextWriter serverLog)
        {
            var server = SolsaVia.Server.BackendServer.Start(
                SolsaVia.Server.BackendServer.ReadBaseUrl(SolsaVia.Server.BackendServer.DefaultAppConfigPath),
                SolsaVia.Server.BackendServer.DefaultDataFolder,
                serverLog);

            var appAssembly = typeof(SolsaVia.Droid.CustomApplication).Assembly;
            var dataDirectory = Path.Combine(Path.GetTempPath(), "solsavia-host-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dataDirectory);

            // A fresh process: no MvvmCross setup is left from an earlier start in this process.
            MvvmCross.Platforms.Android.Core.MvxAndroidSetupSingleton.ClearSingleton();
            Looper.PrepareMainLooper();
            Looper.MainLooper.RemoveAllMessages();
            ResourceLookup.Initialize(appAssembly);
            ActivityThread.AppAssembly = appAssembly;
            ActivityThread.PackageName = "co.uk.solsavia";
            ActivityThread.DataDirectory = dataDirectory;
            var host = new InProcessActivityHost();
            ActivityHost.Register(host);
            host.ExternalIntentStarted += intent => output.WriteLine($"-> external intent: {intent.Action} {intent.DataString}");
            host.MessageShown += text => output.WriteLine($"-> message: {text}");
            Android.Webkit.WebView.UrlLoading += (sender, e) => output.WriteLine($"-> web view loads: {e.Url}");

            host.StartApplication();
            host.LaunchMainActivity();
            Settled(host);
            return new HostRunner(host, output) { Server = server };
        }

        public void PrintScreen() => _screen.Print();

        /// <summary>Runs one command, lets the main queue settle and prints the screen.</summary>
        public void Run(string line)
        {
            _out.WriteLine("> " + line);
            try
            {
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
