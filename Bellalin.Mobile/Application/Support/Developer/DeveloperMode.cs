using System;

namespace Bellalin.Mobile.Application.Support.Developer
{
    /// <summary>
    /// Developer mode is on in debug builds of the framework, or when the environment variable
    /// BELLALIN_DEVELOPER_MODE is "true".
    /// </summary>
    public static class DeveloperMode
    {
        private const string EnvironmentVariable = "BELLALIN_DEVELOPER_MODE";

        public static bool IsActive
        {
            get
            {
#if DEBUG
                return true;
#else
                return string.Equals(Environment.GetEnvironmentVariable(EnvironmentVariable), "true", StringComparison.OrdinalIgnoreCase);
#endif
            }
        }

        public static void IfActive(Action action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            if (IsActive)
                action();
        }
    }
}
