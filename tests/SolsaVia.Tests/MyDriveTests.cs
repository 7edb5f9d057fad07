/*
 * Drives the app on the host runner through MyDrive for alice.morgan, checking both the screens
 * and the server's log. The helpers build on each other: SignedInAsAlice waits for the home card,
 * ToPrerequisites walks the intro and terms, AnswerPrerequisites answers each permission prompt in
 * turn, and Activated chains all three and waits for the dashboard entry. The failure tests stop
 * the runner's server partway through a flow. They then run "screen" up to 20 times until a dialog
 * shows, because the error arrives asynchronously, and answer that dialog.
 */
using System.Linq;
using SolsaVia.Tests.Support;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>MyDrive on alice's online motor policy on the host runner, from the home
    /// card through activation (the system's permission dialogs answered by `permission`), the
    /// dashboard with the server's journeys and tips, journey and tip details, to switching it off.</summary>
    [Collection(AppCollection.Name)]
    public class MyDriveTests
    {
        /// <summary>
        /// The home card's exact title; tests wait for it and tap it by this text, so a changed
        /// label breaks every test here.
        /// </summary>
        const string Card = "Get rewarded for safe driving";

        /// <summary>
        /// Returns only once the card is on screen, so each caller starts on the home hub with
        /// MyDrive not yet active.
        /// </summary>
        static Session SignedInAsAlice()
        {
            var app = Session.SignedIn("alice.morgan");
            app.Until(Card);
            return app;
        }

        /// <summary>From the card through the intro pages and terms to the first prerequisite.</summary>
        static void ToPrerequisites(Session app)
        {
            // The order is required: two Next taps page through the intro, Start opens the terms,
            // and the checkbox must be ticked before "Get started" moves on.
            app.Run($"tap \"{Card}\"", "tap Next", "tap Next", "tap Start", "tap \"I have read and agree to the MyDrive terms of use and privacy policy\"");
            app.Run("tap \"Get started\"");
        }

        /// <summary>Allows every prerequisite but the phone's state; the last answer activates.</summary>
        static void AnswerPrerequisites(Session app, bool answerBatteryOptimisation = true)
        {
            // The answers follow the views in order: location, background location via Settings,
            // then physical activity. "Don't allow" declines the phone state, and "Go to settings"
            // raises the battery prompt.
            app.Run("tap \"Turn on location\"", "permission allow", "tap \"Go to Settings\"", "permission allow",
                "tap \"Allow physical activity\" 1", "permission allow", "tap \"Don't allow\"", "tap \"Go to settings\"");
            // Leaving the battery prompt unanswered lets a caller stop the server first, because
            // that last answer is what sends activation to the server.
            if (answerBatteryOptimisation)
                app.Run("permission allow");
        }

        static Session Activated()
        {
            var app = SignedInAsAlice();
            ToPrerequisites(app);
            AnswerPrerequisites(app);
            // Repeats "back" until the "Your MyDrive" entry appears, leaving the caller on the
            // home hub with MyDrive active.
            app.RunUntil("back", "Your MyDrive");
            return app;
        }

        [Fact]
        public void HomeCardOffersMyDriveAndLeadsToItsIntroPages()
        {
            using (var app = SignedInAsAlice())
            {
                Assert.Contains("Turn on MyDrive to track your journeys", app.Since());
                app.Run($"tap \"{Card}\"");
                Assert.Equal("MyDriveOnboardingView", app.Top);
                app.Run("tap Next", "tap Next");
                Assert.Contains("Button  \"Start\"", app.Since());

                // Closing the intro abandons onboarding and returns to the hub.
                app.Run("tap buttonNavigationClose");
                Assert.StartsWith("NavigationHubView", app.Top);
            }
        }

        [Fact]
        public void ActivationAsksEachPrerequisiteInTheSystemsDialogAndTheServerRegistersThisDevice()
        {
            using (var app = SignedInAsAlice())
            {
                ToPrerequisites(app);
                // Get started stays disabled until the terms are accepted.
                Assert.Equal("LocationPermissionView", app.Top);
                app.Run("tap \"Turn on location\"");
                Assert.Contains("[system] \"Allow co.uk.solsavia: android.permission.ACCESS_FINE_LOCATION", app.Since());
                app.Run("permission allow");
                Assert.Equal("LocationAlwaysPermissionView", app.Top);
                app.Run("tap \"Go to Settings\"", "permission allow", "tap \"Allow physical activity\" 1", "permission allow");
                Assert.Equal("PhoneStatePermissionView", app.Top);
                app.Run("tap \"Don't allow\"", "tap \"Go to settings\"");
                Assert.Contains("[system] \"Let co.uk.solsavia always run in the background?\"", app.Since());
                app.Run("permission allow");

                // The holding view shows while the server registers the device, and the server log
                // line proves the request arrived.
                Assert.Equal("MyDriveActivationHoldingView", app.Top);
                Assert.Contains("Setting up MyDrive", app.Since());
                Assert.Contains("MyDrive activated for alice.morgan on device", app.ServerLog);
                app.RunUntil("back", "Your MyDrive");
            }
        }

        [Fact]
        public void TermsMustBeAcceptedBeforeGettingStarted()
        {
            using (var app = SignedInAsAlice())
            {
                app.Run($"tap \"{Card}\"", "tap Next", "tap Next", "tap Start", "tap \"Get started\"");
                Assert.Equal("MyDriveTermsAndConditionsView", app.Top);
                Assert.Contains("CheckBox  \"[ ]", app.Since());

                // The terms' links open the bundled pages.
                app.Run("tap \"terms of use\"");
                Assert.Contains("page  \"MyDrive terms of use", app.Since());
                app.Run("back", "tap \"privacy policy\"");
                Assert.Contains("page  \"MyDrive privacy notice", app.Since());
            }
        }

        [Fact]
        public void ActivationThatCannotReachTheServerShowsTheErrorAndReturnsHome()
        {
            var app = SignedInAsAlice();
            ToPrerequisites(app);
            AnswerPrerequisites(app, answerBatteryOptimisation: false);
            // The server is stopped before the final permission answer, so the activation request
            // it triggers cannot be delivered.
            app.Runner.Server.Dispose();
            app.Run("permission allow");
            // Polls at most 20 screens for any showing dialog. If none appears in time, the
            // asserts below still run against whatever screen is on top.
            for (var look = 0; look < 20 && !app.Runner.Host.DialogsOf(app.Runner.Host.TopActivity).Any(d => d.IsShowing); look++)
                app.Run("screen");

            // The app stays on the battery view behind the error dialog, and OK takes it back to
            // the hub.
            Assert.Equal("BatteryOptimizationView", app.Top);
            app.Run("dialog OK");
            Assert.StartsWith("NavigationHubView", app.Top);
        }

        [Fact]
        public void DashboardShowsProgressJourneysAndTipsFromTheServerAndAMissingPermissionCanBeFixed()
        {
            using (var app = Activated())
            {
                app.Since();
                app.RunUntil("tap \"Your MyDrive\"", "miles driven");
                var overview = app.Since();
                // alice's three journeys: 12,874.8 + 40,233.6 + 5,632.7 metres; in MyDrive for 110 days.
                Assert.Contains("\"37 miles driven\"", overview);
                Assert.Contains("\"110 days completed\"", overview);
                Assert.Contains("phone activity is turned off", overview);

                // "Fix this" raises the phone-activity prompt, and allowing it clears the warning
                // from the dashboard.
                app.Run("tap \"Fix this\"");
                app.Since();
                app.Run("permission allow");
                Assert.DoesNotContain("Fix this", app.Since());

                app.Run("tap Journeys 1");
                var journeys = app.Since();
                // Each journey converts from metres at 1,609.344 per mile: 12,874.8 gives 8.0,
                // 40,233.6 gives 25.0 and 5,632.7 gives 3.5. Their sum, 58,741.1 m, is about
                // 36.50003 miles, which the overview shows as 37.
                Assert.Contains("\"8.0 miles\"", journeys);
                Assert.Contains("\"25.0 miles\"", journeys);
                Assert.Contains("\"3.5 miles\"", journeys);

                app.Run("tap Insights");
                var insights = app.Since();
                Assert.Contains("\"Leave your phone alone\"", insights);
                // With scores, the populated group shows and the no-score group does not.
                Assert.Contains("my_drive_insights_populated_group", insights);
                Assert.DoesNotContain("my_drive_insights_no_score_group", insights);
            }
        }

        [Fact]
        public void DrivingDataThatCannotBeHadShowsTheErrorAndReturnsHome()
        {
            var app = Activated();
            // With the server gone, opening the dashboard cannot load driving data.
            app.Runner.Server.Dispose();
            app.Run("tap \"Your MyDrive\"");
            // Waits only for a dialog offering OK, so another showing dialog does not end the wait
            // early.
            for (var look = 0; look < 20 && !app.Runner.Host.DialogsOf(app.Runner.Host.TopActivity).Any(d => d.IsShowing && d.ButtonTexts.Contains("OK")); look++)
                app.Run("screen");

            app.Run("dialog OK");
            Assert.StartsWith("NavigationHubView", app.Top);
        }

        [Fact]
        public void JourneyOpensOnTheMapAndATipPagesThroughItsDetails()
        {
            using (var app = Activated())
            {
                app.Since();
                app.RunUntil("tap \"Your MyDrive\"", "miles driven");
                app.Run("tap \"How is my score calculated?\" 1");
                Assert.Contains("page  \"How is my score calculated? Each journey gets a score", app.Since());
                app.Run("back", "tap Journeys 1", "item my_drive_journeys_tab_recycler_view 0");
                Assert.Equal("JourneyDetailView", app.Top);
                // Waits for the map's route of 8 points; no dialog since then means the journey's
                // detail loaded without an error.
                app.Until("line of 8 points");
                Assert.DoesNotContain("[dialog]", app.Since());

                app.Run("back", "tap Insights", "tap \"Leave your phone alone\"");
                Assert.Equal("MyDriveInsightDetailView", app.Top);
                Assert.Contains("Picking up your phone while driving", app.Since());
                // The tip has three pages, so two Next taps reach the last one, which has no Next
                // button.
                app.Run("tap Next");
                app.Since();
                app.Run("tap Next");
                var last = app.Since();
                Assert.Contains("against the law", last);
                Assert.DoesNotContain("Button  \"Next\"", last);
            }
        }

        [Fact]
        public void SwitchingMyDriveOffInSettingsDeactivatesItOnTheServerAndLogsOut()
        {
            using (var app = Activated())
            {
                app.Run("tap nav_hub_more", "tap MyDrive", "tap FAQs");
                // FAQs opens the MyDrive FAQ address in a web view rather than a bundled page.
                Assert.Contains("-> web view loads: https://mydrive.solsavia.example/faq", app.Since());
                // The first tap opens the deactivate view and the second asks for confirmation.
                // Answering No leaves the user on the deactivate view.
                app.Run("back", "tap \"Turn off MyDrive\"", "tap \"Turn off MyDrive\" 1", "dialog No");
                Assert.Equal("MyDriveDeactivateView", app.Top);
                app.Run("tap \"Turn off MyDrive\" 1", "dialog Yes");

                // Confirming deactivates MyDrive on the server and signs the user out. Signing in
                // again shows the card once more, because MyDrive is off.
                Assert.Equal("AppLoggedOutView", app.Top);
                Assert.Contains("MyDrive deactivated for alice.morgan", app.ServerLog);
                // Onboarding starts again after the next sign-in.
                app.Run("tap logged_out_login_button", "type Password Solsa2026!", "tap \"Log in\"");
                Waits.PastSignInPrompts(app.Runner);
                app.Until(Card);
            }
        }

        [Fact]
        public void SwitchingOffWithoutTheServerShowsTheErrorAndStaysSignedIn()
        {
            var app = Activated();
            app.Run("tap nav_hub_more", "tap MyDrive", "tap \"Turn off MyDrive\"");
            // The server is stopped after the deactivate view opens but before confirming, so the
            // deactivation request fails.
            app.Runner.Server.Dispose();
            app.Run("tap \"Turn off MyDrive\" 1", "dialog Yes");
            for (var look = 0; look < 20 && !app.Runner.Host.DialogsOf(app.Runner.Host.TopActivity).Any(d => d.IsShowing && d.ButtonTexts.Contains("OK")); look++)
                app.Run("screen");

            app.Run("dialog OK");
            // After OK the app stays on the deactivate view, still signed in, unlike the logout in
            // the successful case.
            Assert.Equal("MyDriveDeactivateView", app.Top);
        }
    }
}
