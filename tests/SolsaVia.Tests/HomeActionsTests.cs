using System;
using System.IO;
using System.Linq;
using AndroidHost;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Biometrics;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Repositories.Messages;
using Bellalin.Mobile.Repositories.Models;
using Com.Adobe.Marketing.Mobile;
using SolsaVia.Core.Enumerations;
using SolsaVia.Core.Models.AbTesting;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>Jobs 27-34, 78, 82, 84 and 85: the dashboard's cards and prompts, Explore, offers,
    /// messages and the background syncs, run on the host runner as alice.morgan from a first start.</summary>
    [Collection(AppCollection.Name)]
    public class HomeActionsTests
    {
        readonly StringWriter _screen = new StringWriter();
        readonly StringWriter _serverLog = new StringWriter();

        HostRunner SignIn(Action beforeSignIn = null)
        {
            var runner = HostRunner.Start(_screen, _serverLog);
            runner.Run("tap BtnSkip");
            runner.Run("tap logged_out_login_button");
            beforeSignIn?.Invoke();
            runner.Run("type Username alice.morgan");
            runner.Run("type Password Solsa2026!");
            runner.Run("tap \"Log in\"");
            Support.Waits.PastSignInPrompts(runner);
            return runner;
        }

        /// <summary>The screen printed after the last command.</summary>
        string Shown()
        {
            var text = _screen.ToString();
            return text.Substring(text.LastIndexOf("\n> ", StringComparison.Ordinal) + 1);
        }

        /// <summary>Runs the command, then looks again (as a user waits) until the text shows.</summary>
        void RunUntil(HostRunner runner, string command, string text)
        {
            runner.Run(command);
            for (var look = 0; look < 40 && !Shown().Contains(text); look++)
                runner.Run("screen");
            Assert.Contains(text, Shown());
        }

        static string Top(HostRunner runner) => runner.Host.TopActivity.GetType().Name;

        /// <summary>The first hit of that name the analytics SDK got after the given count, once it has come.</summary>
        static AcpTrackedCall Tracked(HostRunner runner, int since, string name)
        {
            for (var look = 0; look < 40 && !ACPCore.Tracked.Skip(since).Any(c => c.Name == name); look++)
                runner.Run("screen");
            return ACPCore.Tracked.Skip(since).First(c => c.Name == name);
        }

        [Fact]
        public void DashboardCardsOpenTheScreenOrPageTheirCommandsName()
        {
            var runner = SignIn();
            using (runner.Server)
            {
                RunUntil(runner, "screen", "BD-61002214");
                RunUntil(runner, "screen", "LF-40022781");
                runner.Run("tap \"Breakdown cover\"");
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/MyPortfolio/Policy/S-BD-2E41B7/ViewDetails?sso=", Shown());
                runner.Run("back");
                runner.Run("tap \"Life insurance\"");
                Assert.Equal("ProtectionDetailView", Top(runner));
                runner.Run("back");
                runner.Run("tap Unlock");
                Assert.Equal("DpaUnlockOptionsView", Top(runner));
                runner.Run("back");
                runner.Run("tap \"Can't see all your products? Find out why\"");
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/MyPortfolio/OtherPolicies?sso=", Shown());
            }
        }

        [Fact]
        public void HomeShowsTheDataProtectionStatementOnceThenNotAgain()
        {
            // Biometrics already declined, as the biometrics step after the first login records.
            var runner = SignIn(() => AppContainerProxy.Instance.GetInstance<IBasicRepository<UserDecisions>>()
                .Update(new UserDecisions { BiometricsLoginPreference = BiometricsLoginPreference.Declined }).Wait());
            using (runner.Server)
            {
                RunUntil(runner, "screen", "[dialog]");
                runner.Run("dialog OK");
                var activity = AppContainerProxy.Instance.GetInstance<IBasicRepository<UserActivity>>().Get<UserActivity>().Result;
                Assert.True(activity.GeneralDataProtectionRegulationShown);

                runner.Run("tap nav_hub_explore");
                runner.Run("tap nav_hub_home");
                runner.Run("screen");
                Assert.DoesNotContain("[dialog]", Shown());
            }
        }

        [Fact]
        public void OnceTheEarlierPromptsAreDoneHomeIntroducesMyDriveToAnEligibleCustomerOnce()
        {
            // Biometrics declined, the statement shown and the two-step prompt used up, as earlier
            // launches leave them.
            var runner = SignIn(() =>
            {
                AppContainerProxy.Instance.GetInstance<IBasicRepository<UserDecisions>>()
                    .Update(new UserDecisions { BiometricsLoginPreference = BiometricsLoginPreference.Declined }).Wait();
                AppContainerProxy.Instance.GetInstance<IBasicRepository<UserActivity>>()
                    .Update(new UserActivity { GeneralDataProtectionRegulationShown = true, MfaActivationPromptCount = 4 }).Wait();
            });
            using (runner.Server)
            {
                // Eligibility shows once the online motor policy's details are in; the prompt comes
                // the next time Home appears after that (back from a policy), if not at once.
                Support.Waits.UntilProductsLoaded(runner);
                if (!Shown().Contains("view_my_drive_introduction_button_learn_more"))
                {
                    runner.Run("tap HM-30018842");
                    runner.Run("back");
                }
                RunUntil(runner, "screen", "view_my_drive_introduction_button_learn_more");
                runner.Run("tap view_my_drive_introduction_button_not_now");
                runner.Run("tap HM-30018842");
                runner.Run("back");
                runner.Run("screen");
                Assert.DoesNotContain("view_my_drive_introduction_button_learn_more", Shown());
            }
        }

        [Fact]
        public void ExploreListsTheCurrentSavedQuotesAndTheOffersForProductsNotHeld()
        {
            var runner = SignIn();
            using (runner.Server)
            {
                RunUntil(runner, "tap nav_hub_explore", "Van insurance");
                Assert.Contains("\"Your recent quotes\"", Shown());
                Assert.Contains("\"£498.22 per year\"", Shown());
                Assert.Contains("\"£276.40 per year\"", Shown());
                Assert.DoesNotContain("530.00", Shown());
                Assert.Contains("\"Free life cover for new parents\"", Shown());
                Assert.DoesNotContain("\"Car insurance\"", Shown());
                Assert.Contains("\"Retirement\"", Shown());
            }
        }

        [Fact]
        public void ASavedQuoteSummaryShowsTheQuoteAndItsBuyButtonOpensTheSavedQuoteJourney()
        {
            var runner = SignIn();
            using (runner.Server)
            {
                RunUntil(runner, "tap nav_hub_explore", "Home insurance");
                RunUntil(runner, "tap \"Home insurance\"", "Escape of water excess");
                Assert.Contains("\"Buildings and contents\"", Shown());
                Assert.Contains("\"Mrs Alice Morgan\"", Shown());
                runner.Run("back");
                RunUntil(runner, "tap \"Motor insurance\"", "Ford Puma");
                Assert.Contains("\"Q-MT-5581230\"", Shown());
                runner.Run("tap \"Review and buy\"");
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/quote/motor/retrieve/Q-MT-5581230?cmp=app-uksolsavia-explore-motor-retrieve-quote&sso=", Shown());
            }
        }

        [Fact]
        public void AnOfferShowsItsDetailsEligibilityAndVanCoverTypesEachToItsQuote()
        {
            var runner = SignIn();
            using (runner.Server)
            {
                RunUntil(runner, "tap nav_hub_explore", "Free life cover for new parents");
                runner.Run("tap \"Free life cover for new parents\"");
                runner.Run("tap \"Who can apply\"");
                Assert.Equal("OfferEligibilityCriteriaView", Top(runner));
                Assert.Contains("\"You are aged 18 to 55\"", Shown());
                runner.Run("back");
                runner.Run("back");
                runner.Run("tap \"Van insurance\"");
                Assert.Contains("\"Goods in transit cover available\"", Shown());
                runner.Run("tap \"Choose your cover type\"");
                runner.Run("tap \"Sole trader\"");
                Assert.Matches(@"-> web view loads: http://127\.0\.0\.1:5180/web/quote/van\?coverType=sole(%20| )trader&sourceCode=APP-NB-VAN&sso=", Shown());
            }
        }

        [Fact]
        public void TheTailoredOfferCardOpensItsPageAndItsPrefilledQuote()
        {
            var runner = SignIn();
            using (runner.Server)
            {
                RunUntil(runner, "screen", "Cover for your pet");
                runner.Run("tap \"Cover for your pet\"");
                Assert.Contains("\"Vet fees up to £4,000 a year\"", Shown());
                runner.Run("tap \"Get a quote\"");
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/quote/pet?sourceCode=APP-TO-PET&sso=", Shown());
                runner.Run("back");
                runner.Run("back");
                runner.Run("tap \"See more products\"");
                Assert.Contains("[ExploreView]", Shown());
            }
        }

        [Fact]
        public void PropositionCardsOpenTheirPartnerPages()
        {
            var runner = SignIn();
            using (runner.Server)
            {
                RunUntil(runner, "screen", "Never miss an MOT");
                runner.Run("tap \"Borrowing a car?\"");
                Assert.Equal("DayInsureBufferView", Top(runner));
                runner.Run("back");
                runner.Run("tap \"Our community fund\"");
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/community-fund", Shown());
                runner.Run("back");
                runner.Run("tap \"Never miss an MOT\"");
                Assert.Contains("-> external intent: android.intent.action.VIEW market://details?id=co.uk.bellalin.motconf", Shown());
            }
        }

        [Fact]
        public void MessagesShowOnTheDashboardAndInTheInboxAndOpeningOneMarksItReadOnTheServer()
        {
            var runner = SignIn();
            using (runner.Server)
            {
                RunUntil(runner, "screen", "Your car insurance renews soon");
                runner.Run("tap \"Your car insurance renews soon\"");
                Assert.Contains("POST /api/messages/MSG-A-001/read -> 200", _serverLog.ToString());
                RunUntil(runner, "tap \"All messages\"", "Messages are kept here for 12 months.");
                Assert.DoesNotContain("Your car insurance renews soon", Shown());
                Assert.Contains("\"Talk to us\"", Shown());
                runner.Run("item recyclerView 0");
                Assert.Contains("POST /api/messages/MSG-A-002/read -> 200", _serverLog.ToString());
                var stored = System.Threading.Tasks.Task.Run(() => AppContainerProxy.Instance.GetInstance<IMessagesRepositoryOrchestrator>().GetMessages(m => m.Id == "MSG-A-002")).Result;
                Assert.True(stored.Single().IsRead);
                runner.Run("tap \"View documents\"");
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/documents/HM-30018842?sso=", Shown());
            }
        }

        [Fact]
        public void AbTestingGroupsAreFetchedAtStartAndKept()
        {
            var runner = HostRunner.Start(_screen, _serverLog);
            using (runner.Server)
            {
                var config = AppContainerProxy.Instance.GetInstance<IBasicRepository<AbTestingConfig>>().Get<AbTestingConfig>().Result;
                Assert.Equal("full_stop", config.AbTestingGroups[AbTestingGroupType.DashboardFullStop]);
                Assert.Contains("A/B group full_stop served at and.dashboard.home", _serverLog.ToString());
            }
        }

        [Fact]
        public void ProductHoldingsAreReportedToTheAnalyticsSdkOnTheFirstCustomerRetrieval()
        {
            var since = ACPCore.Tracked.Count;
            var runner = SignIn();
            using (runner.Server)
            {
                var holdings = Tracked(runner, since, "customer_product_holdings");
                Assert.Single(ACPCore.Tracked.Skip(since), c => c.Name == "customer_product_holdings");
                Assert.Equal("action", holdings.Kind);
                Assert.Contains("product_holding_breakdown", holdings.ContextData["prodName"]);
                Assert.Equal("9", holdings.ContextData["numOfPolicies"]);
            }
        }

        [Fact]
        public void BusEventsReachTheAnalyticsSdkWithTheContextProvidersData()
        {
            var since = ACPCore.Tracked.Count;
            var runner = SignIn();
            using (runner.Server)
            {
                var login = Tracked(runner, since, "login_success");
                Assert.Equal("P10004521", login.ContextData["userMDM"]);
                Assert.Equal("SolsaVia", login.ContextData["appName"]);
            }
        }

        [Fact]
        public void TheLoginIsRecordedWithTheServer()
        {
            var runner = SignIn();
            using (runner.Server)
            {
                for (var look = 0; look < 40 && !_serverLog.ToString().Contains("login recorded"); look++)
                    runner.Run("screen");
                Assert.Contains("login recorded for alice.morgan (Android, login 1)", _serverLog.ToString());
            }
        }
    }
}
