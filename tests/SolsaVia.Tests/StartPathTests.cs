using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AndroidHost;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Behaviors.Background;
using Bellalin.Mobile.Testing.Bdd.Shortcut;
using Com.Adobe.Marketing.Mobile;
using SolsaVia.Bdd.Support.Shortcuts;
using SolsaVia.Core.Behaviors.Notifications;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>Jobs 2, 3, 4, 5, 7, 79 and 81: the ways the app starts on the host runner — the
    /// onboarding carousel, a returning user after `restart`, tapped and silent pushes, app links.</summary>
    [Collection(AppCollection.Name)]
    public class StartPathTests
    {
        static HostRunner SignedInAsAlice(StringWriter screen)
        {
            var runner = HostRunner.Start(screen, new StringWriter());
            runner.Run("tap BtnSkip");
            runner.Run("tap logged_out_login_button");
            LogIn(runner);
            return runner;
        }

        static void LogIn(HostRunner runner)
        {
            runner.Run("type Username alice.morgan");
            runner.Run("type Password Solsa2026!");
            runner.Run("tap \"Log in\"");
            Support.Waits.PastSignInPrompts(runner);
            Assert.StartsWith("NavigationHubView", Top(runner));
        }

        static string Top(HostRunner runner) => runner.Host.TopActivity?.GetType().Name;

        /// <summary>What the screen printed since the last call.</summary>
        static string Since(StringWriter screen)
        {
            var text = screen.ToString();
            screen.GetStringBuilder().Clear();
            return text;
        }

        [Fact]
        public void CarouselPagedToItsEndLeadsToWelcomeAndARestartRoutesByWhatIsStored()
        {
            var screen = new StringWriter();
            var runner = HostRunner.Start(screen, new StringWriter());
            using (runner.Server)
            {
                runner.Run("tap BtnOnward");
                Since(screen);
                runner.Run("tap BtnOnward");
                var lastPage = Since(screen);
                Assert.Contains("Start a claim", lastPage);
                Assert.Contains("BtnOnward  Button  \"Log in\"", lastPage);
                Assert.DoesNotContain("BtnSkip", lastPage);
                runner.Run("tap BtnOnward");
                Assert.Equal("WelcomeView", Top(runner));

                // Onboarded, nobody signed in yet: welcome again.
                runner.Run("restart");
                Assert.Equal("WelcomeView", Top(runner));

                runner.Run("tap logged_out_login_button");
                LogIn(runner);
                runner.Run("restart");
                Assert.Equal("LoginView", Top(runner));
                Assert.Contains("EditText  \"alice.morgan\"", Since(screen));
            }
        }

        [Fact]
        public void SecurityFeatureOnboardingIsShownOnceToAReturningUserThenLeadsToLogin()
        {
            var screen = new StringWriter();
            var runner = HostRunner.Start(screen, new StringWriter());
            using (runner.Server)
            {
                // A user onboarded before the security features came (the UI tests' seed).
                var shortcuts = new BddShortcutRunner(typeof(NonSecurityOnboardedUserShortcut).Assembly);
                Task.Run(() => shortcuts.TakeShortcut(ShortcutNames.NonSecurityOnboardedUser)).Wait();

                runner.Run("restart");
                Assert.Equal("SecurityFeatureOnboardingView", Top(runner));
                runner.Run("tap \"Next\"");
                runner.Run("tap \"Next\"");
                runner.Run("tap \"Log in\"");
                Assert.Equal("LoginView", Top(runner));

                runner.Run("restart");
                Assert.Equal("LoginView", Top(runner));
            }
        }

        [Fact]
        public void CampaignPushOpensItsWebJourneyWhileRunningAndAfterSignInFromAColdStart()
        {
            var screen = new StringWriter();
            var runner = SignedInAsAlice(screen);
            using (runner.Server)
            {
                Since(screen);
                runner.Run("push deep_link_uri=policy/MT-10004521/documents campaign_code=SPRING26");
                Assert.Equal("InAppBrowserView", Top(runner));
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/policy/MT-10004521/documents?sso=", Since(screen));

                runner.Run("restart push deep_link_uri=policy/HM-30018842/documents");
                Assert.Equal("LoginView", Top(runner));
                runner.Run("type Password Solsa2026!");
                runner.Run("tap \"Log in\"");
                Assert.Equal("InAppBrowserView", Top(runner));
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/policy/HM-30018842/documents?sso=", Since(screen));

                // Opened once: the next start has no link left to open.
                runner.Run("restart");
                runner.Run("type Password Solsa2026!");
                runner.Run("tap \"Log in\"");
                Support.Waits.PastSignInPrompts(runner);
                Assert.StartsWith("NavigationHubView", Top(runner));
                Assert.DoesNotContain("web view loads", Since(screen));
            }
        }

        [Fact]
        public void SilentPushWithAMessagePostsANotificationAndOthersPostNone()
        {
            var screen = new StringWriter();
            var runner = SignedInAsAlice(screen);
            using (runner.Server)
            {
                Since(screen);
                runner.Run("silent-push _msg=Renewal_ready deep_link_uri=policy/MT-10004521/renewal");
                Assert.Contains("-> notification: SolsaVia: Renewal_ready {_msg=Renewal_ready, deep_link_uri=policy/MT-10004521/renewal}", Since(screen));

                runner.Run("silent-push campaign_code=SPRING26");
                runner.Run("silent-push type=DPA2SelfieUnlock _msg=Checked");
                Assert.DoesNotContain("-> notification", Since(screen));
            }
        }

        [Fact]
        public void SelfieUnlockPushReachesItsOwnBehaviourNotTheCampaignOne()
        {
            var screen = new StringWriter();
            var runner = SignedInAsAlice(screen);
            using (runner.Server)
            {
                Assert.IsType<NotificationEventDpaBackgroundBehavior>(
                    AppContainerProxy.Instance.GetInstance<IBackgroundBehavior>(nameof(NotificationEventDpaBackgroundBehavior)));

                Since(screen);
                var since = ACPCore.Tracked.Count;
                runner.Run("push type=DPA2SelfieUnlock deep_link_uri=policy/MT-10004521/documents");
                Assert.StartsWith("NavigationHubView", Top(runner));
                Assert.DoesNotContain("web view loads", Since(screen));
                // The customer read again still holds a locked policy: the check is reported failed.
                for (var look = 0; look < 40 && !ACPCore.Tracked.Skip(since).Any(c => c.Name == "dpa_unlock_push_unsuccessful_tapped"); look++)
                    runner.Run("screen");
                Assert.Contains(ACPCore.Tracked.Skip(since), c => c.Name == "dpa_unlock_push_unsuccessful_tapped");
            }
        }

        [Fact]
        public void AppLinksStartTheAppOpenSignedInPagesAndLogOut()
        {
            var screen = new StringWriter();
            var runner = SignedInAsAlice(screen);
            using (runner.Server)
            {
                Since(screen);
                runner.Run("open solsavia://app/webtransfer?web=policy/MT-10004521/documents&policyNumberToAppendAsSecure=MT-10004521");
                Assert.Equal("InAppBrowserView", Top(runner));
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/policy/MT-10004521/documents/S-MT-9F3A21?sso=", Since(screen));
                runner.Run("back");

                // A page of another site, and a link nothing interprets, open nothing.
                runner.Run("open solsavia://app/webtransfer?web=https://elsewhere.example/page");
                runner.Run("open solsavia://app/unknown");
                Assert.StartsWith("NavigationHubView", Top(runner));
                Assert.DoesNotContain("web view loads", Since(screen));

                runner.Run("open solsavia://app/dpa?logout=true");
                Assert.Equal("AppLoggedOutView", Top(runner));

                runner.Run("restart open solsavia://launchapp");
                Assert.Equal("LoginView", Top(runner));
                runner.Run("restart open https://www.app-host.example/app-login");
                Assert.Equal("LoginView", Top(runner));
            }
        }
    }
}
