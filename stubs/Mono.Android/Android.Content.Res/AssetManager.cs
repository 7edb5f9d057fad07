// Stand-in of android.content.res.AssetManager (host stand-in, plain): the app's Assets/ files,
// read from the app assembly's embedded resources (logical name Assets/<path>) or, failing that,
// from an Assets folder beside the running program.
using System;
using System.IO;
using System.Linq;
using Android.Runtime;

namespace Android.Content.Res
{
    [Register("android/content/res/AssetManager", DoNotGenerateAcw = true)]
    public sealed class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();

        AssetManager()
        {
        }

        /// <summary>A folder searched for assets after the embedded ones (default: Assets beside
        /// the program).</summary>
        public static string Directory { get; set; } = Path.Combine(AppContext.BaseDirectory, "Assets");

        public Stream Open(string fileName)
        {
            var name = "Assets/" + fileName.TrimStart('/');
            var assembly = Android.App.ActivityThread.AppAssembly;
            var resource = assembly?.GetManifestResourceNames().FirstOrDefault(n => n == name || n == name.Replace('/', '\\'));
            if (resource != null)
                return assembly.GetManifestResourceStream(resource);
            var path = Path.Combine(Directory, fileName.TrimStart('/'));
            if (File.Exists(path))
                return File.OpenRead(path);
            throw new Java.IO.FileNotFoundException(fileName);
        }

        public string[] List(string path)
        {
            var prefix = "Assets/" + (string.IsNullOrEmpty(path) ? string.Empty : path.TrimEnd('/') + "/");
            var assembly = Android.App.ActivityThread.AppAssembly;
            var embedded = assembly?.GetManifestResourceNames().Where(n => n.StartsWith(prefix)).Select(n => n.Substring(prefix.Length).Split('/')[0]) ?? Enumerable.Empty<string>();
            var folder = Path.Combine(Directory, path ?? string.Empty);
            var files = System.IO.Directory.Exists(folder) ? System.IO.Directory.GetFileSystemEntries(folder).Select(Path.GetFileName) : Enumerable.Empty<string>();
            return embedded.Concat(files).Distinct().OrderBy(n => n).ToArray();
        }
    }
}
