// The backend stand-in (the insurer's servers are not here): `dotnet run --project stubs/Server` runs it until Ctrl+C.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace SolsaVia.Server
{
    public static class Program
    {
        /// <summary>
        /// Arguments (all optional): --url http://127.0.0.1:PORT/ (default: ServerConfiguration.BaseUrl
        /// of the app's app-config.json) and --data FOLDER (default: the data folder beside the assembly).
        /// </summary>
        public static int Main(string[] args)
        {
            string url = null, data = null;
            for (var i = 0; i < args.Length; i++)
            {
                if (args[i] == "--url" && i + 1 < args.Length)
                    url = args[++i];
                else if (args[i] == "--data" && i + 1 < args.Length)
                    data = args[++i];
                else
                {
                    Console.Error.WriteLine("usage: SolsaVia.Server [--url http://127.0.0.1:PORT/] [--data FOLDER]");
                    return 2;
                }
            }
            url ??= BackendServer.ReadBaseUrl(BackendServer.DefaultAppConfigPath);
            data ??= BackendServer.DefaultDataFolder;

            using var stop = new ManualResetEventSlim();
            using var onInt = PosixSignalRegistration.Create(PosixSignal.SIGINT, c => { c.Cancel = true; stop.Set(); });
            using var onTerm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Set(); });
            using (BackendServer.Start(url, data, Console.Error))
            {
                Console.Error.WriteLine("[backend] press Ctrl+C to stop");
                stop.Wait();
                Console.Error.WriteLine("[backend] stopping");
            }
            return 0;
        }
    }
}
