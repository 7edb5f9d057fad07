using System;
using System.IO;
using AndroidHost;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>Job 28: the start-up prompts on Home after the configured launches (app-config.json:
    /// three crash-free launches and account syncs for the review, three launches with an update
    /// pending for the update), as alice.morgan signs in again after each restart.</summary>
    [Collection(AppCollection.Name)]
    public class StartupPromptTests
    {
        const string StorePage = "-> external intent: android.intent.action.VIEW market://details?id=co.uk.solsavia";

        readonly StringWriter _screen = new StringWriter();

        /// <summary>A first start and sign-in, the data protection statement read.</summary>
        HostRunner FirstSignIn(params string[] before)
        {
            var runner = HostRunner.Start(_screen, new StringWriter());
            foreach (var command in before)
                runner.Run(command);
            runner.Run("tap BtnSkip");
            runner.Run("tap logged_out_login_button");
            runner.Run("type Username alice.morgan");
            runner.Run("type Password Solsa2026!");
            runner.Run("tap \"Log in\"");
            Support.Waits.PastSignInPrompts(runner);
            runner.Run("dialog OK");
            return runner;
        }

        /// <summary>Closes and reopens the app and signs in again; the screen printed since.</summary>
        string RestartAndSignIn(HostRunner runner)
        {
            _screen.GetStringBuilder().Clear();
            runner.Run("restart");
            runner.Run("type Password Solsa2026!");
            runner.Run("tap \"Log in\"");
            Support.Waits.PastSignInPrompts(runner);
            runner.Run("screen");
            return Shown();
        }

        /// <summary>The screen printed after the last command.</summary>
        string Shown()
        {
            var text = _screen.ToString();
            return text.Substring(text.LastIndexOf("\n> ", StringComparison.Ordinal) + 1);
        }

        [Fact]
        public void ReviewPromptComesAfterTheConfiguredLaunchesAndRatingOpensTheStorePageOnce()
        {
            var runner = FirstSignIn();
            using (runner.Server)
            {
                Assert.DoesNotContain("Enjoying the app?", RestartAndSignIn(runner));
                var third = RestartAndSignIn(runner);
                Assert.DoesNotContain("Enjoying the app?", third);
                Assert.DoesNotContain("UpdateOverlayView", third);

                Assert.Contains("Enjoying the app?", RestartAndSignIn(runner));
                runner.Run("dialog Rate the app");
                Assert.Contains(StorePage, Shown());

                Assert.DoesNotContain("Enjoying the app?", RestartAndSignIn(runner));
            }
        }

        [Fact]
        public void UpdatePromptComesWhenTheStoreOffersANewerVersionAndUpdateOpensTheStorePage()
        {
            var runner = FirstSignIn("store version 2");
            using (runner.Server)
            {
                Assert.DoesNotContain("UpdateOverlayView", RestartAndSignIn(runner));

                var third = RestartAndSignIn(runner);
                Assert.Contains("UpdateOverlayView", third);
                Assert.Contains("LabelUpdateOverlayHeader  TextView  \"Update available\"", third);
                runner.Run("tap Update");
                Assert.Contains(StorePage, Shown());
                Assert.DoesNotContain("UpdateOverlayView", Shown());
            }
        }
    }
}
