/*
 * Signs a test account in from a first start and drives the app through text commands such as tap,
 * back, screen and dialog. Each test then checks the returned screen dump, the top view, the fake
 * server log, the stored repositories or the calls recorded by the analytics SDK. SignIn can seed
 * repositories while the app waits on the login screen. Tracked polls with "screen" until an
 * analytics hit arrives. The analytics tests note the count of calls recorded before they start,
 * so calls from earlier tests in the shared collection are ignored.
 */
using System;
using System.Linq;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Biometrics;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Repositories.Messages;
using Bellalin.Mobile.Repositories.Models;
using Com.Adobe.Marketing.Mobile;
using SolsaVia.Core.Enumerations;
using SolsaVia.Core.Models.AbTesting;
using SolsaVia.Tests.Support;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>The dashboard's cards and prompts, Explore, offers,
    /// messages and the background syncs, run on the host runner as alice.morgan from a first start.</summary>
    [Collection(AppCollection.Name)]
    public class HomeActionsTests
    {
        /// <summary>alice signed in from the first start; the action runs on the login screen first.</summary>
        static Session SignIn(Action onTheLoginScreen = null)
        {
            // The callback runs between reaching the login screen and signing in, so anything it
            // stores is already there when the login flow reads it.
            var app = Session.AtLogin();
            // A null callback is skipped, and sign-in goes ahead at once.
            onTheLoginScreen?.Invoke();
            return app.SignIn("alice.morgan");
        }

        /// <summary>The first hit of that name the analytics SDK got after the given count, once it has come.</summary>
        static AcpTrackedCall Tracked(Session app, int since, string name)
        {
            // Each "screen" command gives the app another turn, so background work can post its
            // hit. The loop stops after 40 tries; if the hit still hasn't come, First below throws
            // and the test fails. Skip(since) hides calls recorded before the caller took its
            // count.
            for (var look = 0; look < 40 && !ACPCore.Tracked.Skip(since).Any(c => c.Name == name); look++)
                app.Run("screen");
            // If several matching hits came after since, the earliest one is returned.
            return ACPCore.Tracked.Skip(since).First(c => c.Name == name);
        }

        [Fact]
        public void DashboardCardsOpenTheScreenOrPageTheirCommandsName()
        {
            using (var app = SignIn())
            {
                // Waiting for both policy numbers means the product cards have loaded before any
                // card is tapped.
                app.RunUntil("screen", "BD-61002214");
                app.RunUntil("screen", "LF-40022781");
                // The URL is matched only up to "sso=", so the single sign-on value itself is not
                // checked.
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/MyPortfolio/Policy/S-BD-2E41B7/ViewDetails?sso=", app.Run("tap \"Breakdown cover\""));
                // Run takes several commands in order; "back" returns to the dashboard before the
                // next card is tapped.
                app.Run("back", "tap \"Life insurance\"");
                Assert.Equal("ProtectionDetailView", app.Top);
                app.Run("back", "tap Unlock");
                Assert.Equal("DpaUnlockOptionsView", app.Top);
                // This link opens a web page rather than a native view, so it is checked in the
                // tap's output and not through Top.
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/MyPortfolio/OtherPolicies?sso=", app.Run("back", "tap \"Can't see all your products? Find out why\""));
            }
        }

        [Fact]
        public void HomeShowsTheDataProtectionStatementOnceThenNotAgain()
        {
            // Biometrics already declined, as the biometrics step after the first login records.
            using (var app = Session.AtLogin())
            {
                // Wait blocks until the decision is stored, so the login that follows sees
                // biometrics as declined.
                AppContainerProxy.Instance.GetInstance<IBasicRepository<UserDecisions>>()
                    .Update(new UserDecisions { BiometricsLoginPreference = BiometricsLoginPreference.Declined }).Wait();
                app.LogIn("alice.morgan", "Solsa2026!");
                Waits.PastSignInPrompts(app.Runner);
                // The statement is shown as a dialog titled "Your data"; RunUntil waits until the
                // dialog appears.
                app.RunUntil("screen", "[dialog] \"Your data\"");
                app.Run("dialog OK");
                // Reading the flag back from the repository shows that dismissing the dialog was
                // saved, not only hidden.
                var activity = AppContainerProxy.Instance.GetInstance<IBasicRepository<UserActivity>>().Get<UserActivity>().Result;
                Assert.True(activity.GeneralDataProtectionRegulationShown);

                // Switching to Explore and back shows Home again; no dialog in the output means
                // the statement is not shown a second time.
                Assert.DoesNotContain("[dialog]", app.Run("tap nav_hub_explore", "tap nav_hub_home", "screen"));
            }
        }

        [Fact]
        public void OnceTheEarlierPromptsAreDoneHomeIntroducesMyDriveToAnEligibleCustomerOnce()
        {
            // Biometrics declined, the statement shown and the two-step prompt used up, as earlier
            // launches leave them.
            var app = SignIn(() =>
            {
                // Both seeds are stored inside the SignIn callback, so the earlier Home prompts
                // already count as done when Home first appears.
                AppContainerProxy.Instance.GetInstance<IBasicRepository<UserDecisions>>()
                    .Update(new UserDecisions { BiometricsLoginPreference = BiometricsLoginPreference.Declined }).Wait();
                AppContainerProxy.Instance.GetInstance<IBasicRepository<UserActivity>>()
                    .Update(new UserActivity { GeneralDataProtectionRegulationShown = true, MfaActivationPromptCount = 4 }).Wait();
            });
            // The session is created before the using block, so it is wrapped here and is still
            // disposed if an assertion fails.
            using (app)
            {
                // Eligibility shows once the online motor policy's details are in; the prompt comes
                // the next time Home appears after that (back from a policy), if not at once.
                Waits.UntilProductsLoaded(app.Runner);
                // Shown holds the last screen dump. If the prompt is missing, opening a policy and
                // coming back makes Home appear again, which is when the prompt can show.
                if (!app.Shown.Contains("view_my_drive_introduction_button_learn_more"))
                    app.Run("tap HM-30018842", "back");
                app.RunUntil("screen", "view_my_drive_introduction_button_learn_more");
                // After "Not now", leaving Home and coming back must not bring the prompt back, so
                // it is shown at most once.
                Assert.DoesNotContain("view_my_drive_introduction_button_learn_more", app.Run("tap view_my_drive_introduction_button_not_now", "tap HM-30018842", "back", "screen"));
            }
        }

        [Fact]
        public void ExploreListsTheCurrentSavedQuotesAndTheOffersForProductsNotHeld()
        {
            using (var app = SignIn())
            {
                // The Explore tab is tapped until "Van insurance" appears, which means the offers
                // list has loaded before the quote checks.
                app.RunUntil("tap nav_hub_explore", "Van insurance");
                Assert.Contains("\"Your recent quotes\"", app.Shown);
                Assert.Contains("\"£498.22 per year\"", app.Shown);
                Assert.Contains("\"£276.40 per year\"", app.Shown);
                // This price belongs to a saved quote the test expects to be left out, since only
                // current quotes are listed.
                Assert.DoesNotContain("530.00", app.Shown);
                Assert.Contains("\"Free life cover for new parents\"", app.Shown);
                // The account already holds car insurance, so it must not be offered as a product.
                Assert.DoesNotContain("\"Car insurance\"", app.Shown);
                Assert.Contains("\"Retirement\"", app.Shown);
            }
        }

        [Fact]
        public void ASavedQuoteSummaryShowsTheQuoteAndItsBuyButtonOpensTheSavedQuoteJourney()
        {
            using (var app = SignIn())
            {
                app.RunUntil("tap nav_hub_explore", "Home insurance");
                // "Escape of water excess" shows only on the quote summary, so waiting for it
                // means the summary has loaded before its fields are checked.
                app.RunUntil("tap \"Home insurance\"", "Escape of water excess");
                Assert.Contains("\"Buildings and contents\"", app.Shown);
                Assert.Contains("\"Mrs Alice Morgan\"", app.Shown);
                app.Run("back");
                // "back" returns to Explore, and the second saved quote is then opened and waited
                // for by its vehicle name.
                app.RunUntil("tap \"Motor insurance\"", "Ford Puma");
                Assert.Contains("\"Q-MT-5581230\"", app.Shown);
                // The buy button opens a web journey whose URL carries the saved quote's reference
                // and a campaign code.
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/quote/motor/retrieve/Q-MT-5581230?cmp=app-uksolsavia-explore-motor-retrieve-quote&sso=", app.Run("tap \"Review and buy\""));
            }
        }

        [Fact]
        public void AnOfferShowsItsDetailsEligibilityAndVanCoverTypesEachToItsQuote()
        {
            using (var app = SignIn())
            {
                app.RunUntil("tap nav_hub_explore", "Free life cover for new parents");
                // The offer page opens first, and "Who can apply" then pushes the eligibility view
                // on top of it.
                app.Run("tap \"Free life cover for new parents\"", "tap \"Who can apply\"");
                Assert.Equal("OfferEligibilityCriteriaView", app.Top);
                Assert.Contains("\"You are aged 18 to 55\"", app.Shown);
                // The two backs leave the criteria view and the offer page and return to Explore,
                // where the van offer is opened.
                Assert.Contains("\"Goods in transit cover available\"", app.Run("back", "back", "tap \"Van insurance\""));
                // The regex escapes the dots and accepts the space in "sole trader" either as %20
                // or as a literal space, so both encodings pass.
                Assert.Matches(@"-> web view loads: http://127\.0\.0\.1:5180/web/quote/van\?coverType=sole(%20| )trader&sourceCode=APP-NB-VAN&sso=", app.Run("tap \"Choose your cover type\"", "tap \"Sole trader\""));
            }
        }

        [Fact]
        public void TheTailoredOfferCardOpensItsPageAndItsPrefilledQuote()
        {
            using (var app = SignIn())
            {
                // The tailored offer card can appear later than the other dashboard cards, so the
                // test waits for it before tapping.
                app.RunUntil("screen", "Cover for your pet");
                Assert.Contains("\"Vet fees up to £4,000 a year\"", app.Run("tap \"Cover for your pet\""));
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/quote/pet?sourceCode=APP-TO-PET&sso=", app.Run("tap \"Get a quote\""));
                // The two backs close the quote web view and the offer page and return to Home,
                // where "See more products" has to open Explore.
                Assert.Contains("[ExploreView]", app.Run("back", "back", "tap \"See more products\""));
            }
        }

        [Fact]
        public void PropositionCardsOpenTheirPartnerPages()
        {
            using (var app = SignIn())
            {
                app.RunUntil("screen", "Never miss an MOT");
                // This card leads to an in-app intermediate view instead of a web page, so Top is
                // checked.
                app.Run("tap \"Borrowing a car?\"");
                Assert.Equal("DayInsureBufferView", app.Top);
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/community-fund", app.Run("back", "tap \"Our community fund\""));
                // A market: link is handed to Android as a VIEW intent rather than loaded in the
                // web view.
                Assert.Contains("-> external intent: android.intent.action.VIEW market://details?id=co.uk.bellalin.motconf", app.Run("back", "tap \"Never miss an MOT\""));
            }
        }

        [Fact]
        public void MessagesShowOnTheDashboardAndInTheInboxAndOpeningOneMarksItReadOnTheServer()
        {
            using (var app = SignIn())
            {
                // Waits until the message card shows on the dashboard; opening it should post the
                // read call for that message id.
                app.RunUntil("screen", "Your car insurance renews soon");
                app.Run("tap \"Your car insurance renews soon\"");
                Assert.Contains("POST /api/messages/MSG-A-001/read -> 200", app.ServerLog);
                app.RunUntil("tap \"All messages\"", "Messages are kept here for 12 months.");
                // The test expects the message already opened from the dashboard not to be listed
                // in the inbox.
                Assert.DoesNotContain("Your car insurance renews soon", app.Shown);
                Assert.Contains("\"Talk to us\"", app.Shown);
                // Opens the first inbox row, which the server log below shows is the message with
                // id MSG-A-002.
                app.Run("item recyclerView 0");
                Assert.Contains("POST /api/messages/MSG-A-002/read -> 200", app.ServerLog);
                // The repository query runs through Task.Run and the test blocks on Result, so the
                // lookup's continuations do not run on the blocked test thread.
                var stored = System.Threading.Tasks.Task.Run(() => AppContainerProxy.Instance.GetInstance<IMessagesRepositoryOrchestrator>().GetMessages(m => m.Id == "MSG-A-002")).Result;
                // Single fails unless exactly one stored message has that id, and that message
                // must be marked read.
                Assert.True(stored.Single().IsRead);
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/documents/HM-30018842?sso=", app.Run("tap \"View documents\""));
            }
        }

        [Fact]
        public void AbTestingGroupsAreFetchedAtStartAndKept()
        {
            // A bare Session stops at the first start without signing in, so these checks show the
            // A/B groups are fetched at start-up and stored.
            using (var app = new Session())
            {
                var config = AppContainerProxy.Instance.GetInstance<IBasicRepository<AbTestingConfig>>().Get<AbTestingConfig>().Result;
                Assert.Equal("full_stop", config.AbTestingGroups[AbTestingGroupType.DashboardFullStop]);
                Assert.Contains("A/B group full_stop served at and.dashboard.home", app.ServerLog);
            }
        }

        [Fact]
        public void ProductHoldingsAreReportedToTheAnalyticsSdkOnTheFirstCustomerRetrieval()
        {
            // The count is taken before the session starts, so hits sent during sign-in are inside
            // the window Tracked and Skip look at.
            var since = ACPCore.Tracked.Count;
            using (var app = SignIn())
            {
                var holdings = Tracked(app, since, "customer_product_holdings");
                // Assert.Single over the calls after since shows the holdings were reported once,
                // not on every customer retrieval.
                Assert.Single(ACPCore.Tracked.Skip(since), c => c.Name == "customer_product_holdings");
                Assert.Equal("action", holdings.Kind);
                Assert.Contains("product_holding_breakdown", holdings.ContextData["prodName"]);
                // Context data values are strings, so the policy count is compared as text.
                Assert.Equal("9", holdings.ContextData["numOfPolicies"]);
            }
        }

        [Fact]
        public void BusEventsReachTheAnalyticsSdkWithTheContextProvidersData()
        {
            var since = ACPCore.Tracked.Count;
            using (var app = SignIn())
            {
                // The login event goes from the app's event bus to the SDK, and the checks below
                // show the context providers added the user id and app name.
                var login = Tracked(app, since, "login_success");
                Assert.Equal("P10004521", login.ContextData["userMDM"]);
                Assert.Equal("SolsaVia", login.ContextData["appName"]);
            }
        }

        [Fact]
        public void TheLoginIsRecordedWithTheServer()
        {
            using (var app = SignIn())
            {
                // The server records the login in the background, so the test polls the log for up
                // to 40 screens before making the exact assertion.
                for (var look = 0; look < 40 && !app.ServerLog.Contains("login recorded"); look++)
                    app.Run("screen");
                Assert.Contains("login recorded for alice.morgan (Android, login 1)", app.ServerLog);
            }
        }
    }
}
