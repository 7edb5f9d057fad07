// Stand-in of the runtime's type map (host stand-in, plain): Java class names to managed types,
// from [Register] attributes and the packages that each assembly's __TypeRegistrations adds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Java.Interop
{
    public static class TypeManager
    {
        static readonly object sync = new object();
        static readonly Dictionary<string, List<Type>> registered = new Dictionary<string, List<Type>>();
        static readonly Dictionary<string, List<Converter<string, Type>>> packages = new Dictionary<string, List<Converter<string, Type>>>();
        static readonly HashSet<Assembly> scanned = new HashSet<Assembly>();

        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
            lock (sync)
                for (var i = 0; i < packages.Length; i++)
                {
                    if (!TypeManager.packages.TryGetValue(packages[i], out var list))
                        TypeManager.packages[packages[i]] = list = new List<Converter<string, Type>>();
                    list.Add(lookups[i]);
                }
        }

        /// <summary>Finds "javaType:Managed.Type" in a sorted mapping table; '/' in the managed
        /// part stands for a nested type.</summary>
        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            int low = 0, high = mappings.Length - 1;
            while (low <= high)
            {
                var middle = (low + high) / 2;
                var entry = mappings[middle];
                var colon = entry.IndexOf(':');
                var compare = string.CompareOrdinal(entry.Substring(0, colon), javaType);
                if (compare == 0)
                    return entry.Substring(colon + 1).Replace('/', '+');
                if (compare < 0)
                    low = middle + 1;
                else
                    high = middle - 1;
            }
            return null;
        }

        /// <summary>The managed types bound to a Java class, classes before interfaces.</summary>
        public static IEnumerable<Type> GetManagedTypes(string jniName)
        {
            ScanLoadedAssemblies();
            var found = new List<Type>();
            lock (sync)
            {
                var slash = jniName.LastIndexOf('/');
                if (slash > 0 && packages.TryGetValue(jniName.Substring(0, slash), out var lookups))
                    found.AddRange(lookups.Select(lookup => lookup(jniName)).Where(t => t != null));
                if (registered.TryGetValue(jniName, out var types))
                    found.AddRange(types);
            }
            return found.Distinct().OrderBy(t => t.IsInterface).ToList();
        }

        public static string GetJniName(Type type)
        {
            var register = type.GetCustomAttribute<RegisterAttribute>(false);
            if (register != null)
                return register.Name;
            // Types without [Register] get a "crc64" package name here, but the hash is a
            // multiply-and-xor loop over "namespace:assembly", not the CRC64 that
            // Xamarin.Android's tooling computes, so these names need not match the ones a real
            // build generates.
            ulong hash = 14695981039346656037;
            foreach (var c in type.Namespace + ":" + type.Assembly.GetName().Name)
                hash = (hash ^ c) * 1099511628211;
            return "crc64" + hash.ToString("x16") + "/" + type.Name;
        }

        /// <summary>A bound Java type, as opposed to managed code that gets a callable wrapper.</summary>
        public static bool IsBinding(Type type)
        {
            var register = type.GetCustomAttribute<RegisterAttribute>(false);
            return register != null && (register.DoNotGenerateAcw || type.IsInterface);
        }

        /// <summary>Reads the [Register] attributes of every loaded assembly once, and runs each
        /// assembly's Java.Interop.__TypeRegistrations.RegisterPackages, as the runtime does at
        /// start.</summary>
        static void ScanLoadedAssemblies()
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                lock (sync)
                    if (assembly.IsDynamic || !scanned.Add(assembly))
                        continue;
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (var type in types)
                {
                    var register = type.GetCustomAttribute<RegisterAttribute>(false);
                    if (register == null)
                        continue;
                    lock (sync)
                    {
                        if (!registered.TryGetValue(register.Name, out var list))
                            registered[register.Name] = list = new List<Type>();
                        list.Add(type);
                    }
                }
                assembly.GetType("Java.Interop.__TypeRegistrations", false)
                    ?.GetMethod("RegisterPackages", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)
                    ?.Invoke(null, null);
            }
        }
    }
}
