// Stand-in of android.os.PowerManager (host stand-in, plain): whether an app is exempt from battery
// optimisation, which the user decides in the system's dialog (InProcessActivityHost).
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/PowerManager", DoNotGenerateAcw = true)]
    public class PowerManager : Java.Lang.Object
    {
        internal static readonly PowerManager Instance = new PowerManager();
        static readonly HashSet<string> exempt = new HashSet<string>();

        protected PowerManager()
        {
        }

        public virtual bool IsIgnoringBatteryOptimizations(string packageName)
        {
            lock (exempt)
                return exempt.Contains(packageName ?? string.Empty);
        }

        /// <summary>What the user chose for a package (stand-in addition); a fresh install is optimised.</summary>
        public static void SetIgnoringBatteryOptimizations(string packageName, bool ignoring)
        {
            lock (exempt)
            {
                if (ignoring)
                    exempt.Add(packageName);
                else
                    exempt.Remove(packageName);
            }
        }
    }
}
