/*
 * Walks one test customer through the policy screens on the host runner: policy details, cover
 * rows, claims screens and their call lines, documents, the photo ID unlock of a locked policy and
 * the hand-offs to the signed-in website. Sessions come from SignIn, which waits until every
 * policy card is listed. Each web hand-off is checked against LastJourney, the URL the server last
 * issued. A test therefore asserts both that the app loaded exactly that URL and that its path
 * matches the policy. One test signs in a second customer for a policy of another kind.
 */
using SolsaVia.Tests.Support;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>Alice's (and ben's Bellalin Plus) policy screens, their
    /// claims, documents, the unlock of the locked policy and the signed-in web hand-offs, run on the
    /// host runner from the start as a user does.</summary>
    [Collection(AppCollection.Name)]
    public class PolicyScreensTests
    {
        /// <summary>Signs in from the first start and waits until the cards show every policy.</summary>
        static Session SignIn(string username)
        {
            // Policy cards load after sign-in, and waiting here keeps taps on policy numbers from
            // running before the card is listed.
            var session = Session.SignedIn(username);
            Waits.UntilProductsLoaded(session.Runner);
            return session;
        }

        static Session Alice() => SignIn("alice.morgan");

        /// <summary>The last signed-in web journey URL the server gave out.</summary>
        static string LastJourney(Session app) => app.Logged(@"web journey for \S+: (\S+)");

        [Fact]
        public void HomePolicyShowsItsCoversAndExcessesAndHandsChangesToTheSignedInSite()
        {
            using (var app = Alice())
            {
                var detail = app.Run("tap HM-30018842");
                Assert.Equal("HomeDetailView", app.Top);
                Assert.Contains("\"HM-30018842\"", detail);
                Assert.Contains("\"£312.60\"", detail);
                // Rows of the details list are opened by index: 3 is the buildings cover and 4 the
                // contents cover.
                var buildings = app.Run("item recyclerViewDetails 3");
                Assert.Equal("BuildingsCoverDetailView", app.Top);
                Assert.Contains("\"£500,000.00\"", buildings);
                Assert.Contains("\"£1,000.00\"", buildings);
                var contents = app.Run("back", "item recyclerViewDetails 4");
                Assert.Contains("\"£60,000.00\"", contents);

                var web = app.Run("tap Change");
                // The page the web view loads must be exactly the journey URL the server issued,
                // and the next line checks its path.
                Assert.Contains("-> web view loads: " + LastJourney(app), web);
                Assert.Contains("/web/MyPortfolio/Policy/S-HM-1B77E0/ViewDetails?sso=", LastJourney(app));
            }
        }

        [Fact]
        public void HomeClaimCallsTheClaimsLineShowsTheDataNoticeAndStartsTheOnlineClaim()
        {
            using (var app = Alice())
            {
                app.Run("tap HM-30018842", "tap Claim");
                Assert.Equal("HomeClaimView", app.Top);
                // A call needs the Call confirmation in the dialog before the dial intent is
                // raised.
                Assert.Contains("-> external intent: android.intent.action.VIEW tel:03450306922", app.Run("tap \"Call 0345 030 6922\"", "dialog Call"));

                Assert.Contains("meet our legal and regulatory duties.", app.Run("tap \"How we use your data\""));
                Assert.Equal("HomeClaimDataDisclaimerView", app.Top);

                var online = app.Run("back", "tap \"Start an online claim\"");
                // Unlike Change, the online claim leaves the app through an external intent
                // instead of the in-app web view.
                Assert.Contains("-> external intent: android.intent.action.VIEW " + LastJourney(app), online);
                Assert.Contains("/web/MyPortfolio/Claims/Home?sso=", LastJourney(app));
            }
        }

        [Fact]
        public void BellalinPlusHomeClaimCallsItsOwnClaimsLine()
        {
            using (var app = SignIn("ben.okafor"))
            {
                app.Run("tap HM-30077120", "tap Claim");
                Assert.Equal("BellalinPlusHomeClaimsView", app.Top);
                // This policy's claims screen is a different view with its own call button id and
                // number.
                Assert.Contains("tel:03450306920", app.Run("tap claims_call_button", "dialog Call"));
            }
        }

        [Fact]
        public void TravelPolicyListsTheClaimsLinesAndDialsTheLegalHelpline()
        {
            using (var app = Alice())
            {
                Assert.Contains("\"TR-55100932\"", app.Run("tap TR-55100932"));
                var claims = app.Run("tap Claim");
                Assert.Contains("title: \"Travel claims\"", claims);
                Assert.Contains("\"Call us on +44 345 030 6981\"", claims);
                Assert.Contains("\"Monday to Friday: 8am to 8pm\"", claims);
                Assert.Contains("tel:03450306984", app.Run("tap \"Call us on 0345 030 6984\"", "dialog Call"));
            }
        }

        [Fact]
        public void PrivateHealthPolicyShowsMembersAndLimitsAndHandsClaimsToTheSignedInSite()
        {
            using (var app = Alice())
            {
                var detail = app.Run("tap PH-88200117");
                Assert.Contains("\"M4402117\"", detail);
                Assert.Contains("\"Sophie Morgan\"", detail);
                Assert.Contains("\"£320.00\"", detail);
                // A scheme feature opens its information list.
                Assert.Contains("\"The most we will pay for outpatient treatment in a policy year.\"", app.Run("tap \"Outpatient limit\""));
                app.Run("back");
                var claim = app.Run("tap Claim");
                Assert.Contains("-> web view loads: " + LastJourney(app), claim);
                // The claim URL names both the policy and the member, so the path is checked in
                // full.
                Assert.Contains("/Health/S-PH-7E10B2/Member/S-MEM-55A1/Claim?sso=", LastJourney(app));
            }
        }

        [Fact]
        public void ResponsePolicyShowsItsCoverAndItsClaimsScreenDialsTheGasEmergencyLine()
        {
            using (var app = Alice())
            {
                var detail = app.Run("tap RS-77001234");
                Assert.Contains("\"Boiler, heating and home emergency\"", detail);
                app.Run("tap Claim");
                Assert.Equal("ResponseClaimsView", app.Top);
                // The second call button dials the emergency line, not the first claims number.
                Assert.Contains("tel:08000306977", app.Run("tap claims_call_second_button", "dialog Call"));
            }
        }

        [Fact]
        public void DocumentsOpenInTheViewerFutureOnesOnTheirOwnListAndTheRestOnline()
        {
            using (var app = Alice())
            {
                var list = app.Run("tap MT-10004521", "tap Documents");
                Assert.Contains("\"Future policy documents\"", list);
                Assert.Contains("\"Certificate of motor insurance YK19 ABX\"", list);
                // Future documents are not on the main list but behind their own entry.
                Assert.DoesNotContain("\"Car insurance renewal invitation\"", list);

                // Row 5 opens in the in-app PDF viewer, and the server log shows the file was
                // fetched with status 200.
                var pdf = app.Run("item recyclerView 5");
                Assert.Equal("DocumentPdfViewerView", app.Top);
                Assert.Contains("\"PDF document, 1 page\"", pdf);
                Assert.Contains("GET /api/documents/DOC-MT-1002 -> 200", app.ServerLog);

                // Row 0 of the main list opens the future documents list, and row 1 of that list
                // opens the renewal invitation.
                Assert.Contains("\"Car insurance renewal invitation\"", app.Run("back", "item recyclerView 0"));
                Assert.Contains("title: \"Renewal invitation\"", app.Run("item recyclerView 1"));

                // Two backs return to the policy screen, where the link opens the remaining
                // documents online.
                var online = app.Run("back", "back", "tap \"Click here\"");
                Assert.Contains("-> web view loads: " + LastJourney(app), online);
                Assert.Contains("/Policy/S-MT-9F3A21/ViewDocuments?sso=", LastJourney(app));
            }
        }

        [Fact]
        public void PhotoIdUnlockRaisesTheCustomersLevelOnTheServerAndTheCardUnlocks()
        {
            using (var app = Alice())
            {
                // The consent link is opened first to show the privacy notice, and back then
                // returns to the photo check.
                app.Run("tap Unlock", "tap \"Unlock with photo ID\"", "tap linkTextUserConsentTV");
                Assert.Equal("PrivacyNoticeView", app.Top);
                app.Run("back", "tap photoIDCheckButton", "tap \"Driving licence\"");
                Assert.Equal("MfaActivationPromptDpaUnlockView", app.Top);
                // A driving licence the server accepts unlocks the policy by raising the
                // customer's data-protection level from 2 to 3.
                Assert.Contains("policy CI-40099310 unlocked (data-protection level 2 -> 3)", app.ServerLog);
                Assert.Contains("\"Enter your mobile number\"", app.Run("tap \"Set up two-step verification\""));
                app.Run("back");

                var home = app.Run("tap \"Return to dashboard\"");
                // StartsWith allows for more text after the hub screen's name in Top.
                Assert.StartsWith("NavigationHubView", app.Top);
                Assert.Contains("\"CI-40099310\"", home);
                // Home is shown again after the unlock, and the policy card no longer carries the
                // locked text.
                Assert.DoesNotContain("This policy is locked", home);
            }
        }

        [Fact]
        public void PhotoIdOfADocumentNotHeldIsRejectedAndThePolicyStaysLocked()
        {
            using (var app = Alice())
            {
                var result = app.Run("tap Unlock", "tap \"Unlock with photo ID\"", "tap photoIDCheckButton", "tap Passport");
                Assert.Equal("PhotoVerificationResultView", app.Top);
                Assert.Contains("\"We couldn't confirm your identity\"", result);
                // The server logs the passport check as rejected, so the policy keeps its lock.
                Assert.Contains("(Passport) rejected", app.ServerLog);

                // The primary action sends the customer to the website's unlock page through an
                // external intent.
                var questions = app.Run("tap primaryActionButton");
                Assert.Contains("-> external intent: android.intent.action.VIEW " + LastJourney(app), questions);
                Assert.Contains("/Profile/UnlockPolicies?sso=", LastJourney(app));
                // The secondary action returns to the unlock options, and back from there shows
                // Home with the policy still locked.
                app.Run("tap secondaryActionButton");
                Assert.Equal("DpaUnlockOptionsView", app.Top);
                Assert.Contains("This policy is locked", app.Run("back"));
            }
        }

        [Fact]
        public void EachPolicyScreensWebActionLandsOnItsSignedInPage()
        {
            using (var app = Alice())
            {
                // Checks one web hand-off and then goes back, so each call starts from the same
                // policy screen.
                void Lands(string command, string path)
                {
                    var shown = app.Run(command);
                    Assert.Contains("-> web view loads: " + LastJourney(app), shown);
                    Assert.Contains(path + "?sso=", LastJourney(app));
                    app.Run("back");
                }

                app.Run("tap TR-55100932");
                Lands("tap Documents", "/web/MyPortfolio/Policy/S-TR-A1C2F9/Documents");
                app.Run("back", "tap RS-77001234");
                Lands("tap Documents", "/web/MyPortfolio/HomeRepair/S-RS-0C9D33/Documents");
                // Two Lands calls run on the health policy screen, which works only because each
                // one ends with back.
                app.Run("back", "tap PH-88200117");
                Lands("tap Documents", "/web/MyPortfolio/Health/Documents/PHDOC-88200117");
                Lands("tap Change", "/web/MyPortfolio/Health/S-PH-7E10B2/Member/S-MEM-55A1/Change");
                // From the contents cover row, Change reaches the same details page as from the
                // home policy screen itself.
                app.Run("back", "tap HM-30018842", "item recyclerViewDetails 4");
                Lands("tap Change", "/web/MyPortfolio/Policy/S-HM-1B77E0/ViewDetails");
            }
        }
    }
}
