/*
 * Drives the signed-in app through its Profile and Help tabs with text commands, then checks the
 * printed screens, the name of the top view and the server's log. Each test opens a session for a
 * seeded user and sends taps and typing through Run, which returns what those steps printed. The
 * session is disposed at the end of its using block. The Profile checks cover the shown details,
 * the address change by postcode, its failure paths and the paperless preferences. The Help checks
 * cover the FAQs, the contact numbers for each product family and the bereavement page reached
 * from a message; calls and emails are checked as the external intents the host records.
 */
using System.Linq;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.ViewModels.Support;
using SolsaVia.Tests.Support;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>The Profile tab, the address change, paperless preferences, the
    /// Help tab, contact us by product family and the bereavement page, on the host runner from a
    /// first start against the backend stand-in.</summary>
    [Collection(AppCollection.Name)]
    public class ProfileHelpContactTests
    {
        [Fact]
        public void ProfileTabShowsTheCustomerAndOffersTheAddressChangeTheServerAllows()
        {
            using (var alice = Session.SignedIn("alice.morgan"))
            {
                // Run returns the output of its own commands, so the profile screen is asserted on
                // the text it hands back.
                var profile = alice.Run("tap nav_hub_profile");
                Assert.Contains("profileNameField  TextView  \"Mrs Alice Morgan\"", profile);
                // The address field prints its lines joined by escaped newlines, so this matches
                // all five lines exactly as the profile lays them out.
                Assert.Contains("profileAddressField  TextView  \"14 Willow Crescent\\nHarrowby\\nLeeds\\nWest Yorkshire\\nLS6 2QT\"", profile);
                Assert.Contains("profileUsernameField  TextView  \"alice.morgan\"", profile);
                alice.Run("tap profileAddressContainer");
                Assert.Equal("ChangeAddressView", alice.Top);
            }

            // The server keeps dan's address change for its website.
            using (var dan = Session.SignedIn("dan.kerr"))
            {
                dan.Run("tap nav_hub_profile");
                // Assert.Matches takes a regular expression, so the question mark before the query
                // is escaped, and the check ends where the sign-on value starts, since the test
                // does not fix that value.
                Assert.Matches("-> web view loads: http://127.0.0.1:5180/web/MyProfile/EditAddress\\?sso=", dan.Run("tap profileAddressContainer"));
            }
        }

        [Fact]
        public void ProfileTabWithoutTheServerStillShowsTheCustomerAndClosesItsLoadingMessage()
        {
            var alice = Session.SignedIn("alice.morgan");
            // The server is disposed before the first tap on Profile, so the tab can show only
            // what the app already stored at sign-in; the test then proves the loading message
            // does not stay up.
            alice.Runner.Server.Dispose();
            alice.Run("tap nav_hub_profile");
            // Re-reads the screen up to 20 times while any dialog on the top activity is still
            // showing, which gives the failed request time to close its loading message before the
            // checks run.
            for (var look = 0; look < 20 && alice.Runner.Host.DialogsOf(alice.Runner.Host.TopActivity).Any(d => d.IsShowing); look++)
                alice.Run("screen");

            Assert.DoesNotContain("[dialog]", alice.Shown);
            Assert.Contains("profileNameField  TextView  \"Mrs Alice Morgan\"", alice.Shown);
        }

        [Fact]
        public void AnAddressPickedFromThePostcodeSearchIsKeptByTheServerAndShownOnTheProfileTab()
        {
            using (var alice = Session.SignedIn("alice.morgan"))
            {
                alice.Run("tap nav_hub_profile", "tap profileAddressContainer", "type Postcode m3 4jq");
                var found = alice.Run("tap \"Find address\"");
                // The postcode is typed in lower case. The result line shows it upper-cased with
                // its space, and the server logs it with no space, so m3 4jq becomes M3 4JQ on
                // screen and M34JQ in the log.
                Assert.Contains("\"4 addresses found for M3 4JQ\"", found);
                alice.Run("tap \"Flat 2, 27 Canal Wharf, Castlefield, Manchester, Greater Manchester, M3 4JQ\"");
                Assert.Equal("ConfirmAddressView", alice.Top);
                alice.Run("tap \"Update address\"");
                Assert.Equal("UpdateAddressSuccessView", alice.Top);
                // The server records only the first address line and the compacted postcode; the
                // full five-line address comes back when the profile tab is shown again.
                Assert.Contains("address of alice.morgan changed to Flat 2, 27 Canal Wharf, M34JQ", alice.ServerLog);

                Assert.Contains("profileAddressField  TextView  \"Flat 2, 27 Canal Wharf\\nCastlefield\\nManchester\\nGreater Manchester\\nM3 4JQ\"",
                    alice.Run("tap \"Back to profile\""));
            }
        }

        [Fact]
        public void AddressSearchTellsAMissingOrMalformedPostcodeSendsAnUnknownOneToHelpAndTheServersRefusalToTheFailureScreen()
        {
            using (var alice = Session.SignedIn("alice.morgan"))
            {
                alice.Run("tap nav_hub_profile", "tap profileAddressContainer");
                // Three postcode cases are told apart before any address is picked. An empty field
                // and the two-letter ZZ are stopped by the app with different messages, while the
                // well-formed B1 1AA is searched, finds nothing and leads to CantFindAddressView.
                Assert.Contains("\"Please enter a postcode.\"", alice.Run("tap \"Find address\""));
                alice.Run("type Postcode ZZ");
                Assert.Contains("\"Please enter a valid UK postcode.\"", alice.Run("tap \"Find address\""));

                alice.Run("type Postcode B1 1AA", "tap \"Find address\"");
                Assert.Equal("CantFindAddressView", alice.Top);
                // A tapped phone number needs the Call confirmation before the intent is raised,
                // and the dialled URI drops the spaces, so 0345 030 6907 becomes tel:03450306907.
                alice.Run("tap \"0345 030 6907\"", "dialog Call");
                Assert.Contains("-> external intent: android.intent.action.VIEW tel:03450306907", alice.Printed);

                // Her current address: the server refuses the change.
                alice.Run("back", "type Postcode LS6 2QT", "tap \"Find address\"", "tap \"14 Willow Crescent, Harrowby, Leeds, West Yorkshire, LS6 2QT\"", "tap \"Update address\"");
                // Back returns from the help screen to the search form so a second search can run
                // in the same flow; the 409 from the address PUT is what the failure screen
                // follows.
                Assert.Equal("UpdateAddressFailureView", alice.Top);
                Assert.Contains("PUT /api/customer/address -> 409", alice.ServerLog);
            }
        }

        [Fact]
        public void PaperlessPreferencesAreSavedToTheServerAndShownAgain()
        {
            using (var alice = Session.SignedIn("alice.morgan"))
            {
                var shown = alice.Run("tap nav_hub_profile", "tap Edit");
                // Ticked and unticked boxes print as [x] and [ ], so these lines show car
                // documents already online and home documents not yet online.
                Assert.Contains("CheckBox  \"[x] Car insurance (MT-10004521)\"", shown);
                Assert.Contains("CheckBox  \"[ ] Home insurance (HM-30018842)\"", shown);
                Assert.Contains("\"Documents for Bellalin Online car insurance are managed online.\"", shown);

                // Nothing changed yet: nothing is sent.
                alice.Run("tap Save");
                // Save with no box changed must send nothing. The assertion reads the whole server
                // log, so any earlier preferences call in this session would also fail it.
                Assert.DoesNotContain("PUT /api/customer/communication-preferences", alice.ServerLog);

                alice.Run("tap \"Home insurance (HM-30018842)\"", "tap Save");
                // One tick on the home box is enough for the logged line to name all three
                // families as online, so the saved request carries every family's setting, not
                // just the changed one.
                Assert.Contains("Motor=online, Home=online, Travel=online", alice.ServerLog);
                // The save confirmation must be closed before Edit can be tapped again to read
                // back the stored choice.
                alice.Run("dialog OK");
                Assert.Contains("CheckBox  \"[x] Home insurance (HM-30018842)\"", alice.Run("tap Edit"));
            }
        }

        [Fact]
        public void HelpTabOpensTheFaqsContactUsAndTheAccountHelplineCall()
        {
            using (var alice = Session.SignedIn("alice.morgan"))
            {
                alice.Run("tap nav_hub_help", "tap \"App FAQs\"");
                Assert.Contains("\"You can view your policies, find your documents, start a claim and contact us, all in one place.\"",
                    alice.Run("item faqListView 1"));
                // Back leaves the FAQ list for the Help tab, where Contact us is the next entry
                // tapped.
                alice.Run("back", "tap \"Contact us\"");
                Assert.Equal("ContactUsView", alice.Top);

                // The registration screens open account help this way.
                var navigator = AppContainerProxy.Instance.GetInstance<ISimpleNavigator>();
                // The navigator is resolved from the app's own container and the modal view model
                // is opened directly; the call runs inside Host.Execute rather than on the test
                // thread.
                alice.Runner.Host.Execute(() => navigator.NavigateToModal<AppAccountHelpViewModel>());
                alice.Run("tap ButtonContact", "dialog Call");
                Assert.Contains("-> external intent: android.intent.action.VIEW tel:03450306900", alice.Printed);
            }
        }

        [Fact]
        public void ContactUsOpensEachProductFamilysNumbersCallsEmailsAndComplaints()
        {
            using (var dan = Session.SignedIn("dan.kerr"))
            {
                dan.Run("tap nav_hub_help", "tap \"Contact us\"");
                // Tapping a family prints its detail screen, whose title is asserted. An
                // international number keeps its plus sign in the dialled URI, so +44 345 030 6981
                // becomes tel:+443450306981.
                Assert.Contains("\"Travel insurance\"", dan.Run("tap Travel"));
                dan.Run("tap \"+44 345 030 6981\"", "dialog Call");
                Assert.Contains("tel:+443450306981", dan.Shown);
                dan.Run("back");
                dan.Run("tap \"Home repair\"");
                // Home repair opens a detail view of its own type instead of the shared contact
                // card screen.
                Assert.Equal("ResponseContactUsDetailView", dan.Top);
                dan.Run("back", "tap \"Private health\"");
                // The email link is raised as a SENDTO intent with a mailto URI, while the numbers
                // use VIEW with tel.
                Assert.Contains("-> external intent: android.intent.action.SENDTO mailto:privatemedical@solsavia.example",
                    dan.Run("tap content_card_contactInfoDetailLink"));
                dan.Run("back", "tap Complaints");
                // The complaints button hands its page to an outside VIEW intent instead of the
                // in-app web view used on the profile tab.
                Assert.Contains("-> external intent: android.intent.action.VIEW http://127.0.0.1:5180/web/help/complaints", dan.Run("tap btnComplaintProcess"));
            }

            // A title without a family of its own gets the general enquiries lines.
            using (var alice = Session.SignedIn("alice.morgan"))
            {
                alice.Run("tap nav_hub_help", "tap \"Contact us\"");
                var car = alice.Run("tap \"Car insurance\"");
                Assert.Contains("content_card_contactInfoHeader  TextView  \"UK\"", car);
                Assert.Contains("content_card_contactInfoHeader  TextView  \"Overseas\"", car);
            }
        }

        [Fact]
        public void BereavementPageFromAMessagesAppJourneyCallsAndOpensTheGuidance()
        {
            using (var alice = Session.SignedIn("alice.morgan"))
            {
                // Waits for the products to load before tapping, so the renewal message the
                // journey starts from is on the home screen.
                Waits.UntilProductsLoaded(alice.Runner);
                // One Run walks from that message through the message list to the bereavement
                // entry and its Tell us page, and returns the final page's output.
                var page = alice.Run("tap \"Your car insurance renews soon\"", "tap \"All messages\"", "tap \"When someone has died\"", "tap \"Tell us\"");
                Assert.Equal("DeceasedCustomerView", alice.Top);
                Assert.Contains("\"To tell us that a customer has died\"", page);
                alice.Run("tap \"0345 030 6940\"", "dialog Call");
                Assert.Contains("tel:03450306940", alice.Shown);
                // The guidance opens in the in-app web view, while the phone number leaves the app
                // through a tel intent.
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/help/bereavement", alice.Run("tap \"Read our bereavement guidance\""));
            }
        }
    }
}
