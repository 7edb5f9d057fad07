// Stand-in of the app process's state (host stand-in, plain; not an Android API): the app
// assembly, package name, data folder and the manifest entries read from the app's attributes
// ([Application], [Activity], [IntentFilter]). The host sets what it knows before starting the app.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;

namespace Android.App
{
    public static class ActivityThread
    {
        static readonly object sync = new object();
        static Assembly appAssembly;
        static string packageName;
        static string dataDirectory;
        static List<ActivityInfo> activities;

        /// <summary>The app assembly (the one with the [Application] or MainLauncher activity).
        /// Default: Android.Util.ResourceLookup's app assembly.</summary>
        public static Assembly AppAssembly
        {
            get
            {
                lock (sync)
                    return appAssembly ?? (appAssembly = Android.Util.ResourceLookup.AppAssembly);
            }
            set
            {
                lock (sync)
                {
                    appAssembly = value;
                    activities = null;
                }
            }
        }

        /// <summary>The package name (manifest package). Default: the app assembly's name in lower case.</summary>
        public static string PackageName
        {
            get => packageName ?? AppAssembly?.GetName().Name.ToLowerInvariant() ?? "app.standin";
            set => packageName = value;
        }

        public static string VersionName { get; set; }

        public static int VersionCode { get; set; } = 1;

