// Plain stand-in of the Adobe Experience Platform SDK (ACPIdentity, Com.Adobe.Marketing.Mobile): the
// identity service is not here, so no visitor information is known.
namespace Com.Adobe.Marketing.Mobile
{
    public static class ACPIdentity
    {
        public static void RegisterExtension() => ACPCore.RegisterExtension(nameof(ACPIdentity));

        public static string ExtensionVersion() => "stand-in";

        /// <summary>Answers with the URL unchanged: there is no visitor information to append.</summary>
        public static void AppendVisitorInfoForURL(string baseURL, IAdobeCallback callback)
            => callback?.Call(baseURL == null ? null : new Java.Lang.String(baseURL));

        /// <summary>Answers with an empty query: there is no visitor information.</summary>
        public static void GetUrlVariables(IAdobeCallback callback) => callback?.Call(new Java.Lang.String(string.Empty));

        /// <summary>Answers null: no Experience Cloud id is issued without the service.</summary>
        public static void GetExperienceCloudId(IAdobeCallback callback) => callback?.Call(null);
    }
}
