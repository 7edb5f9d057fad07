// Plain stand-in of the Adobe Experience Platform SDK (ACPLifecycle and ACPSignal,
// Com.Adobe.Marketing.Mobile): registering records the extension and nothing more.
namespace Com.Adobe.Marketing.Mobile
{
    public static class ACPLifecycle
    {
        public static void RegisterExtension() => ACPCore.RegisterExtension(nameof(ACPLifecycle));

        public static string ExtensionVersion() => "stand-in";
    }

    public static class ACPSignal
    {
        public static void RegisterExtension() => ACPCore.RegisterExtension(nameof(ACPSignal));

        public static string ExtensionVersion() => "stand-in";
    }
}