        /// <summary>The app's private data folder (/data/data/&lt;package&gt;). The host sets a
        /// fresh folder; default: a new folder under the temp folder, made on first use.</summary>
        public static string DataDirectory
        {
            get
            {
                lock (sync)
                {
                    if (dataDirectory == null)
                    {
                        dataDirectory = Path.Combine(Path.GetTempPath(), "android-app-data-" + Environment.ProcessId + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
                        Directory.CreateDirectory(dataDirectory);
                    }
                    return dataDirectory;
                }
            }
            set
            {
                lock (sync)
                {
                    dataDirectory = value;
                    if (value != null)
                        Directory.CreateDirectory(value);
                }
            }
        }

        /// <summary>A sub folder of the data folder, created when missing.</summary>
        public static Java.IO.File Folder(string relative)
        {
            var path = Path.Combine(DataDirectory, relative);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }

        /// <summary>The running Application (set by Instrumentation.NewApplication).</summary>
        public static Application Application { get; internal set; }

        /// <summary>The Java class name Android would give a managed component: its
        /// [Activity(Name)] / [Register] name, else the generated crc64 name.</summary>
        public static string JavaClassName(Type type)
        {
            var activity = type.GetCustomAttribute<ActivityAttribute>(false);
            if (!string.IsNullOrEmpty(activity?.Name))
                return activity.Name;
            var application = type.GetCustomAttribute<ApplicationAttribute>(false);
            if (!string.IsNullOrEmpty(application?.Name))
                return application.Name;
            return Java.Interop.TypeManager.GetJniName(type).Replace('/', '.');
        }

        /// <summary>The managed type of a component class name (Java name, or managed full name).</summary>
        public static Type FindComponentType(string className)
        {
            if (string.IsNullOrEmpty(className))
                return null;
            var assembly = AppAssembly;
            var found = assembly?.GetType(className, false);
            if (found != null)
                return found;
            return Activities.Select(a => a.Type).FirstOrDefault(t => JavaClassName(t) == className || t.FullName == className);
        }

        static IEnumerable<Type> AppTypes()
        {
            var assembly = AppAssembly;
            if (assembly == null)
                return Enumerable.Empty<Type>();
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        /// <summary>The class marked [Application] in the app assembly, or null.</summary>
        public static Type FindApplicationType() =>
            AppTypes().FirstOrDefault(t => !t.IsAbstract && typeof(Application).IsAssignableFrom(t) && t.GetCustomAttribute<ApplicationAttribute>(false) != null);

        /// <summary>Every activity class of the app with its [Activity] attribute (the manifest's
        /// activities).</summary>
        public static IReadOnlyList<ActivityInfo> Activities
        {
            get
            {
                lock (sync)
                {
                    if (activities == null)
                        activities = AppTypes()
                            .Where(t => !t.IsAbstract && !t.IsGenericTypeDefinition && typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>(false) != null)
                            .Select(t => GetActivityInfo(t))
                            .ToList();
                    return activities;
                }
            }
        }

        public static ActivityInfo GetActivityInfo(Type type)
        {
            var attribute = type.GetCustomAttribute<ActivityAttribute>(false);
            var flags = (ActivityInfoFlags)0;
            if (attribute?.NoHistory == true)
                flags |= ActivityInfoFlags.NoHistory;
            if (attribute?.ExcludeFromRecents == true)
                flags |= ActivityInfoFlags.ExcludeFromRecents;
            return new ActivityInfo
            {
                Name = JavaClassName(type),
                PackageName = PackageName,
                LaunchMode = attribute?.LaunchMode ?? LaunchMode.Multiple,
                ScreenOrientation = attribute?.ScreenOrientation ?? ScreenOrientation.Unspecified,
                TaskAffinity = attribute?.TaskAffinity,
                Flags = flags,
                Type = type,
                Attribute = attribute,
            };
        }

        /// <summary>The MainLauncher activity, or null.</summary>
        public static Type FindMainLauncher() => Activities.FirstOrDefault(a => a.Attribute.MainLauncher)?.Type;

        /// <summary>The activity that takes an intent: its component when it names one, else the
        /// first activity with an [IntentFilter] that matches the action, categories (an implicit
        /// intent counts as CATEGORY_DEFAULT, except the launcher's MAIN/LAUNCHER) and data
        /// (scheme, host, path / path prefix / pattern). Null when no app activity takes it.</summary>
        public static ActivityInfo ResolveActivity(Intent intent)
        {
            if (intent == null)
                return null;
            if (intent.Selector != null)
                return ResolveActivity(intent.Selector);
            if (intent.ComponentType != null)
                return typeof(Activity).IsAssignableFrom(intent.ComponentType) ? GetActivityInfo(intent.ComponentType) : null;
            if (intent.Component != null)
            {
                var type = FindComponentType(intent.Component.ClassName);
                return type == null ? null : GetActivityInfo(type);
            }
            if (intent.Package != null && intent.Package != PackageName)
                return null;
            foreach (var info in Activities)
                foreach (var filter in info.Type.GetCustomAttributes<IntentFilterAttribute>(false))
                    if (Matches(filter, intent))
                        return info;
            return null;
        }

        public static bool Matches(IntentFilterAttribute filter, Intent intent)
        {
            if (intent.Action != null && !filter.Actions.Contains(intent.Action))
                return false;
            var categories = filter.Categories ?? new string[0];
            var wanted = intent.Categories?.ToList() ?? new List<string>();
            var launcher = intent.Action == Intent.ActionMain && wanted.Contains(Intent.CategoryLauncher);
            if (!launcher && !wanted.Contains(Intent.CategoryDefault))
                wanted.Add(Intent.CategoryDefault);
            if (wanted.Any(c => !categories.Contains(c)))
                return false;
            var schemes = Join(filter.DataScheme, filter.DataSchemes);
            var data = intent.Data;
            if (data == null)
                return schemes.Count == 0;
            if (schemes.Count == 0 || !schemes.Contains(data.Scheme ?? string.Empty, StringComparer.OrdinalIgnoreCase))
                return false;
            var hosts = Join(filter.DataHost, filter.DataHosts);
            if (hosts.Count == 0)
                return true;
            if (!hosts.Any(h => h == "*" || string.Equals(h, data.Host, StringComparison.OrdinalIgnoreCase)))
                return false;
            var paths = Join(filter.DataPath, filter.DataPaths);
            var prefixes = Join(filter.DataPathPrefix, filter.DataPathPrefixes);
            var patterns = Join(filter.DataPathPattern, filter.DataPathPatterns);
            if (paths.Count == 0 && prefixes.Count == 0 && patterns.Count == 0)
                return true;
            var path = data.Path ?? string.Empty;
            return paths.Contains(path)
                || prefixes.Any(p => path.StartsWith(p, StringComparison.Ordinal))
                || patterns.Any(p => System.Text.RegularExpressions.Regex.IsMatch(path, "^" + System.Text.RegularExpressions.Regex.Escape(p).Replace("\\.\\*", ".*").Replace("\\*", "*") + "$"));
        }

        static List<string> Join(string one, string[] many)
        {
            var list = new List<string>();
            if (!string.IsNullOrEmpty(one))
                list.Add(one);
            if (many != null)
                list.AddRange(many.Where(s => !string.IsNullOrEmpty(s)));
            return list;
        }
    }
}
