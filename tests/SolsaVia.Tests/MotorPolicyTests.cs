using System;
using System.IO;
using System.Text.RegularExpressions;
using AndroidHost;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>Jobs 42 to 45, 52 and 80: alice's and ben's motor policies on the host runner, from
    /// the start as a user goes: policy details and vehicles, claims, replacing the car, the
    /// Bellalin Online policy, the renewal review and a policy push.</summary>
    [Collection(AppCollection.Name)]
    public class MotorPolicyTests
    {
        readonly StringWriter _screen = new StringWriter();
        readonly StringWriter _serverLog = new StringWriter();

        /// <summary>Signs in from the first start (ben's one-time code from the server's log) and
        /// waits for the home cards; runs the commands given before the sign-in first.</summary>
        HostRunner SignIn(string username, params string[] before)
        {
            var runner = HostRunner.Start(_screen, _serverLog);
            foreach (var command in before)
                runner.Run(command);
            Support.Waits.SignIn(runner, _serverLog, username, username == "ben.okafor" ? "Pension4Ben!" : "Solsa2026!");
            return runner;
        }

        /// <summary>What the last command printed.</summary>
        string Screen() => _screen.ToString().Substring(_screen.ToString().LastIndexOf("\n> ", StringComparison.Ordinal) + 1);

        static string Top(HostRunner runner) => runner.Host.TopActivity.GetType().Name;

        [Fact]
        public void MotorPolicyShowsItsVehicleAndItsActionsOpenHelpClaimsDocumentsAndTheChangeJourneys()
        {
            var runner = SignIn("alice.morgan");
            using (runner.Server)
            {
                runner.Run("tap \"Car insurance\"");
                Assert.Contains("\"Volkswagen Golf 1.5 TSI Life 5dr, YK19 ABX\"", Screen());
                Assert.Contains("\"Windscreen replacement\"", Screen());
                runner.Run("tap Help");
                Assert.Equal("ContactUsDetailView", Top(runner));
                runner.Run("back");
                runner.Run("tap Documents");
                Assert.Equal("DocumentsView", Top(runner));
                runner.Run("back");
                runner.Run("tap Change");
                Assert.Contains("items: Change policy | Replace vehicle", Screen());
                runner.Run("dialog Replace vehicle");
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/MyMotor/ReplaceVehicle/S-MT-9F3A21?sso=", Screen());
                runner.Run("back");
                runner.Run("tap Change");
                runner.Run("dialog Change policy");
                Assert.Contains("/web/MyPortfolio/Policy/S-MT-9F3A21/ViewDetails?sso=", Screen());
            }
        }

        [Fact]
        public void PlusMotorPolicyListsItsVehiclesAndEachOpensItsOwnDetails()
        {
            var runner = SignIn("ben.okafor");
            using (runner.Server)
            {
                runner.Run("tap \"Bellalin Plus car insurance\"");
                Assert.Contains("\"Skoda Octavia 2.0 TDI SE L Estate (MA68 OKF)\"", Screen());
                Assert.Contains("[3] -  TextView  \"Honda Jazz 1.3 i-VTEC SE 5dr (KT20 BNO)\"", Screen());
                runner.Run("item recyclerViewDetails 3");
                Assert.Equal("VehicleDetailView", Top(runner));
                Assert.Contains("\"Honda Jazz 1.3 i-VTEC SE 5dr, KT20 BNO\"", Screen());
                Assert.DoesNotContain("MA68 OKF", Screen());
                runner.Run("tap Documents");
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/MyPortfolio/BellalinPlus/Motor/S-MT-CC0921/Documents?sso=", Screen());
                runner.Run("back");
                runner.Run("tap Claim");
                Assert.Equal("BellalinPlusMotorClaimsView", Top(runner));
                Assert.DoesNotContain("button_claim_online", Screen());
            }
        }

        [Fact]
        public void MotorClaimCallsTheClaimsLineSendsGlassToAPartnerAndOpensTheOnlineClaim()
        {
            var runner = SignIn("alice.morgan");
            using (runner.Server)
            {
                runner.Run("tap \"Car insurance\"");
                runner.Run("tap Claim");
                Assert.Equal("MotorClaimsView", Top(runner));
                runner.Run("tap \"Call us\"");
                runner.Run("dialog Call");
                Assert.Contains("-> external intent: android.intent.action.VIEW tel:03450306910", Screen());
                runner.Run("tap \"Glass claim\"");
                Assert.Matches(@"-> external intent: android.intent.action.VIEW https://www\.(nationalwindscreens|autowindscreens)\.example/claims", Screen());
                runner.Run("tap \"Claim online\"");
                Assert.Contains("-> external intent: android.intent.action.VIEW http://127.0.0.1:5180/web/MyPortfolio/Claims/Motor?sso=", Screen());
            }
        }

        /// <summary>Opens the replace-vehicle journey from alice's inbox, as a user does: the message
        /// "Changing your car?" and its action, then goes on from its landing screen.</summary>
        void OpenReplaceVehicle(HostRunner runner)
        {
            runner.Run("tap \"Your car insurance renews soon\"");
            runner.Run("tap \"All messages\"");
            runner.Run("tap \"Changing your car?\"");
            runner.Run("tap \"Replace your car\"");
            runner.Run("tap buttonNext");
        }

        /// <summary>Answers keeper and owner and picks a change date, up to the registration lookup.</summary>
        void AnswerUpToLookup(HostRunner runner, int daysAhead)
        {
            runner.Run("tap checkViewConfirmRegisteredKeeper");
            runner.Run("tap checkViewConfirmRegisteredOwner");
            runner.Run("tap buttonNext");
            runner.Run("tap dateSelectionView");
            runner.Run("type Date " + DateTime.Today.AddDays(daysAhead).ToString("dd/MM/yyyy"));
            runner.Run("dialog OK");
            runner.Run("tap buttonNext");
        }

        [Fact]
        public void ReplacingTheCarLooksItUpQuotesTheChangeAndTheServerAcceptsIt()
        {
            var runner = SignIn("alice.morgan");
            using (runner.Server)
            {
                OpenReplaceVehicle(runner);
                AnswerUpToLookup(runner, 5);
                runner.Run("type input_enter_registration LR70 KMP");
                runner.Run("tap button_next");
                Assert.Equal("ConfirmVehicleView", Top(runner));
                Assert.Contains("\"Niro 1.6 GDi Hybrid 3 5dr 2020\"", Screen());
                runner.Run("item vehicleDataContainer 1");
                runner.Run("tap buttonNext");
                runner.Run("tap checkedOptionThree");
                runner.Run("tap buttonNext");
                runner.Run("tap check_view_vehicle_modified_deny");
                runner.Run("tap button_next");
                runner.Run("tap checkViewConfirmAssumptions");
                runner.Run("tap buttonGetQuote");
                Assert.Equal("QuoteDetailView", Top(runner));
                Assert.Contains("labelQuoteReferenceValue  TextView  \"MT-10004521/1\"", Screen());
                Assert.Contains("labelCurrentYearlyInstallment  TextView  \"£506.16 a year\"", Screen());
                Assert.Contains("labelNewYearlyInstallment  TextView  \"£590.52 a year\"", Screen());
                Assert.Contains("\"Your premium will increase by\"", Screen());
                Assert.Contains("\"Kia Niro 1.6 GDi Hybrid 3 5dr, LR70 KMP\"", Screen());
                runner.Run("tap \"Confirm changes\"");
                Assert.Equal("ChangesConfirmedView", Top(runner));
                var date = DateTime.Today.AddDays(5).ToString("dd/MM/yyyy");
                Assert.Contains("vehicle replacement accepted for alice.morgan on MT-10004521: YK19 ABX -> LR70 KMP from " + date, _serverLog.ToString());
                runner.Run("tap buttonFinish");
                runner.Run("tap \"Car insurance\"");
                Assert.Contains("\"Your policy was updated on " + date + ".\"", Screen());
                runner.Run("tap Change");
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/MyPortfolio/Policy/S-MT-9F3A21/ViewDetails?sso=", Screen());
            }
        }

        [Fact]
        public void ReplacingTheCarEndsAtACallForAnotherKeeperAnUnknownOrUnquotableCarAModifiedOneOrATooLowValue()
        {
            var runner = SignIn("alice.morgan");
            using (runner.Server)
            {
                OpenReplaceVehicle(runner);
                runner.Run("tap checkViewDenyRegisteredOwner");
                Assert.Equal("NotRegisteredOwnerView", Top(runner));
                runner.Run("back");
                AnswerUpToLookup(runner, 1);
                runner.Run("type input_enter_registration A");
                runner.Run("tap button_next");
                Assert.Contains("[dialog] \"\" \"Please enter a valid UK registration number.\"", Screen());
                runner.Run("dialog OK");
                runner.Run("type input_enter_registration ZZ99 ZZZ");
                runner.Run("tap button_next");
                Assert.Contains("[dialog] \"We cannot find your vehicle\"", Screen());
                runner.Run("dialog Retry");
                runner.Run("type input_enter_registration BX05 NQD");
                runner.Run("tap button_next");
                Assert.Contains("\"We could not find enough details about this vehicle. Please call us to make this change.\" buttons: Call Bellalin | Cancel", Screen());
                runner.Run("dialog Cancel");
                runner.Run("type input_enter_registration AB12 CDE");
                runner.Run("tap button_next");
                runner.Run("tap \"Not the right vehicle?\"");
                Assert.Equal("NotTheRightVehicleView", Top(runner));
                runner.Run("back");
                runner.Run("tap buttonNext");
                runner.Run("tap checkedOptionFive");
                runner.Run("type inputValueOfVehicle 20000");
                runner.Run("tap buttonNext");
                Assert.Contains("\"The value you entered is less than £35,000. Please choose one of the options above instead.\"", Screen());
                runner.Run("dialog Retry");
                runner.Run("type inputValueOfVehicle 40000");
                runner.Run("tap buttonNext");
                runner.Run("tap check_view_vehicle_modified_confirm");
                Assert.Equal("ModifiedVehicleView", Top(runner));
                Assert.Contains("policy number MT-10004521", Screen());
                Assert.DoesNotContain("vehicle replacement quote", _serverLog.ToString());
            }
        }

        [Fact]
        public void ReplacingTheCarWithOneTheInsurerDeclinesOrRefersAsksTheCustomerToCall()
        {
            var runner = SignIn("alice.morgan");
            using (runner.Server)
            {
                OpenReplaceVehicle(runner);
                AnswerUpToLookup(runner, 2);
                runner.Run("type input_enter_registration GT21 RSX");
                runner.Run("tap button_next");
                runner.Run("tap buttonNext");
                runner.Run("tap checkedOptionFive");
                runner.Run("type inputValueOfVehicle 90000");
                runner.Run("tap buttonNext");
                runner.Run("tap check_view_vehicle_modified_deny");
                runner.Run("tap button_next");
                runner.Run("tap checkViewConfirmAssumptions");
                runner.Run("tap buttonGetQuote");
                Assert.Equal("AssumptionsView", Top(runner));
                Assert.Contains("[dialog] \"\" \"We need some more information before we can make this change.", Screen());
                Assert.Contains("vehicle replacement quote 1 on MT-10004521 declined", _serverLog.ToString());
                runner.Run("dialog Call Bellalin");
                Assert.Contains("-> external intent:", Screen());
            }
        }

        [Fact]
        public void OnlineMotorPolicyShowsItsTabsCoverDriversAndStartsChangesOnlineWithTheChosenDate()
        {
            var runner = SignIn("alice.morgan");
            using (runner.Server)
            {
                runner.Run("tap \"Bellalin Online car insurance\"");
                Assert.Equal("BellalinOnlineMotorDetailView", Top(runner));
                Assert.Contains("[1] -  TextView  \"Cover details and excesses\"", Screen());
                runner.Run("tap \"Cover details and excesses\"");
                Assert.Contains("WindscreenReplacementExcessLabel  TextView  \"Windscreen replacement excess\"", Screen());
                Assert.Contains("NoClaimDiscountValue  TextView  \"5 years (protected)\"", Screen());
                runner.Run("back");
                runner.Run("tap \"Vehicles and drivers\"");
                Assert.Contains("AdditionalDriversValue  TextView  \"Sophie Morgan\"", Screen());
                runner.Run("back");
                runner.Run("tap Manage");
                Assert.Contains("[2] -  TextView  \"Add a driver\"", Screen());
                runner.Run("tap \"Add a driver\"");
                runner.Run("tap Continue");
                Assert.Contains("\"Please choose a date.\"", Screen());
                var date = DateTime.Today.AddDays(6);
                runner.Run("type \"Choose a date\" " + date.ToString("dd/MM/yyyy"));
                runner.Run("tap Continue");
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/MyPortfolio/Bamboo/Policy/S-BOM-44C0D1/AddDriver?changeDate=" + date.ToString("yyyy-MM-dd") + "&sso=", Screen());
                runner.Run("back");
                runner.Run("back");
                runner.Run("tap \"Make a claim\"");
                runner.Run("tap \"Start a claim online\"");
                Assert.Contains("/web/MyPortfolio/Bamboo/Claims/MakeAClaim?sso=", Screen());
            }
        }

        [Fact]
        public void RenewalReviewShowsTheNewPriceAndRenewsOnlineOrOpensTheDocuments()
        {
            var runner = SignIn("alice.morgan");
            using (runner.Server)
            {
                runner.Run("tap \"Car insurance\"");
                runner.Run("tap \"Renew your policy\"");
                Assert.Equal("ReviewPolicyRenewalView", Top(runner));
                Assert.Contains("-  TextView  \"New price\"\n     -  TextView  \"£44.02 a month\"", Screen());
                Assert.Contains("\"£42.18 a month\"", Screen());
                Assert.Contains("\"RQ-77120045\"", Screen());
                runner.Run("tap \"Find out how we decided online\"");
                Assert.Contains("/web/MyPortfolio/Policy/S-MT-9F3A21/Renewal/AutomatedDecision?sso=", Screen());
                runner.Run("back");
                runner.Run("tap \"View your renewal documents\"");
                Assert.Equal("DocumentsView", Top(runner));
                runner.Run("back");
                runner.Run("tap \"Renew online\"");
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/my-account/policy/S-MT-9F3A21/renew?campaign=", Screen());
            }
        }

        [Fact]
        public void PolicyPushLandsOnThatPolicyAfterSignInAndOnHomeAndTravelPoliciesWhenSignedIn()
        {
            var runner = SignIn("alice.morgan", "push deep_link_uri=solsavia://app/policy/MT-10004521");
            using (runner.Server)
            {
                Assert.Equal("MotorDetailView", Top(runner));
                runner.Run("back");
                runner.Run("push deep_link_uri=solsavia://app/policy/HM-30018842");
                Assert.Equal("HomeDetailView", Top(runner));
                runner.Run("back");
                runner.Run("push deep_link_uri=solsavia://app/policy/TR-55100932");
                Assert.Equal("TravelDetailView", Top(runner));
            }
        }

        [Fact]
        public void PolicyPushForAPolicyNotHeldOrOfAnotherTypeStaysOnHome()
        {
            var runner = SignIn("alice.morgan", "push deep_link_uri=solsavia://app/policy/MT-99999999");
            using (runner.Server)
            {
                Assert.StartsWith("NavigationHubView", Top(runner));
                runner.Run("push deep_link_uri=solsavia://app/policy/RS-77001234");
                Assert.StartsWith("NavigationHubView", Top(runner));
            }
        }
    }
}
