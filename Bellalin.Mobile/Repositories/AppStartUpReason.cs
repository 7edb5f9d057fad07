namespace Bellalin.Mobile.Repositories
{
    public enum AppStartUpReason
    {
        None = 0,
        DeepLink = 1,
        // Older spelling, kept as the same value.
        Deeplink = DeepLink
    }
}
