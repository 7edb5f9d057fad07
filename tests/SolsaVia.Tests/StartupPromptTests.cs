using SolsaVia.Tests.Support;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>The start-up prompts on Home after the configured launches (app-config.json:
    /// three crash-free launches and account syncs for the review, three launches with an update
    /// pending for the update), as alice.morgan signs in again after each restart.</summary>
    [Collection(AppCollection.Name)]
    public class StartupPromptTests
    {
        const string StorePage = "-> external intent: android.intent.action.VIEW market://details?id=co.uk.solsavia";

        /// <summary>A first start and sign-in (the data protection statement read).</summary>
        static Session FirstSignIn(params string[] before)
        {
            var app = new Session(before);
            app.Run("tap BtnSkip", "tap logged_out_login_button");
            app.SignIn("alice.morgan");
            return app;
        }

        /// <summary>Closes and reopens the app and signs in again; the screen printed since.</summary>
        static string RestartAndSignIn(Session app)
        {
            app.Since();
            app.Run("restart", "type Password Solsa2026!", "tap \"Log in\"");
            Waits.PastSignInPrompts(app.Runner);
            app.Run("screen");
            return app.Since();
        }

        [Fact]
        public void ReviewPromptComesAfterTheConfiguredLaunchesAndRatingOpensTheStorePageOnce()
        {
            using (var app = FirstSignIn())
            {
                Assert.DoesNotContain("Enjoying the app?", RestartAndSignIn(app));
                var third = RestartAndSignIn(app);
                Assert.DoesNotContain("Enjoying the app?", third);
                Assert.DoesNotContain("UpdateOverlayView", third);

                Assert.Contains("Enjoying the app?", RestartAndSignIn(app));
                Assert.Contains(StorePage, app.Run("dialog Rate the app"));

                Assert.DoesNotContain("Enjoying the app?", RestartAndSignIn(app));
            }
        }

        [Fact]
        public void UpdatePromptComesWhenTheStoreOffersANewerVersionAndUpdateOpensTheStorePage()
        {
            using (var app = FirstSignIn("store version 2"))
            {
                Assert.DoesNotContain("UpdateOverlayView", RestartAndSignIn(app));

                var third = RestartAndSignIn(app);
                Assert.Contains("UpdateOverlayView", third);
                Assert.Contains("LabelUpdateOverlayHeader  TextView  \"Update available\"", third);
                var updated = app.Run("tap Update");
                Assert.Contains(StorePage, updated);
                Assert.DoesNotContain("UpdateOverlayView", updated);
            }
        }
    }
}
