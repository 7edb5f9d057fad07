/*
 * Drives one test customer's pension management journeys through the host runner and checks what
 * each screen shows and what the server logs. Each test gets a session from Ben, which signs in,
 * waits for the product cards and opens the manage tab of one pension. Commands then go through
 * Run, whose text output is searched for quoted labels, while Top names the screen in front and
 * ServerLog holds what the server recorded. The one-off payment tests share two helpers that fill
 * in the amount and the employment and source choices. Two tests set the fund split on the server
 * through the app's HTTP client before the journey starts.
 */
using System.Text.RegularExpressions;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Services.Http;
using Newtonsoft.Json.Linq;
using SolsaVia.Tests.Support;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>Ben's pension payments, retirement age, beneficiaries and
    /// planning screens on the host runner, from the start to what the server records.</summary>
    [Collection(AppCollection.Name)]
    public class PensionPaymentTests
    {
        /// <summary>Ben signed in, with every product loaded, on the manage tab of the pension whose
        /// card reads card; the commands run on the login screen first.</summary>
        internal static Session Ben(string card, params string[] onTheLoginScreen)
        {
            // Any login-screen commands are passed on so they run before sign-in, for example to
            // change a feature toggle that the journey later depends on.
            var ben = Session.SignedIn("ben.okafor", onTheLoginScreen);
            // The card tap below only finds its target once the products have loaded, so this wait
            // must come first.
            Waits.UntilProductsLoaded(ben.Runner);
            ben.Run("tap \"" + card + "\"", "tap Manage");
            return ben;
        }

        [Fact]
        public void RetirementAgeChangedOnTheServerIsShownWhenTheJourneyCloses()
        {
            using var ben = Ben("Unisure stakeholder pension");
            // The age screen starts at 65. The later asserts prove that the value shown after Done
            // comes from the change and not from the old data.
            Assert.Contains("\"65\"", ben.Run("tap \"Your retirement age\""));
            ben.Run("tap \"Change your retirement age\"", "type \"New retirement age\" 68", "tap \"Confirm new age\"");
            Assert.Equal("YourRetirementAgeMakeAChangeSuccessView", ben.Top);
            // The server log line, not just the success screen, shows that the new age reached the
            // server.
            Assert.Contains("retirement age of PN-UN-410022 changed to 68", ben.ServerLog);
            var back = ben.Run("tap Done");
            // Together with the next line, this shows the screen was refreshed: 68 is there and
            // the old 65 is gone.
            Assert.Contains("\"68\"", back);
            Assert.DoesNotContain("\"65\"", back);
        }

        [Fact]
        public void RetirementAgeThatIsNotAWholeNumberOrOutOfRangeIsRefusedUnderTheField()
        {
            using var ben = Ben("Unisure stakeholder pension");
            ben.Run("tap \"Your retirement age\"", "tap \"Change your retirement age\"");
            // Confirming with the field still empty gives the whole-years message rather than a
            // range message.
            Assert.Contains("\"Enter your new retirement age in whole years.\"", ben.Run("tap \"Confirm new age\""));
            var outOfRange = ben.Run("type \"New retirement age\" 80", "tap \"Confirm new age\"");
            // The pattern accepts any lower bound from 50 to 59, so only the upper limit of 75 and
            // the message shape are pinned. The 80 typed is above that limit.
            Assert.Matches("\"Your retirement age must be from 5\\d to 75.\"", outOfRange);
            // A refused value keeps the change form open, and the log shows no change, so
            // validation happens before any request.
            Assert.Equal("YourRetirementAgeMakeAChangeView", ben.Top);
            Assert.DoesNotContain("retirement age of PN-UN-410022 changed", ben.ServerLog);
        }
    
        [Fact]
        public void BeneficiaryAddedAndAnotherEditedAreSubmittedAndShownAgain()
        {
            using var ben = Ben("Unisure stakeholder pension");
            // The relationship is picked from a dialog rather than typed, so the field is tapped
            // and the Child option is chosen.
            ben.Run("tap \"Your beneficiaries\"", "tap \"Manage your beneficiaries\"", "tap \"Add a beneficiary\"", "tap \"Relationship to you\"", "dialog Child");
            var manage = ben.Run("type \"First name\" Ada", "type \"Last name\" Okafor", "type \"Share of your pension (%)\" 30", "tap \"Save beneficiary\"");
            Assert.Contains("\"Child, 30%\"", manage);
            // Adding 30% gives 130%, so the existing shares already sum to 100%. The edit below
            // brings the existing nominee to 70% so the total is 100% before Continue.
            Assert.Contains("\"Total: 130%\"", manage);
            ben.Run("tap \"Edit Grace Okafor\"", "type \"Share of your pension (%)\" 70", "tap \"Save beneficiary\"", "tap Continue");
            Assert.Equal("ReviewBeneficiariesView", ben.Top);
            ben.Run("tap Submit");
            // The server replaces the whole list in one request, and its log counts both nominees.
            Assert.Contains("beneficiaries of S-PN-UN-2C44 replaced: 2 nominated", ben.ServerLog);
            var shown = ben.Run("tap Done", "tap \"Your beneficiaries\"");
            // Reopening the beneficiaries screen after Done shows the stored values: the edited
            // 70% and the new name.
            Assert.Contains("\"70%\"", shown);
            Assert.Contains("\"Ada Okafor\"", shown);
        }

        [Fact]
        public void BeneficiaryFormsAndSharesAreCheckedBeforeAnythingIsSubmitted()
        {
            using var ben = Ben("Unisure stakeholder pension");
            ben.Run("tap \"Your beneficiaries\"", "tap \"Manage your beneficiaries\"", "tap \"Add a beneficiary\"");
            // 31/02/1990 is not a real date, 101 is above 100 and both names are blank, so one
            // save shows all four field errors at once.
            var empty = ben.Run("type \"Date of birth (optional)\" 31/02/1990", "type \"Share of your pension (%)\" 101", "tap \"Save beneficiary\"");
            Assert.Contains("\"Enter their first name.\"", empty);
            Assert.Contains("\"Enter their last name.\"", empty);
            Assert.Contains("\"Enter a date of birth in the past, as DD/MM/YYYY.\"", empty);
            Assert.Contains("\"Enter a whole percentage from 1 to 100.\"", empty);
            // With every field valid but no relationship chosen, the save is refused with a
            // message that the next line dismisses with OK.
            var noRelationship = ben.Run("type \"First name\" Ada", "type \"Last name\" Okafor", "type \"Date of birth (optional)\" 11/02/2015", "type \"Share of your pension (%)\" 20", "tap \"Save beneficiary\"");
            Assert.Contains("\"Choose how the beneficiary is related to you.\"", noRelationship);
            ben.Run("dialog OK", "tap \"Relationship to you\"", "dialog Child", "tap \"Save beneficiary\"");
            // Existing shares of 100% plus the new 20% give 120%, so Continue is blocked on the
            // total even though each form is valid.
            Assert.Contains("\"Your beneficiaries' shares must add up to 100%. They add up to 120% now.\"", ben.Run("tap Continue"));
            // Removing the new nominee needs a confirming Remove in a dialog. The total is then
            // back to 100%, and Continue reaches the review screen.
            ben.Run("dialog OK", "tap \"Remove Ada Okafor\"", "dialog Remove");
            Assert.Equal("ReviewBeneficiariesView", Top(ben, "tap Continue"));
            // Nothing is submitted, because the test stops at the review screen without tapping
            // Submit.
            Assert.DoesNotContain("beneficiaries of", ben.ServerLog);
        }

        [Fact]
        public void PlanningScreensOpenTheForecasterMoreOnlineTheGuidanceBookingAndHelp()
        {
            using var ben = Ben("Unisure stakeholder pension");
            ben.Run("tap \"The future of your pension\"");
            // The URL ends in an sso parameter, so the check stops at the parameter name and does
            // not depend on its value.
            Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/pensions/S-PN-UN-2C44/forecaster?sso=", ben.Run("tap \"Launch the retirement forecaster\""));
            // Two backs close the web view and the planning screen, returning to the manage tab
            // before the next entry is opened.
            Assert.Contains("\"More from your Unisure stakeholder pension\"", ben.Run("back", "back", "tap \"More from your pension\""));
            Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/pensions/S-PN-UN-2C44/more?sso=", ben.Run("tap \"See more online\""));
            ben.Run("back", "back", "tap \"Book a guidance call\"");
            Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/pensions/guidance/book-a-call", ben.Run("tap \"Book a call\""));
            var help = ben.Run("back", "back", "tap Details", "tap Help");
            Assert.Contains("\"Contact us about your pension\"", help);
            Assert.DoesNotContain("[dialog]", help);
        }

        [Fact]
        public void PaymentsOverviewOffersRegularPaymentsOnlineAndEachPensionsOneOffRoute()
        {
            // Two separate sessions are used because each pension has its own one-off route: a
            // dialog list here, a web page in the second.
            using (var ben = Ben("Unisure stakeholder pension"))
            {
                Assert.Contains("\"You can change how much you pay into your pension each month.\"", ben.Run("tap \"Make payments\""));
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/pensions/S-PN-UN-2C44/payments/regular?sso=", ben.Run("tap \"Change my regular payments\""));
                ben.Run("back", "tap \"One-off payments\"");
                Assert.Contains("[dialog] \"Payments we can't accept\"", ben.Run("tap \"Payments we can't accept\""));
            }

            using (var ben = Ben("Diligenta personal pension"))
            {
                ben.Run("tap \"Make payments\"", "tap \"One-off payments\"");
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/pensions/S-PN-DL-", ben.Run("tap \"Make a one-off payment\""));
            }
        }

        /// <summary>Ben's Unisure one-off payment of £500 (employed, from savings) up to its check screen.</summary>
        static void UnisurePaymentChecked(Session ben)
        {
            // Enters 500, which the range message in the bank-transfer test shows is the lowest
            // amount accepted.
            ben.Run("tap \"Make payments\"", "tap \"One-off payments\"", "tap \"Make a one-off payment\"", "type \"Amount you want to pay (£)\" 500");
            UnisureDetailsChosen(ben);
        }

        /// <summary>
        /// Both Nexts are needed. As the own-funds test shows, the first leaves the details screen
        /// for the fund split screen and the second leaves the split for the check screen.
        /// </summary>
        static void UnisureDetailsChosen(Session ben) =>
            ben.Run("tap \"Your employment\"", "dialog Employed", "tap \"Where the money comes from\"", "dialog Savings", "tap Next", "tap Next");

        [Fact]
        public void UnisureCardPaymentReturnsThroughThePaymentLinkAndADeclinedOneCanBeTriedAgain()
        {
            using var ben = Ben("Unisure stakeholder pension");
            UnisurePaymentChecked(ben);
            Assert.Contains("\"£625.00\"", ben.Run("screen"));
            ben.Run("tap \"Pay by debit card\"");
            var page = ben.Run("tap \"Pay now\"");
            // The payment reference is read from the browser intent that Pay now raises. The
            // server log then ties that reference to an amount of 500.
            var reference = Regex.Match(page, @"-> external intent: android.intent.action.VIEW http://127.0.0.1:5180/web/card-payment\?reference=(SP\d+)").Groups[1].Value;
            Assert.Contains("single payment " + reference + " of 500", ben.ServerLog);
            // Opening the redirect deep link with a declined result brings the app back with a
            // failure message, and Pay now can be tapped again.
            Assert.Contains("\"Your card payment didn't go through.", ben.Run("open solsavia://payment/redirect.complete?reference=" + reference + "&result=declined"));
            ben.Run("tap \"Pay now\"");
            // The retry is completed through the deep link with the first attempt's reference and
            // an authorised result, which shows the success message.
            Assert.Contains("\"Your payment of £500.00 has been made.\"", ben.Run("open solsavia://payment/redirect.complete?reference=" + reference + "&result=authorised"));
            // After a card payment, Done returns to the payments overview.
            Assert.Equal("MakePaymentsView", Top(ben, "tap Done"));
        }

        [Fact]
        public void UnisureBankTransferGivesTheAccountAndReferenceAfterTheDetailsAreChecked()
        {
            using var ben = Ben("Unisure stakeholder pension");
            ben.Run("tap \"Make payments\"", "tap \"One-off payments\"", "tap \"Make a one-off payment\"");
            // Three decimal places are refused as not pounds and pence. Then 50 is refused by the
            // range check, and 500 passes both checks but raises a dialog because employment and
            // source are not yet chosen.
            Assert.Contains("\"Enter the amount in pounds and pence.\"", ben.Run("type \"Amount you want to pay (£)\" 12.345", "tap Next"));
            Assert.Contains("\"Enter an amount from £500.00 to £25,000.00.\"", ben.Run("type \"Amount you want to pay (£)\" 50", "tap Next"));
            Assert.Contains("[dialog] \"Tell us a bit more\"", ben.Run("type \"Amount you want to pay (£)\" 500", "tap Next"));
            ben.Run("dialog OK");
            UnisureDetailsChosen(ben);
            var bacs = ben.Run("tap \"Pay by bank transfer\"");
            // For a bank transfer the reference only appears in the server log. It is taken from
            // there and must be non-empty before it is looked for on screen.
            var reference = Regex.Match(ben.ServerLog, @"single payment (SP\d+) of 500.0 by BACS requested for PN-UN-410022").Groups[1].Value;
            Assert.NotEmpty(reference);
            // The reference shown on screen joins the policy number and the server's reference
            // with a hyphen.
            Assert.Contains("\"PN-UN-410022-" + reference + "\"", bacs);
            Assert.Contains("\"40-12-76\"", bacs);
            Assert.Contains("\"We'll add your payment of £500.00 to your pension when your transfer reaches us.\"", ben.Run("tap Done"));
        }

        [Fact]
        public void UnisureOwnFundsSplitIsEditedToAHundredPercentBeforeThePaymentIsChecked()
        {
            using var ben = Ben("Unisure stakeholder pension");
            // Ben chose his own funds online meanwhile.
            var online = AppContainerProxy.Instance.GetInstance<IHttpServiceClient>().PutAsync<JObject>("api/pensions/PN-UN-410022/funds", new
            {
                InvestmentApproach = "ChooseYourOwn",
                Funds = new[] { new { Code = "UNBAL", SuggestedAllocation = 60 }, new { Code = "ETHGL", SuggestedAllocation = 40 } }
            }).Result;
            // A null Error means the request succeeded, so a failure of the 40% check below cannot
            // come from this setup.
            Assert.Null(online.Error);
            ben.Run("tap \"Make payments\"", "tap \"One-off payments\"", "tap \"Make a one-off payment\"", "type \"Amount you want to pay (£)\" 500", "tap \"Your employment\"", "dialog Employed", "tap \"Where the money comes from\"", "dialog Savings");
            Assert.Contains("\"40%\"", ben.Run("tap Next"));
            ben.Run("tap \"Change how it's split\"", "type \"Unisure Balanced Lifestyle\" 70", "type \"Ethical Global Equity\" 20");
            // 70 and 20 make 90, so Confirm is refused until the shares total exactly 100.
            Assert.Contains("\"The shares must add up to 100%. They add up to 90% now.\"", ben.Run("tap Confirm"));
            // A value that is not a number is refused with the per-field message, which is
            // separate from the total check.
            Assert.Contains("\"Enter a whole percentage from 0 to 100.\"", ben.Run("type \"Ethical Global Equity\" x", "tap Confirm"));
            var split = ben.Run("type \"Ethical Global Equity\" 30", "tap Confirm");
            // After a valid 70/30 split the app stays on the split screen with the new figures,
            // and Next is still needed to reach the check screen.
            Assert.Equal("SinglePaymentInAppFundAllocationUnisureChooseYourOwnView", ben.Top);
            Assert.Contains("\"70%\"", split);
            Assert.Contains("\"30%\"", ben.Run("tap Next"));
            Assert.Equal("SinglePaymentSubmitUnisureView", ben.Top);
        }

        [Fact]
        public void InAppPaymentWithoutCardPaymentsGivesTheBankDetailsOfTheRequestTheServerRecorded()
        {
            // The login-screen commands untick the card-payment toggle, so this session takes the
            // in-app journey, whose screen names differ from the card journey's.
            using var ben = Ben("Unisure stakeholder pension", "menu \"Change Feature Toggles\"", "tap \"[x] UnisureCardPaymentEnabled\"", "dialog OK", "back");
            // Ben chose his own funds online meanwhile.
            Assert.Null(AppContainerProxy.Instance.GetInstance<IHttpServiceClient>().PutAsync<JObject>("api/pensions/PN-UN-410022/funds", new
            {
                InvestmentApproach = "ChooseYourOwn",
                Funds = new[] { new { Code = "UNBAL", SuggestedAllocation = 60 }, new { Code = "ETHGL", SuggestedAllocation = 40 } }
            }).Result.Error);
            ben.Run("tap \"Make payments\"", "tap \"One-off payments\"", "tap \"Make a one-off payment\"");
            Assert.Equal("SinglePaymentInAppDetailView", ben.Top);
            // The in-app journey keeps the same amount range as the card journey.
            Assert.Contains("\"Enter an amount from £500.00 to £25,000.00.\"", ben.Run("type \"Amount you want to pay (£)\" 50", "tap Next"));
            ben.Run("type \"Amount you want to pay (£)\" 800", "tap \"Your employment\"", "dialog Employed", "tap \"Where the money comes from\"", "dialog Savings", "tap Next", "tap \"Change how it's split\"");
            Assert.Contains("\"0%\"", ben.Run("type \"Unisure Balanced Lifestyle\" 70", "type \"Ethical Global Equity\" 30"));
            Assert.Contains("\"70%\"", ben.Run("tap Confirm"));
            var check = ben.Run("tap Next");
            Assert.Equal("SinglePaymentInAppSubmitView", ben.Top);
            Assert.Contains("\"£1,000.00\"", check);
            Assert.Contains("\"30%\"", check);
            var bacs = ben.Run("tap \"Pay by bank transfer\"");
            // The server logs 800.0, matching the amount typed, and the reference is taken from
            // that line.
            var reference = Regex.Match(ben.ServerLog, @"single payment (SP\d+) of 800.0 by BACS requested for PN-UN-410022").Groups[1].Value;
            Assert.NotEmpty(reference);
            Assert.Contains("\"PN-UN-410022-" + reference + "\"", bacs);
            Assert.Contains("\"We'll add your payment of £800.00 to your pension when your transfer reaches us.\"", ben.Run("tap Done"));
            // Here two Dones lead back to the pension screen, while the card journey ends on the
            // payments overview.
            Assert.Equal("PensionView", Top(ben, "tap Done"));
        }

        /// <summary>
        /// Runs one command and returns the screen then in front, so an assertion can name the
        /// screen a command leads to.
        /// </summary>
        static string Top(Session ben, string command)
        {
            ben.Run(command);
            return ben.Top;
        }
    }
}
