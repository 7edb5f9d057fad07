/*
 * Covers how the app starts and reopens on the host: the onboarding carousel, restarts routed by
 * stored state, a seeded returning user, tapped and silent pushes, and app links. A restart
 * command relaunches the app, optionally with a push or a link, and what the app stored carries
 * over, so each test checks where the next start lands. Since returns the output printed after its
 * previous call. Tests call it once to discard older output before the step they check.
 */
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Behaviors.Background;
using Bellalin.Mobile.Testing.Bdd.Shortcut;
using Com.Adobe.Marketing.Mobile;
using SolsaVia.Bdd.Support.Shortcuts;
using SolsaVia.Core.Behaviors.Notifications;
using SolsaVia.Tests.Support;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>The ways the app starts on the host runner — the
    /// onboarding carousel, a returning user after `restart`, tapped and silent pushes, app links.</summary>
    [Collection(AppCollection.Name)]
    public class StartPathTests
    {
        /// <summary>
        /// Signs in the user these start tests share and stops the test at once unless the hub is
        /// on top.
        /// </summary>
        static Session SignedInAsAlice()
        {
            var app = Session.SignedIn("alice.morgan");
            Assert.StartsWith("NavigationHubView", app.Top);
            return app;
        }

        [Fact]
        public void CarouselPagedToItsEndLeadsToWelcomeAndARestartRoutesByWhatIsStored()
        {
            using (var app = new Session())
            {
                app.Run("tap BtnOnward");
                // Discards the output so far, so lastPage holds only what the final carousel page
                // printed.
                app.Since();
                app.Run("tap BtnOnward");
                var lastPage = app.Since();
                Assert.Contains("Start a claim", lastPage);
                Assert.Contains("BtnOnward  Button  \"Log in\"", lastPage);
                // The last page labels the onward button Log in and has no skip button.
                Assert.DoesNotContain("BtnSkip", lastPage);
                app.Run("tap BtnOnward");
                Assert.Equal("WelcomeView", app.Top);

                // Onboarded, nobody signed in yet: welcome again.
                app.Run("restart");
                Assert.Equal("WelcomeView", app.Top);

                app.Run("tap logged_out_login_button");
                app.SignIn("alice.morgan");
                Assert.StartsWith("NavigationHubView", app.Top);
                app.Run("restart");
                // Once someone has signed in, a restart goes to the login form with the username
                // already filled in rather than to welcome.
                Assert.Equal("LoginView", app.Top);
                Assert.Contains("EditText  \"alice.morgan\"", app.Since());
            }
        }

        [Fact]
        public void SecurityFeatureOnboardingIsShownOnceToAReturningUserThenLeadsToLogin()
        {
            using (var app = new Session())
            {
                // A user onboarded before the security features came (the UI tests' seed).
                var shortcuts = new BddShortcutRunner(typeof(NonSecurityOnboardedUserShortcut).Assembly);
                // The shortcut runs on a thread-pool thread and the test blocks on it, so the
                // seeded state is written before the restart reads it.
                Task.Run(() => shortcuts.TakeShortcut(ShortcutNames.NonSecurityOnboardedUser)).Wait();

                app.Run("restart");
                Assert.Equal("SecurityFeatureOnboardingView", app.Top);
                app.Run("tap \"Next\"", "tap \"Next\"", "tap \"Log in\"");
                Assert.Equal("LoginView", app.Top);

                // A second restart skips the feature onboarding, so it is shown once.
                app.Run("restart");
                Assert.Equal("LoginView", app.Top);
            }
        }

        [Fact]
        public void CampaignPushOpensItsWebJourneyWhileRunningAndAfterSignInFromAColdStart()
        {
            using (var app = SignedInAsAlice())
            {
                app.Since();
                // A tapped push with a deep link opens that policy page in the in-app browser with
                // a sign-on query.
                app.Run("push deep_link_uri=policy/MT-10004521/documents campaign_code=SPRING26");
                Assert.Equal("InAppBrowserView", app.Top);
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/policy/MT-10004521/documents?sso=", app.Since());

                // On a start from a push, the app asks for the password first and opens the link
                // only after sign-in.
                app.Run("restart push deep_link_uri=policy/HM-30018842/documents");
                Assert.Equal("LoginView", app.Top);
                app.Run("type Password Solsa2026!", "tap \"Log in\"");
                Assert.Equal("InAppBrowserView", app.Top);
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/policy/HM-30018842/documents?sso=", app.Since());

                // Opened once: the next start has no link left to open.
                app.Run("restart", "type Password Solsa2026!", "tap \"Log in\"");
                Waits.PastSignInPrompts(app.Runner);
                Assert.StartsWith("NavigationHubView", app.Top);
                Assert.DoesNotContain("web view loads", app.Since());
            }
        }

        [Fact]
        public void SilentPushWithAMessagePostsANotificationAndOthersPostNone()
        {
            using (var app = SignedInAsAlice())
            {
                app.Since();
                // A silent push with _msg posts a notification whose text is that value, followed
                // by the whole payload as key and value pairs.
                app.Run("silent-push _msg=Renewal_ready deep_link_uri=policy/MT-10004521/renewal");
                Assert.Contains("-> notification: SolsaVia: Renewal_ready {_msg=Renewal_ready, deep_link_uri=policy/MT-10004521/renewal}", app.Since());

                // Neither a campaign code alone nor a DPA2SelfieUnlock push posts a notification,
                // even though the latter carries _msg.
                app.Run("silent-push campaign_code=SPRING26", "silent-push type=DPA2SelfieUnlock _msg=Checked");
                Assert.DoesNotContain("-> notification", app.Since());
            }
        }

        [Fact]
        public void SelfieUnlockPushReachesItsOwnBehaviourNotTheCampaignOne()
        {
            using (var app = SignedInAsAlice())
            {
                // The container resolves the background behaviour by its type name, and the test
                // confirms it is the data-protection notification one before the push is sent.
                Assert.IsType<NotificationEventDpaBackgroundBehavior>(
                    AppContainerProxy.Instance.GetInstance<IBackgroundBehavior>(nameof(NotificationEventDpaBackgroundBehavior)));

                app.Since();
                // Counts the tracked ACPCore calls before the push, so only calls made after it
                // are searched.
                var since = ACPCore.Tracked.Count;
                app.Run("push type=DPA2SelfieUnlock deep_link_uri=policy/MT-10004521/documents");
                Assert.StartsWith("NavigationHubView", app.Top);
                // This push type stays on the hub and opens no web page, even though it carries a
                // deep link.
                Assert.DoesNotContain("web view loads", app.Since());
                // The customer read again still holds a locked policy: the check is reported failed.
                for (var look = 0; look < 40 && !ACPCore.Tracked.Skip(since).Any(c => c.Name == "dpa_unlock_push_unsuccessful_tapped"); look++)
                    app.Run("screen");
                // The loop above looks at up to 40 screens for the failure event before this final
                // check.
                Assert.Contains(ACPCore.Tracked.Skip(since), c => c.Name == "dpa_unlock_push_unsuccessful_tapped");
            }
        }

        [Fact]
        public void AppLinksStartTheAppOpenSignedInPagesAndLogOut()
        {
            using (var app = SignedInAsAlice())
            {
                app.Since();
                app.Run("open solsavia://app/webtransfer?web=policy/MT-10004521/documents&policyNumberToAppendAsSecure=MT-10004521");
                Assert.Equal("InAppBrowserView", app.Top);
                // With policyNumberToAppendAsSecure set, the loaded page gains an extra path
                // segment after the documents path, before the sign-on query.
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/policy/MT-10004521/documents/S-MT-9F3A21?sso=", app.Since());
                app.Run("back");

                // A page of another site, and a link nothing interprets, open nothing.
                app.Run("open solsavia://app/webtransfer?web=https://elsewhere.example/page", "open solsavia://app/unknown");
                // A link to another site and an unknown path both leave the hub on top and load
                // nothing.
                Assert.StartsWith("NavigationHubView", app.Top);
                Assert.DoesNotContain("web view loads", app.Since());

                // The dpa link with logout=true signs out to the logged-out screen.
                app.Run("open solsavia://app/dpa?logout=true");
                Assert.Equal("AppLoggedOutView", app.Top);

                // Both the app scheme's launch link and the web app-login link, given at a
                // restart, land on the login form.
                app.Run("restart open solsavia://launchapp");
                Assert.Equal("LoginView", app.Top);
                app.Run("restart open https://www.app-host.example/app-login");
                Assert.Equal("LoginView", app.Top);
            }
        }
    }
}
