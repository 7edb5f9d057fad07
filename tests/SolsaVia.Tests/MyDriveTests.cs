using System.IO;
using System.Linq;
using AndroidHost;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>Jobs 73-77: MyDrive on alice's online motor policy on the host runner, from the home
    /// card through activation (the system's permission dialogs answered by `permission`), the
    /// dashboard with the server's journeys and tips, journey and tip details, to switching it off.</summary>
    [Collection(AppCollection.Name)]
    public class MyDriveTests
    {
        const string Card = "Get rewarded for safe driving";

        static HostRunner SignedInAsAlice(StringWriter screen, StringWriter serverLog)
        {
            var runner = HostRunner.Start(screen, serverLog);
            runner.Run("tap BtnSkip");
            runner.Run("tap logged_out_login_button");
            runner.Run("type Username alice.morgan");
            runner.Run("type Password Solsa2026!");
            runner.Run("tap \"Log in\"");
            Support.Waits.PastSignInPrompts(runner);
            WaitFor(runner, screen, Card);
            return runner;
        }

        /// <summary>Looks again, as a user would, until the screen shows the text.</summary>
        static void WaitFor(HostRunner runner, StringWriter screen, string text)
        {
            for (var look = 0; look < 40 && !Since(screen, false).Contains(text); look++)
                runner.Run("screen");
            Assert.Contains(text, Since(screen, false));
        }

        /// <summary>What the screen printed since the last call (the last screen when peeking).</summary>
        static string Since(StringWriter screen, bool clear = true)
        {
            var text = screen.ToString();
            if (clear)
                screen.GetStringBuilder().Clear();
            return clear ? text : text.Substring(System.Math.Max(0, text.LastIndexOf("\n==")));
        }

        static string Top(HostRunner runner) => runner.Host.TopActivity?.GetType().Name;

        /// <summary>From the card through the intro pages and terms to the first prerequisite.</summary>
        static void ToPrerequisites(HostRunner runner)
        {
            runner.Run($"tap \"{Card}\"");
            runner.Run("tap Next");
            runner.Run("tap Next");
            runner.Run("tap Start");
            runner.Run("tap \"I have read and agree to the MyDrive terms of use and privacy policy\"");
            runner.Run("tap \"Get started\"");
        }

        /// <summary>Allows every prerequisite but the phone's state; the last answer activates.</summary>
        static void AnswerPrerequisites(HostRunner runner, bool answerBatteryOptimisation = true)
        {
            foreach (var step in new[] { "tap \"Turn on location\"", "permission allow", "tap \"Go to Settings\"", "permission allow",
                         "tap \"Allow physical activity\" 1", "permission allow", "tap \"Don't allow\"", "tap \"Go to settings\"" })
                runner.Run(step);
            if (answerBatteryOptimisation)
                runner.Run("permission allow");
        }

        static HostRunner Activated(StringWriter screen, StringWriter serverLog)
        {
            var runner = SignedInAsAlice(screen, serverLog);
            ToPrerequisites(runner);
            AnswerPrerequisites(runner);
            runner.Run("back");
            WaitFor(runner, screen, "Your MyDrive");
            return runner;
        }

        [Fact]
        public void HomeCardOffersMyDriveAndLeadsToItsIntroPages()
        {
            var screen = new StringWriter();
            var runner = SignedInAsAlice(screen, new StringWriter());
            using (runner.Server)
            {
                Assert.Contains("Turn on MyDrive to track your journeys", Since(screen));
                runner.Run($"tap \"{Card}\"");
                Assert.Equal("MyDriveOnboardingView", Top(runner));
                runner.Run("tap Next");
                runner.Run("tap Next");
                Assert.Contains("Button  \"Start\"", Since(screen));

                runner.Run("tap buttonNavigationClose");
                Assert.StartsWith("NavigationHubView", Top(runner));
            }
        }

        [Fact]
        public void ActivationAsksEachPrerequisiteInTheSystemsDialogAndTheServerRegistersThisDevice()
        {
            var screen = new StringWriter();
            var serverLog = new StringWriter();
            var runner = SignedInAsAlice(screen, serverLog);
            using (runner.Server)
            {
                ToPrerequisites(runner);
                // Get started stays disabled until the terms are accepted.
                Assert.Equal("LocationPermissionView", Top(runner));
                runner.Run("tap \"Turn on location\"");
                Assert.Contains("[system] \"Allow co.uk.solsavia: android.permission.ACCESS_FINE_LOCATION", Since(screen));
                runner.Run("permission allow");
                Assert.Equal("LocationAlwaysPermissionView", Top(runner));
                runner.Run("tap \"Go to Settings\"");
                runner.Run("permission allow");
                runner.Run("tap \"Allow physical activity\" 1");
                runner.Run("permission allow");
                Assert.Equal("PhoneStatePermissionView", Top(runner));
                runner.Run("tap \"Don't allow\"");
                runner.Run("tap \"Go to settings\"");
                Assert.Contains("[system] \"Let co.uk.solsavia always run in the background?\"", Since(screen));
                runner.Run("permission allow");

                Assert.Equal("MyDriveActivationHoldingView", Top(runner));
                Assert.Contains("Setting up MyDrive", Since(screen));
                Assert.Contains("MyDrive activated for alice.morgan on device", serverLog.ToString());
                runner.Run("back");
                WaitFor(runner, screen, "Your MyDrive");
            }
        }

        [Fact]
        public void TermsMustBeAcceptedBeforeGettingStarted()
        {
            var screen = new StringWriter();
            var runner = SignedInAsAlice(screen, new StringWriter());
            using (runner.Server)
            {
                runner.Run($"tap \"{Card}\"");
                runner.Run("tap Next");
                runner.Run("tap Next");
                runner.Run("tap Start");
                runner.Run("tap \"Get started\"");
                Assert.Equal("MyDriveTermsAndConditionsView", Top(runner));
                Assert.Contains("CheckBox  \"[ ]", Since(screen));

                // The terms' links open the bundled pages.
                runner.Run("tap \"terms of use\"");
                Assert.Contains("page  \"MyDrive terms of use", Since(screen));
                runner.Run("back");
                runner.Run("tap \"privacy policy\"");
                Assert.Contains("page  \"MyDrive privacy notice", Since(screen));
            }
        }

        [Fact]
        public void ActivationThatCannotReachTheServerShowsTheErrorAndReturnsHome()
        {
            var screen = new StringWriter();
            var runner = SignedInAsAlice(screen, new StringWriter());
            ToPrerequisites(runner);
            AnswerPrerequisites(runner, answerBatteryOptimisation: false);
            runner.Server.Dispose();
            runner.Run("permission allow");
            for (var look = 0; look < 20 && !runner.Host.DialogsOf(runner.Host.TopActivity).Any(d => d.IsShowing); look++)
                runner.Run("screen");

            Assert.Equal("BatteryOptimizationView", Top(runner));
            runner.Run("dialog OK");
            Assert.StartsWith("NavigationHubView", Top(runner));
        }

        [Fact]
        public void DashboardShowsProgressJourneysAndTipsFromTheServerAndAMissingPermissionCanBeFixed()
        {
            var screen = new StringWriter();
            var runner = Activated(screen, new StringWriter());
            using (runner.Server)
            {
                Since(screen);
                runner.Run("tap \"Your MyDrive\"");
                WaitFor(runner, screen, "miles driven");
                var overview = Since(screen);
                // alice's three journeys: 12,874.8 + 40,233.6 + 5,632.7 metres; in MyDrive for 110 days.
                Assert.Contains("\"37 miles driven\"", overview);
                Assert.Contains("\"110 days completed\"", overview);
                Assert.Contains("phone activity is turned off", overview);

                runner.Run("tap \"Fix this\"");
                Since(screen);
                runner.Run("permission allow");
                Assert.DoesNotContain("Fix this", Since(screen));

                runner.Run("tap Journeys 1");
                var journeys = Since(screen);
                Assert.Contains("\"8.0 miles\"", journeys);
                Assert.Contains("\"25.0 miles\"", journeys);
                Assert.Contains("\"3.5 miles\"", journeys);

                runner.Run("tap Insights");
                Assert.Contains("\"Leave your phone alone\"", Since(screen));
            }
        }

        [Fact]
        public void DrivingDataThatCannotBeHadShowsTheErrorAndReturnsHome()
        {
            var screen = new StringWriter();
            var runner = Activated(screen, new StringWriter());
            runner.Server.Dispose();
            runner.Run("tap \"Your MyDrive\"");
            for (var look = 0; look < 20 && !runner.Host.DialogsOf(runner.Host.TopActivity).Any(d => d.IsShowing && d.ButtonTexts.Contains("OK")); look++)
                runner.Run("screen");

            runner.Run("dialog OK");
            Assert.StartsWith("NavigationHubView", Top(runner));
        }

        [Fact]
        public void JourneyOpensOnTheMapAndATipPagesThroughItsDetails()
        {
            var screen = new StringWriter();
            var runner = Activated(screen, new StringWriter());
            using (runner.Server)
            {
                Since(screen);
                runner.Run("tap \"Your MyDrive\"");
                WaitFor(runner, screen, "miles driven");
                runner.Run("tap \"How is my score calculated?\" 1");
                Assert.Contains("page  \"How is my score calculated? Each journey gets a score", Since(screen));
                runner.Run("back");
                runner.Run("tap Journeys 1");
                runner.Run("item my_drive_journeys_tab_recycler_view 0");
                Assert.Equal("JourneyDetailView", Top(runner));
                WaitFor(runner, screen, "line of 8 points");
                Assert.DoesNotContain("[dialog]", Since(screen));

                runner.Run("back");
                runner.Run("tap Insights");
                runner.Run("tap \"Leave your phone alone\"");
                Assert.Equal("MyDriveInsightDetailView", Top(runner));
                Assert.Contains("Picking up your phone while driving", Since(screen));
                runner.Run("tap Next");
                Since(screen);
                runner.Run("tap Next");
                var last = Since(screen);
                Assert.Contains("against the law", last);
                Assert.DoesNotContain("Button  \"Next\"", last);
            }
        }

        [Fact]
        public void SwitchingMyDriveOffInSettingsDeactivatesItOnTheServerAndLogsOut()
        {
            var screen = new StringWriter();
            var serverLog = new StringWriter();
            var runner = Activated(screen, serverLog);
            using (runner.Server)
            {
                runner.Run("tap nav_hub_more");
                runner.Run("tap MyDrive");
                runner.Run("tap FAQs");
                Assert.Contains("-> web view loads: https://mydrive.solsavia.example/faq", Since(screen));
                runner.Run("back");
                runner.Run("tap \"Turn off MyDrive\"");
                runner.Run("tap \"Turn off MyDrive\" 1");
                runner.Run("dialog No");
                Assert.Equal("MyDriveDeactivateView", Top(runner));
                runner.Run("tap \"Turn off MyDrive\" 1");
                runner.Run("dialog Yes");

                Assert.Equal("AppLoggedOutView", Top(runner));
                Assert.Contains("MyDrive deactivated for alice.morgan", serverLog.ToString());
                // Onboarding starts again after the next sign-in.
                runner.Run("tap logged_out_login_button");
                runner.Run("type Password Solsa2026!");
                runner.Run("tap \"Log in\"");
                Support.Waits.PastSignInPrompts(runner);
                WaitFor(runner, screen, Card);
            }
        }

        [Fact]
        public void SwitchingOffWithoutTheServerShowsTheErrorAndStaysSignedIn()
        {
            var screen = new StringWriter();
            var runner = Activated(screen, new StringWriter());
            runner.Run("tap nav_hub_more");
            runner.Run("tap MyDrive");
            runner.Run("tap \"Turn off MyDrive\"");
            runner.Server.Dispose();
            runner.Run("tap \"Turn off MyDrive\" 1");
            runner.Run("dialog Yes");
            for (var look = 0; look < 20 && !runner.Host.DialogsOf(runner.Host.TopActivity).Any(d => d.IsShowing && d.ButtonTexts.Contains("OK")); look++)
                runner.Run("screen");

            runner.Run("dialog OK");
            Assert.Equal("MyDriveDeactivateView", Top(runner));
        }
    }
}
