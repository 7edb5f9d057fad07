// The backend stand-in (the insurer's servers are not here): starts and stops the server, in its own process or inside another.
using System;
using System.IO;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace SolsaVia.Server
{
    public static class BackendServer
    {
        /// <summary>The data folder copied beside the server's assembly (and beside any program that references it).</summary>
        public static string DefaultDataFolder => Path.Combine(AppContext.BaseDirectory, "data");

        /// <summary>The app's own configuration copied beside the server's assembly.</summary>
        public static string DefaultAppConfigPath => Path.Combine(AppContext.BaseDirectory, "app-config.json");

        /// <summary>ServerConfiguration.BaseUrl from an app-config.json.</summary>
        public static string ReadBaseUrl(string appConfigPath)
        {
            var config = Json.LoadFile(appConfigPath);
            var url = config?["ServerConfiguration"]?["BaseUrl"]?.GetValue<string>();
            if (string.IsNullOrWhiteSpace(url))
                throw new InvalidDataException(appConfigPath + ": ServerConfiguration.BaseUrl missing");
            return url;
        }

        /// <summary>Starts on the base URL read from the app-config.json beside the assembly, with the default data.</summary>
        public static RunningServer Start() => Start(ReadBaseUrl(DefaultAppConfigPath), DefaultDataFolder);

        public static RunningServer Start(string baseUrl, string dataFolder) => Start(baseUrl, dataFolder, null);

        /// <summary>
        /// Starts the server on 127.0.0.1 at the port of <paramref name="baseUrl"/> (port 0 picks a
        /// free one: see <see cref="RunningServer.BaseUrl"/>) and returns once it listens; it does
        /// not block. One-time codes and other notices go to <paramref name="log"/> (standard error
        /// by default). Dispose the result to stop it.
        /// </summary>
        public static RunningServer Start(string baseUrl, string dataFolder, TextWriter log)
        {
            var app = Build(baseUrl, dataFolder ?? DefaultDataFolder, log ?? Console.Error, out var store);
            Task.Run(() => app.StartAsync()).GetAwaiter().GetResult();
            var address = FirstAddress(app) ?? baseUrl;
            store.Log("listening on " + address + " (backend stand-in; data " + Path.GetFullPath(dataFolder ?? DefaultDataFolder) + ")");
            return new RunningServer(app, address, store);
        }

        static string FirstAddress(WebApplication app)
        {
            var addresses = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()?.Addresses;
            foreach (var url in addresses ?? app.Urls)
                return url.EndsWith("/", StringComparison.Ordinal) ? url : url + "/";
            return null;
        }

        internal static WebApplication Build(string baseUrl, string dataFolder, TextWriter log, out Store store)
        {
            var uri = new Uri(baseUrl, UriKind.Absolute);
            if (!uri.IsLoopback)
                throw new ArgumentException("The backend stand-in listens on 127.0.0.1 only: " + baseUrl);

            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions
            {
                ContentRootPath = AppContext.BaseDirectory,
                ApplicationName = typeof(BackendServer).Assembly.GetName().Name,
            });
            builder.Logging.ClearProviders();
            // The process's signals belong to whoever hosts the server (Program.Main or the host runner).
            builder.Services.AddSingleton<IHostLifetime, QuietLifetime>();
            builder.WebHost.UseUrls($"http://127.0.0.1:{uri.Port}");

            var theStore = new Store(dataFolder, log);
            var sessions = new Sessions(theStore);
            builder.Services.AddSingleton(theStore);
            builder.Services.AddSingleton(sessions);

            var app = builder.Build();
            app.Use(async (context, next) =>
            {
                try
                {
                    await next();
                }
                catch (Exception e) when (!context.Response.HasStarted)
                {
                    theStore.Log($"error in {context.Request.Method} {context.Request.Path}: {e}");
                    context.Response.StatusCode = 500;
                    context.Response.ContentType = "application/json";
                    await context.Response.WriteAsync(new JsonObject { ["Error"] = "ServerError", ["Message"] = e.Message }.ToJsonString());
                }
            });
            app.Use(async (context, next) =>
            {
                await next();
                theStore.Log($"{context.Request.Method} {context.Request.Path}{context.Request.QueryString} -> {context.Response.StatusCode}");
            });

            AuthEndpoints.Map(app, theStore, sessions);
            CustomerEndpoints.Map(app, theStore, sessions);
            PensionEndpoints.Map(app, theStore, sessions);
            EngagementEndpoints.Map(app, theStore, sessions);
            AccountEndpoints.Map(app, theStore, sessions);
            SupportEndpoints.Map(app, theStore, sessions);
            PreferencesEndpoints.Map(app, theStore, sessions);
            VerificationEndpoints.Map(app, theStore, sessions);
            ReplaceVehicleEndpoints.Map(app, theStore, sessions);
            InsightsEndpoints.Map(app, theStore, sessions, dataFolder);

            app.MapFallback((HttpContext c) => Json.Error(404, "NotFound", $"No endpoint {c.Request.Method} {c.Request.Path}."));
            store = theStore;
            return app;
        }
    }

    /// <summary>A lifetime that leaves Ctrl+C and SIGTERM to the hosting program.</summary>
    sealed class QuietLifetime : IHostLifetime
    {
        public Task WaitForStartAsync(System.Threading.CancellationToken cancellationToken) => Task.CompletedTask;
        public Task StopAsync(System.Threading.CancellationToken cancellationToken) => Task.CompletedTask;
    }

    /// <summary>A started server; Dispose/DisposeAsync stops it.</summary>
    public sealed class RunningServer : IDisposable, IAsyncDisposable
    {
        readonly WebApplication _app;
        bool _stopped;

        internal RunningServer(WebApplication app, string baseUrl, Store store)
        {
            _app = app;
            BaseUrl = baseUrl;
            Store = store;
        }

        /// <summary>The address it listens on, e.g. "http://127.0.0.1:5180/".</summary>
        public string BaseUrl { get; }

        internal Store Store { get; }

        public async ValueTask DisposeAsync()
        {
            if (_stopped)
                return;
            _stopped = true;
            await _app.StopAsync().ConfigureAwait(false);
            await _app.DisposeAsync().ConfigureAwait(false);
        }

        /// <summary>Stops the server off the calling thread, so a caller whose thread has a
        /// synchronisation context (the host's main looper) does not wait on itself.</summary>
        public void Dispose() => Task.Run(() => DisposeAsync().AsTask()).GetAwaiter().GetResult();
    }
}
