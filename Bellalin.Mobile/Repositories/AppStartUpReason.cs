namespace Bellalin.Mobile.Repositories
{
    public enum AppStartUpReason
    {
        None = 0,
        /// <summary>The app was opened to show a link: the start screens leave the route to the link.</summary>
        DeepLink = 1,
        /// <summary>A tapped push carried a deep link: it opens once the user has signed in.</summary>
        Deeplink = 2
    }
}
