using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AndroidHost;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>Jobs 46-50, 53, 54 and 58: alice's (and ben's Bellalin Plus) policy screens, their
    /// claims, documents, the unlock of the locked policy and the signed-in web hand-offs, run on the
    /// host runner from the start as a user does.</summary>
    [Collection(AppCollection.Name)]
    public class PolicyScreensTests
    {
        sealed class Session
        {
            public HostRunner Runner;
            public StringWriter Screen = new StringWriter();
            public StringWriter ServerLog = new StringWriter();

            /// <summary>Runs the commands; the screen printed after the last one.</summary>
            public string Run(params string[] commands)
            {
                foreach (var command in commands)
                {
                    Screen.GetStringBuilder().Clear();
                    Runner.Run(command);
                }
                return Screen.ToString();
            }

            public string Top => Runner.Host.TopActivity.GetType().Name;

            /// <summary>The last signed-in web journey URL the server gave out.</summary>
            public string LastJourney => Regex.Matches(ServerLog.ToString(), @"web journey for \S+: (\S+)").Last().Groups[1].Value;
        }

        /// <summary>Signs in from the first start and waits until the cards show every policy.</summary>
        static Session SignIn(string username, string password)
        {
            var session = new Session();
            session.Runner = HostRunner.Start(session.Screen, session.ServerLog);
            session.Run("tap BtnSkip", "tap logged_out_login_button", "type Username " + username, "type Password " + password, "tap \"Log in\"");
            if (session.Top == "MfaVerifyLoginView")
            {
                var code = Regex.Matches(session.ServerLog.ToString(), @"one-time code (\d{6})").Last().Groups[1].Value;
                session.Run("type \"Verification code\" " + code, "tap Submit");
            }
            Support.Waits.PastSignInPrompts(session.Runner);
            Support.Waits.UntilProductsLoaded(session.Runner);
            return session;
        }

        static Session Alice() => SignIn("alice.morgan", "Solsa2026!");

        [Fact]
        public void HomePolicyShowsItsCoversAndExcessesAndHandsChangesToTheSignedInSite()
        {
            var s = Alice();
            using (s.Runner.Server)
            {
                var detail = s.Run("tap HM-30018842");
                Assert.Equal("HomeDetailView", s.Top);
                Assert.Contains("\"HM-30018842\"", detail);
                Assert.Contains("\"£312.60\"", detail);
                var buildings = s.Run("item recyclerViewDetails 3");
                Assert.Equal("BuildingsCoverDetailView", s.Top);
                Assert.Contains("\"£500,000.00\"", buildings);
                Assert.Contains("\"£1,000.00\"", buildings);
                var contents = s.Run("back", "item recyclerViewDetails 4");
                Assert.Contains("\"£60,000.00\"", contents);

                var web = s.Run("tap Change");
                Assert.Contains("-> web view loads: " + s.LastJourney, web);
                Assert.Contains("/web/MyPortfolio/Policy/S-HM-1B77E0/ViewDetails?sso=", s.LastJourney);
            }
        }

        [Fact]
        public void HomeClaimCallsTheClaimsLineShowsTheDataNoticeAndStartsTheOnlineClaim()
        {
            var s = Alice();
            using (s.Runner.Server)
            {
                s.Run("tap HM-30018842", "tap Claim");
                Assert.Equal("HomeClaimView", s.Top);
                Assert.Contains("-> external intent: android.intent.action.VIEW tel:03450306922", s.Run("tap \"Call 0345 030 6922\"", "dialog Call"));

                Assert.Contains("meet our legal and regulatory duties.", s.Run("tap \"How we use your data\""));
                Assert.Equal("HomeClaimDataDisclaimerView", s.Top);

                var online = s.Run("back", "tap \"Start an online claim\"");
                Assert.Contains("-> external intent: android.intent.action.VIEW " + s.LastJourney, online);
                Assert.Contains("/web/MyPortfolio/Claims/Home?sso=", s.LastJourney);
            }
        }

        [Fact]
        public void BellalinPlusHomeClaimCallsItsOwnClaimsLine()
        {
            var s = SignIn("ben.okafor", "Pension4Ben!");
            using (s.Runner.Server)
            {
                s.Run("tap HM-30077120", "tap Claim");
                Assert.Equal("BellalinPlusHomeClaimsView", s.Top);
                Assert.Contains("tel:03450306920", s.Run("tap claims_call_button", "dialog Call"));
            }
        }

        [Fact]
        public void TravelPolicyListsTheClaimsLinesAndDialsTheLegalHelpline()
        {
            var s = Alice();
            using (s.Runner.Server)
            {
                Assert.Contains("\"TR-55100932\"", s.Run("tap TR-55100932"));
                var claims = s.Run("tap Claim");
                Assert.Contains("title: \"Travel claims\"", claims);
                Assert.Contains("\"Call us on +44 345 030 6981\"", claims);
                Assert.Contains("\"Monday to Friday: 8am to 8pm\"", claims);
                Assert.Contains("tel:03450306984", s.Run("tap \"Call us on 0345 030 6984\"", "dialog Call"));
            }
        }

        [Fact]
        public void PrivateHealthPolicyShowsMembersAndLimitsAndHandsClaimsToTheSignedInSite()
        {
            var s = Alice();
            using (s.Runner.Server)
            {
                var detail = s.Run("tap PH-88200117");
                Assert.Contains("\"M4402117\"", detail);
                Assert.Contains("\"Sophie Morgan\"", detail);
                Assert.Contains("\"£320.00\"", detail);
                // A scheme feature opens its information list.
                Assert.Contains("\"The most we will pay for outpatient treatment in a policy year.\"", s.Run("tap \"Outpatient limit\""));
                s.Run("back");
                var claim = s.Run("tap Claim");
                Assert.Contains("-> web view loads: " + s.LastJourney, claim);
                Assert.Contains("/Health/S-PH-7E10B2/Member/S-MEM-55A1/Claim?sso=", s.LastJourney);
            }
        }

        [Fact]
        public void ResponsePolicyShowsItsCoverAndItsClaimsScreenDialsTheGasEmergencyLine()
        {
            var s = Alice();
            using (s.Runner.Server)
            {
                var detail = s.Run("tap RS-77001234");
                Assert.Contains("\"Boiler, heating and home emergency\"", detail);
                s.Run("tap Claim");
                Assert.Equal("ResponseClaimsView", s.Top);
                Assert.Contains("tel:08000306977", s.Run("tap claims_call_second_button", "dialog Call"));
            }
        }

        [Fact]
        public void DocumentsOpenInTheViewerFutureOnesOnTheirOwnListAndTheRestOnline()
        {
            var s = Alice();
            using (s.Runner.Server)
            {
                var list = s.Run("tap MT-10004521", "tap Documents");
                Assert.Contains("\"Future policy documents\"", list);
                Assert.Contains("\"Certificate of motor insurance YK19 ABX\"", list);
                Assert.DoesNotContain("\"Car insurance renewal invitation\"", list);

                var pdf = s.Run("item recyclerView 5");
                Assert.Equal("DocumentPdfViewerView", s.Top);
                Assert.Contains("\"PDF document, 1 page\"", pdf);
                Assert.Contains("GET /api/documents/DOC-MT-1002 -> 200", s.ServerLog.ToString());

                Assert.Contains("\"Car insurance renewal invitation\"", s.Run("back", "item recyclerView 0"));
                Assert.Contains("title: \"Renewal invitation\"", s.Run("item recyclerView 1"));

                var online = s.Run("back", "back", "tap \"Click here\"");
                Assert.Contains("-> web view loads: " + s.LastJourney, online);
                Assert.Contains("/Policy/S-MT-9F3A21/ViewDocuments?sso=", s.LastJourney);
            }
        }

        [Fact]
        public void PhotoIdUnlockRaisesTheCustomersLevelOnTheServerAndTheCardUnlocks()
        {
            var s = Alice();
            using (s.Runner.Server)
            {
                s.Run("tap Unlock", "tap \"Unlock with photo ID\"", "tap linkTextUserConsentTV");
                Assert.Equal("PrivacyNoticeView", s.Top);
                s.Run("back", "tap photoIDCheckButton", "tap \"Driving licence\"");
                Assert.Equal("MfaActivationPromptDpaUnlockView", s.Top);
                Assert.Contains("policy CI-40099310 unlocked (data-protection level 2 -> 3)", s.ServerLog.ToString());
                Assert.Contains("\"Enter your mobile number\"", s.Run("tap \"Set up two-step verification\""));
                s.Run("back");

                var home = s.Run("tap \"Return to dashboard\"");
                Assert.StartsWith("NavigationHubView", s.Top);
                Assert.Contains("\"CI-40099310\"", home);
                Assert.DoesNotContain("This policy is locked", home);
            }
        }

        [Fact]
        public void PhotoIdOfADocumentNotHeldIsRejectedAndThePolicyStaysLocked()
        {
            var s = Alice();
            using (s.Runner.Server)
            {
                var result = s.Run("tap Unlock", "tap \"Unlock with photo ID\"", "tap photoIDCheckButton", "tap Passport");
                Assert.Equal("PhotoVerificationResultView", s.Top);
                Assert.Contains("\"We couldn't confirm your identity\"", result);
                Assert.Contains("(Passport) rejected", s.ServerLog.ToString());

                var questions = s.Run("tap primaryActionButton");
                Assert.Contains("-> external intent: android.intent.action.VIEW " + s.LastJourney, questions);
                Assert.Contains("/Profile/UnlockPolicies?sso=", s.LastJourney);
                s.Run("tap secondaryActionButton");
                Assert.Equal("DpaUnlockOptionsView", s.Top);
                Assert.Contains("This policy is locked", s.Run("back"));
            }
        }

        [Fact]
        public void EachPolicyScreensWebActionLandsOnItsSignedInPage()
        {
            var s = Alice();
            using (s.Runner.Server)
            {
                void Lands(string command, string path)
                {
                    var shown = s.Run(command);
                    Assert.Contains("-> web view loads: " + s.LastJourney, shown);
                    Assert.Contains(path + "?sso=", s.LastJourney);
                    s.Run("back");
                }

                s.Run("tap TR-55100932");
                Lands("tap Documents", "/web/MyPortfolio/Policy/S-TR-A1C2F9/Documents");
                s.Run("back", "tap RS-77001234");
                Lands("tap Documents", "/web/MyPortfolio/HomeRepair/S-RS-0C9D33/Documents");
                s.Run("back", "tap PH-88200117");
                Lands("tap Documents", "/web/MyPortfolio/Health/Documents/PHDOC-88200117");
                Lands("tap Change", "/web/MyPortfolio/Health/S-PH-7E10B2/Member/S-MEM-55A1/Change");
                s.Run("back", "tap HM-30018842", "item recyclerViewDetails 4");
                Lands("tap Change", "/web/MyPortfolio/Policy/S-HM-1B77E0/ViewDetails");
            }
        }
    }
}
