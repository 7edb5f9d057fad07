/*
 * Runs motor policy journeys for two test accounts from a first start: policy details and
 * vehicles, claims, the online policy, renewal review, policy pushes, and the replace-vehicle
 * journey through to the server's answer. The SignIn helper can queue commands before sign-in,
 * such as a push, and then waits for the home products. OpenReplaceVehicle and AnswerUpToLookup
 * share the opening steps of the replace-vehicle journey, and each test then takes a different
 * branch. The change date is built from DateTime.Today with an offset, so a test can rebuild the
 * same date string to match the server log and the confirmation text.
 */
using System;
using SolsaVia.Tests.Support;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>Alice's and ben's motor policies on the host runner, from
    /// the start as a user goes: policy details and vehicles, claims, replacing the car, the
    /// Bellalin Online policy, the renewal review and a policy push.</summary>
    [Collection(AppCollection.Name)]
    public class MotorPolicyTests
    {
        /// <summary>Signs in from the first start and waits for the home cards; runs the commands
        /// given before the sign-in first.</summary>
        static Session SignIn(string username, params string[] before)
        {
            // The before commands run at the first start, so a queued push is already pending when
            // sign-in finishes.
            var app = new Session(before);
            // A first run opens on the onboarding carousel; skipping it and pressing the login
            // button reaches the login screen.
            app.Run("tap BtnSkip", "tap logged_out_login_button");
            app.SignIn(username);
            // Waiting until products have loaded makes sure the policy tiles exist before the
            // tests tap them.
            Waits.UntilProductsLoaded(app.Runner);
            return app;
        }

        [Fact]
        public void MotorPolicyShowsItsVehicleAndItsActionsOpenHelpClaimsDocumentsAndTheChangeJourneys()
        {
            using (var app = SignIn("alice.morgan"))
            {
                Assert.Contains("\"Volkswagen Golf 1.5 TSI Life 5dr, YK19 ABX\"", app.Run("tap \"Car insurance\""));
                Assert.Contains("\"Windscreen replacement\"", app.Shown);
                app.Run("tap Help");
                Assert.Equal("ContactUsDetailView", app.Top);
                app.Run("back", "tap Documents");
                Assert.Equal("DocumentsView", app.Top);
                // "Change" opens a choice dialog with two items; each "dialog" command below picks
                // one of them.
                Assert.Contains("items: Change policy | Replace vehicle", app.Run("back", "tap Change"));
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/MyMotor/ReplaceVehicle/S-MT-9F3A21?sso=", app.Run("dialog Replace vehicle"));
                // "Change" is tapped again because choosing "Replace vehicle" left the dialog and
                // opened a web view.
                Assert.Contains("/web/MyPortfolio/Policy/S-MT-9F3A21/ViewDetails?sso=", app.Run("back", "tap Change", "dialog Change policy"));
            }
        }

        [Fact]
        public void PlusMotorPolicyListsItsVehiclesAndEachOpensItsOwnDetails()
        {
            using (var app = SignIn("ben.okafor"))
            {
                // This policy lists several vehicles; the expected row 3 below is the same index
                // that "item recyclerViewDetails 3" then opens.
                Assert.Contains("\"Skoda Octavia 2.0 TDI SE L Estate (MA68 OKF)\"", app.Run("tap \"Bellalin Plus car insurance\""));
                Assert.Contains("[3] -  TextView  \"Honda Jazz 1.3 i-VTEC SE 5dr (KT20 BNO)\"", app.Shown);
                app.Run("item recyclerViewDetails 3");
                Assert.Equal("VehicleDetailView", app.Top);
                Assert.Contains("\"Honda Jazz 1.3 i-VTEC SE 5dr, KT20 BNO\"", app.Shown);
                // The detail view must show only the chosen vehicle, so the first vehicle's plate
                // must not appear.
                Assert.DoesNotContain("MA68 OKF", app.Shown);
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/MyPortfolio/BellalinPlus/Motor/S-MT-CC0921/Documents?sso=", app.Run("tap Documents"));
                app.Run("back", "tap Claim");
                Assert.Equal("BellalinPlusMotorClaimsView", app.Top);
                // This policy's claims view has no online-claim button, unlike the standard motor
                // claims view.
                Assert.DoesNotContain("button_claim_online", app.Shown);
            }
        }

        [Fact]
        public void MotorClaimCallsTheClaimsLineSendsGlassToAPartnerAndOpensTheOnlineClaim()
        {
            using (var app = SignIn("alice.morgan"))
            {
                app.Run("tap \"Car insurance\"", "tap Claim");
                Assert.Equal("MotorClaimsView", app.Top);
                // "Call us" asks for confirmation first, and only choosing Call sends the tel:
                // VIEW intent.
                Assert.Contains("-> external intent: android.intent.action.VIEW tel:03450306910", app.Run("tap \"Call us\"", "dialog Call"));
                // The regex accepts either of two partner hosts, so it passes whichever glass
                // partner the app picks.
                Assert.Matches(@"-> external intent: android.intent.action.VIEW https://www\.(nationalwindscreens|autowindscreens)\.example/claims", app.Run("tap \"Glass claim\""));
                // Unlike most links here, the online claim leaves the app as an external VIEW
                // intent instead of loading in the web view.
                Assert.Contains("-> external intent: android.intent.action.VIEW http://127.0.0.1:5180/web/MyPortfolio/Claims/Motor?sso=", app.Run("tap \"Claim online\""));
            }
        }

        /// <summary>Opens the replace-vehicle journey from alice's inbox, as a user does: the message
        /// "Changing your car?" and its action, then goes on from its landing screen.</summary>
        static void OpenReplaceVehicle(Session app) =>
            app.Run("tap \"Your car insurance renews soon\"", "tap \"All messages\"", "tap \"Changing your car?\"", "tap \"Replace your car\"", "tap buttonNext");

        /// <summary>Answers keeper and owner and picks a change date, up to the registration lookup.</summary>
        static void AnswerUpToLookup(Session app, int daysAhead)
        {
            // Both keeper and owner are confirmed before going on; denying ownership takes the
            // other branch shown later in this file.
            app.Run("tap checkViewConfirmRegisteredKeeper", "tap checkViewConfirmRegisteredOwner", "tap buttonNext", "tap dateSelectionView");
            // The date is typed as dd/MM/yyyy; with daysAhead 5 it is today plus five days, the
            // same value the replacement test rebuilds to check the server log.
            app.Run("type Date " + DateTime.Today.AddDays(daysAhead).ToString("dd/MM/yyyy"), "dialog OK", "tap buttonNext");
        }

        [Fact]
        public void ReplacingTheCarLooksItUpQuotesTheChangeAndTheServerAcceptsIt()
        {
            using (var app = SignIn("alice.morgan"))
            {
                OpenReplaceVehicle(app);
                AnswerUpToLookup(app, 5);
                // The lookup result decides the next screen; this registration leads to the
                // vehicle confirmation view.
                app.Run("type input_enter_registration LR70 KMP", "tap button_next");
                Assert.Equal("ConfirmVehicleView", app.Top);
                Assert.Contains("\"Niro 1.6 GDi Hybrid 3 5dr 2020\"", app.Shown);
                // A fixed set of answers, ending with the car not modified, so the journey reaches
                // the quote instead of the call-us branch.
                app.Run("item vehicleDataContainer 1", "tap buttonNext", "tap checkedOptionThree", "tap buttonNext", "tap check_view_vehicle_modified_deny");
                app.Run("tap button_next", "tap checkViewConfirmAssumptions", "tap buttonGetQuote");
                Assert.Equal("QuoteDetailView", app.Top);
                Assert.Contains("labelQuoteReferenceValue  TextView  \"MT-10004521/1\"", app.Shown);
                Assert.Contains("labelCurrentYearlyInstallment  TextView  \"£506.16 a year\"", app.Shown);
                // Both yearly amounts are checked by label, and the text below says the premium
                // goes up, which fits the new amount being higher.
                Assert.Contains("labelNewYearlyInstallment  TextView  \"£590.52 a year\"", app.Shown);
                Assert.Contains("\"Your premium will increase by\"", app.Shown);
                Assert.Contains("\"Kia Niro 1.6 GDi Hybrid 3 5dr, LR70 KMP\"", app.Shown);
                app.Run("tap \"Confirm changes\"");
                Assert.Equal("ChangesConfirmedView", app.Top);
                // The date is built with the same offset and format as AnswerUpToLookup(app, 5),
                // so it matches the change date the server recorded.
                var date = DateTime.Today.AddDays(5).ToString("dd/MM/yyyy");
                Assert.Contains("vehicle replacement accepted for alice.morgan on MT-10004521: YK19 ABX -> LR70 KMP from " + date, app.ServerLog);
                // After Finish the app returns Home, and the reopened policy has to show the
                // update date.
                Assert.Contains("\"Your policy was updated on " + date + ".\"", app.Run("tap buttonFinish", "tap \"Car insurance\""));
                // The test expects "Change" on the updated policy to go straight to the web page,
                // with no choice dialog.
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/MyPortfolio/Policy/S-MT-9F3A21/ViewDetails?sso=", app.Run("tap Change"));
            }
        }

        [Fact]
        public void ReplacingTheCarEndsAtACallForAnotherKeeperAnUnknownOrUnquotableCarAModifiedOneOrATooLowValue()
        {
            using (var app = SignIn("alice.morgan"))
            {
                OpenReplaceVehicle(app);
                // Denying ownership ends at its own view; "back" returns to the question, and
                // AnswerUpToLookup then answers it the other way.
                app.Run("tap checkViewDenyRegisteredOwner");
                Assert.Equal("NotRegisteredOwnerView", app.Top);
                app.Run("back");
                AnswerUpToLookup(app, 1);
                // A one-character registration is rejected by the app itself with a validation
                // dialog that has an empty title.
                Assert.Contains("[dialog] \"\" \"Please enter a valid UK registration number.\"", app.Run("type input_enter_registration A", "tap button_next"));
                Assert.Contains("[dialog] \"We cannot find your vehicle\"", app.Run("dialog OK", "type input_enter_registration ZZ99 ZZZ", "tap button_next"));
                // "Retry" closes the previous dialog; this registration is found but has too few
                // details, and it leads to a call-or-cancel dialog.
                Assert.Contains("\"We could not find enough details about this vehicle. Please call us to make this change.\" buttons: Call Bellalin | Cancel", app.Run("dialog Retry", "type input_enter_registration BX05 NQD", "tap button_next"));
                app.Run("dialog Cancel", "type input_enter_registration AB12 CDE", "tap button_next", "tap \"Not the right vehicle?\"");
                Assert.Equal("NotTheRightVehicleView", app.Top);
                // Option five asks for a typed value; 20000 is below the £35,000 minimum the
                // message states, so the app refuses it.
                Assert.Contains("\"The value you entered is less than £35,000. Please choose one of the options above instead.\"", app.Run("back", "tap buttonNext", "tap checkedOptionFive", "type inputValueOfVehicle 20000", "tap buttonNext"));
                // A value typed with a pound sign and a comma is accepted, and confirming the car
                // is modified ends at ModifiedVehicleView.
                app.Run("dialog Retry", "type inputValueOfVehicle £40,000", "tap buttonNext", "tap check_view_vehicle_modified_confirm");
                Assert.Equal("ModifiedVehicleView", app.Top);
                Assert.Contains("policy number MT-10004521", app.Shown);
                // None of these branches reached the quote step, so the server log must have no
                // replacement quote.
                Assert.DoesNotContain("vehicle replacement quote", app.ServerLog);
            }
        }

        [Fact]
        public void ReplacingTheCarWithOneTheInsurerDeclinesOrRefersAsksTheCustomerToCall()
        {
            using (var app = SignIn("alice.morgan"))
            {
                OpenReplaceVehicle(app);
                AnswerUpToLookup(app, 2);
                // A value of 90000 is above the £35,000 minimum, so the journey goes on to the
                // quote request.
                app.Run("type input_enter_registration GT21 RSX", "tap button_next", "tap buttonNext", "tap checkedOptionFive", "type inputValueOfVehicle 90000");
                app.Run("tap buttonNext", "tap check_view_vehicle_modified_deny", "tap button_next", "tap checkViewConfirmAssumptions", "tap buttonGetQuote");
                Assert.Equal("AssumptionsView", app.Top);
                Assert.Contains("[dialog] \"\" \"We need some more information before we can make this change.", app.Shown);
                // The insurer's decline is shown as a dialog over AssumptionsView, and the server
                // logs the quote as declined.
                Assert.Contains("vehicle replacement quote 1 on MT-10004521 declined", app.ServerLog);
                // Only the fact that an external intent is sent is checked; the number it calls is
                // not.
                Assert.Contains("-> external intent:", app.Run("dialog Call Bellalin"));
            }
        }

        [Fact]
        public void OnlineMotorPolicyShowsItsTabsCoverDriversAndStartsChangesOnlineWithTheChosenDate()
        {
            using (var app = SignIn("alice.morgan"))
            {
                app.Run("tap \"Bellalin Online car insurance\"");
                Assert.Equal("BellalinOnlineMotorDetailView", app.Top);
                Assert.Contains("[1] -  TextView  \"Cover details and excesses\"", app.Shown);
                Assert.Contains("WindscreenReplacementExcessLabel  TextView  \"Windscreen replacement excess\"", app.Run("tap \"Cover details and excesses\""));
                Assert.Contains("NoClaimDiscountValue  TextView  \"5 years (protected)\"", app.Shown);
                Assert.Contains("AdditionalDriversValue  TextView  \"Sophie Morgan\"", app.Run("back", "tap \"Vehicles and drivers\""));
                Assert.Contains("[2] -  TextView  \"Add a driver\"", app.Run("back", "tap Manage"));
                // Continuing with no date chosen gives a validation message and stays on the date
                // screen.
                Assert.Contains("\"Please choose a date.\"", app.Run("tap \"Add a driver\"", "tap Continue"));
                var date = DateTime.Today.AddDays(6);
                // The date is typed as dd/MM/yyyy, but the URL carries it as yyyy-MM-dd; today
                // plus six days goes into changeDate in that format.
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/MyPortfolio/Bamboo/Policy/S-BOM-44C0D1/AddDriver?changeDate=" + date.ToString("yyyy-MM-dd") + "&sso=", app.Run("type \"Choose a date\" " + date.ToString("dd/MM/yyyy"), "tap Continue"));
                // The two backs leave the web view and the manage list, and the claim starts from
                // the policy view.
                Assert.Contains("/web/MyPortfolio/Bamboo/Claims/MakeAClaim?sso=", app.Run("back", "back", "tap \"Make a claim\"", "tap \"Start a claim online\""));
            }
        }

        [Fact]
        public void RenewalReviewShowsTheNewPriceAndRenewsOnlineOrOpensTheDocuments()
        {
            using (var app = SignIn("alice.morgan"))
            {
                app.Run("tap \"Car insurance\"", "tap \"Renew your policy\"");
                Assert.Equal("ReviewPolicyRenewalView", app.Top);
                // The newline and indentation check that the new monthly price sits right under
                // its "New price" label in the dump.
                Assert.Contains("-  TextView  \"New price\"\n     -  TextView  \"£44.02 a month\"", app.Shown);
                Assert.Contains("\"£42.18 a month\"", app.Shown);
                Assert.Contains("\"RQ-77120045\"", app.Shown);
                // The explanation of how the renewal price was decided is a web page, so only its
                // path is checked.
                Assert.Contains("/web/MyPortfolio/Policy/S-MT-9F3A21/Renewal/AutomatedDecision?sso=", app.Run("tap \"Find out how we decided online\""));
                app.Run("back", "tap \"View your renewal documents\"");
                Assert.Equal("DocumentsView", app.Top);
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/my-account/policy/S-MT-9F3A21/renew?campaign=", app.Run("back", "tap \"Renew online\""));
            }
        }

        [Fact]
        public void PolicyPushLandsOnThatPolicyAfterSignInAndOnHomeAndTravelPoliciesWhenSignedIn()
        {
            // The push is queued before sign-in, and once the products have loaded the app opens
            // that policy instead of staying on Home.
            using (var app = SignIn("alice.morgan", "push deep_link_uri=solsavia://app/policy/MT-10004521"))
            {
                Assert.Equal("MotorDetailView", app.Top);
                // "back" returns to Home first, so these pushes arrive while the user is signed
                // in.
                app.Run("back", "push deep_link_uri=solsavia://app/policy/HM-30018842");
                Assert.Equal("HomeDetailView", app.Top);
                app.Run("back", "push deep_link_uri=solsavia://app/policy/TR-55100932");
                Assert.Equal("TravelDetailView", app.Top);
            }
        }

        [Fact]
        public void PolicyPushForAPolicyNotHeldOrOfAnotherTypeStaysOnHome()
        {
            using (var app = SignIn("alice.morgan", "push deep_link_uri=solsavia://app/policy/MT-99999999"))
            {
                // Only the start of the top view's name is compared, so any text after the hub's
                // name does not affect the check.
                Assert.StartsWith("NavigationHubView", app.Top);
                // The test expects a push for a policy of another type to leave the user on Home
                // as well.
                app.Run("push deep_link_uri=solsavia://app/policy/RS-77001234");
                Assert.StartsWith("NavigationHubView", app.Top);
            }
        }
    }
}
