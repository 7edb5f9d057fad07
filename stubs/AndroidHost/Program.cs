// The host runner (Android's part on this machine): prepares the main thread and a fresh app-data
// folder, creates the [Application] class and launches the MainLauncher activity through the
// Android stand-in's activity manager, then reads one command a line from standard input and
// prints the screen after each (see README, "Start").
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Util;

namespace AndroidHost
{
    public static class Program
    {
        static readonly TimeSpan Settle = TimeSpan.FromMilliseconds(300);

        public static int Main(string[] args)
        {
            var appAssembly = typeof(SolsaVia.Droid.CustomApplication).Assembly;
            var dataDirectory = Path.Combine(Path.GetTempPath(), "solsavia-host-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dataDirectory);

            Looper.PrepareMainLooper();
            ResourceLookup.Initialize(appAssembly);
            ActivityThread.AppAssembly = appAssembly;
            ActivityThread.PackageName = "co.uk.solsavia";
            ActivityThread.DataDirectory = dataDirectory;
            var host = new InProcessActivityHost();
            ActivityHost.Register(host);
            var screen = new ScreenPrinter(host, Console.Out);
            host.ExternalIntentStarted += intent => Console.WriteLine($"-> external intent: {intent.Action} {intent.DataString}");
            host.MessageShown += text => Console.WriteLine($"-> message: {text}");

            host.StartApplication();
            host.LaunchMainActivity();
            Looper.MainLooper.RunUntilIdle(Settle);
            screen.Print();

            var commands = new Commands(host);
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0)
                    continue;
                Console.WriteLine("> " + line);
                if (line == "quit")
                    break;
                try
                {
                    commands.Run(line);
                }
                catch (Exception e)
                {
                    Console.WriteLine($"! {e.GetType().Name}: {e.Message}");
                }
                Looper.MainLooper.RunUntilIdle(Settle);
                screen.Print();
            }
            return 0;
        }
    }
}
