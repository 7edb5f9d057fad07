using System;
using Android.Content;

namespace Bellalin.Mobile.Components.Droid
{
    /// <summary>The Android application context and the app-data folder (Context.FilesDir) the platform components use.</summary>
    public static class AndroidApp
    {
        public static Context Context => Android.App.Application.Context
            ?? throw new InvalidOperationException("The Android application has not been created");

        public static string FilesFolder
        {
            get
            {
                var folder = Context.FilesDir.AbsolutePath;
                System.IO.Directory.CreateDirectory(folder);
                return folder;
            }
        }

        /// <summary>Starts an activity from outside one (a new task, as Android requires).</summary>
        public static void StartActivity(Intent intent)
        {
            intent.AddFlags(ActivityFlags.NewTask);
            Context.StartActivity(intent);
        }

        /// <summary>Writes a line to the host's standard error, the device log's stand-in.</summary>
        public static void Log(string tag, string message) => Console.Error.WriteLine("[" + tag + "] " + message);
    }
}
