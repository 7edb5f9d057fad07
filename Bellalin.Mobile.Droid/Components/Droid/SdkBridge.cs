using System;
using System.Collections.Generic;
using System.Reflection;

namespace Bellalin.Mobile.Components.Droid
{
    /// <summary>
    /// Calls into the vendor SDKs the app ships (the Adobe ACPCore stand-in, assembly Sdks) when
    /// they are loaded in the process; this assembly does not reference them.
    /// </summary>
    internal static class SdkBridge
    {
        private static Type FindType(string fullName)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                var type = assembly.GetType(fullName, false);
                if (type != null)
                    return type;
            }
            try
            {
                return Type.GetType(fullName + ", Sdks", false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static bool InvokeStatic(string typeName, string methodName, params object[] arguments)
        {
            var type = FindType(typeName);
            var method = type?.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static, null,
                Array.ConvertAll(arguments, a => a?.GetType() ?? typeof(object)), null);
            if (method == null && type != null)
            {
                foreach (var candidate in type.GetMethods(BindingFlags.Public | BindingFlags.Static))
                {
                    if (candidate.Name == methodName && candidate.GetParameters().Length == arguments.Length)
                    {
                        method = candidate;
                        break;
                    }
                }
            }
            if (method == null)
                return false;
            method.Invoke(null, arguments);
            return true;
        }

        public static void TrackAction(string name, IDictionary<string, string> contextData)
            => InvokeStatic("Com.Adobe.Marketing.Mobile.ACPCore", "TrackAction", name, contextData);

        public static void TrackState(string name, IDictionary<string, string> contextData)
            => InvokeStatic("Com.Adobe.Marketing.Mobile.ACPCore", "TrackState", name, contextData);
    }
}
