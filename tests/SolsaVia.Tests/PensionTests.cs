/*
 * Checks the pension, investment and group-account screens for one test customer through the host
 * runner, against figures held by the server. Each test starts with Ben, which signs in and waits
 * until Home lists the named card. It then taps through screens and searches the runner's text
 * output for quoted values, while Top gives the screen in front after a command.
 */
using System.Linq;
using System.Text.RegularExpressions;
using SolsaVia.Tests.Support;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>Ben's pensions, investments and group accounts on the host
    /// runner, from the start (sign-in with two-step verification) to the figures the server holds.</summary>
    [Collection(AppCollection.Name)]
    public class PensionTests
    {
        /// <summary>Ben signed in, on Home once the card named card is there.</summary>
        static Session Ben(string card)
        {
            var ben = Session.SignedIn("ben.okafor");
            // Home has to show the named card before any test taps a card, so the session waits
            // for that text in the screen output first.
            ben.RunUntil("screen", "\"" + card + "\"");
            return ben;
        }

        [Fact]
        public void PensionScreenShowsTheValueBothTabsAndTheEstimatesAtThreeGrowthRates()
        {
            using var ben = Ben("Unisure stakeholder pension");
            var details = ben.Run("tap \"Unisure stakeholder pension\"");
            Assert.Equal("PensionView", ben.Top);
            // The runner prints each view as id, type and quoted text, so this pins the value to
            // the fundValue view rather than to any matching text.
            Assert.Contains("fundValue  TextView  \"£46,980.12\"", details);
            Assert.Contains("\"£120.00 (Monthly)\"", details);
            Assert.Contains("\"Your pension snapshot\"", details);
            // The tax relief entry opens a dialog that must be closed with OK before the manage
            // tab can be tapped.
            Assert.Contains("[dialog] \"Tax relief\"", ben.Run("tap \"Government tax relief\""));
            ben.Run("dialog OK");

            var manage = ben.Run("tap Manage");
            Assert.Contains("\"Transfer a pension\"", manage);
            Assert.Contains("\"1 nominated\"", manage);

            var emv = ben.Run("tap \"What is my pension worth?\"");
            Assert.Equal("PensionEmvView", ben.Top);
            // The pattern matches only whole-pound figures without pence, and the estimates screen
            // has exactly six of them.
            Assert.Equal(6, Regex.Matches(emv, "TextView  \"£[\\d,]+\"").Count);
        }

        [Fact]
        public void SnapshotPagesThroughItsTenStepsWithTheReportsFigures()
        {
            using var ben = Ben("Unisure stakeholder pension");
            ben.Run("tap \"Unisure stakeholder pension\"");
            // One tap opens the snapshot, then Start and eight Nexts follow, giving ten page
            // outputs in all, one for each step.
            var pages = new[] { ben.Run("tap \"Your pension snapshot\"") }
                .Concat(new[] { "tap Start" }.Concat(Enumerable.Repeat("tap Next", 8)).Select(c => ben.Run(c))).ToList();

            var steps = new[] { "Introduction", "Overview", "Contributions", "Funds", "Investments", "RetirementAge", "RetirementFundPotential", "RetirementIncomePotential", "Advice", "ExploreMore" };
            // Each output names its step in brackets after SnapshotView, so the steps must match
            // in order. This makes pages[2] Contributions and pages[5] RetirementAge.
            Assert.Equal(steps.Select(s => "SnapshotView [Snapshot" + s + "View]"), pages.Select(p => Regex.Match(p, @"SnapshotView \[\w+\]").Value));
            Assert.Contains("\"£5,760.00\"", pages[2]);
            Assert.Contains("retire at 65", pages[5]);
            Assert.Equal("PensionView", Top(ben, "tap \"See your pension details\""));
        }

        /// <summary>
        /// Runs one command and returns the screen that is then in front.
        /// </summary>
        static string Top(Session ben, string command)
        {
            ben.Run(command);
            return ben.Top;
        }

        [Fact]
        public void HowFundsAreInvestedOpensEachFundAndTheChangeOnline()
        {
            using var ben = Ben("Unisure stakeholder pension");
            var fund = ben.Run("tap \"Unisure stakeholder pension\"", "tap \"How your funds are invested\"", "tap \"Unisure Balanced Lifestyle\"");
            // The unit count is shown to four decimal places, and the single fund holds 100%.
            Assert.Contains("\"35,212.2021\"", fund);
            Assert.Contains("\"100%\"", fund);
            Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/mymoney/S-PN-UN-2C44/investments?sso=", ben.Run("tap \"Change your investments\""));
        }

        [Fact]
        public void PaymentBreakdownShowsAllTimeAndTheLastTwelveMonths()
        {
            using var ben = Ben("Unisure stakeholder pension");
            var allTime = ben.Run("tap \"Unisure stakeholder pension\"", "tap \"Your payment breakdown\"");
            Assert.Contains("\"£24,080.00\"", allTime);
            Assert.Contains("\"£6,020.00\"", allTime);
            // Switching to the past 12 months tab replaces the all-time figures on the same
            // screen.
            var year = ben.Run("tap \"Past 12 months\"");
            Assert.Contains("\"£1,800.00\"", year);
            Assert.Contains("\"Your pension has gone up in value over the past 12 months.\"", year);
        }

        [Fact]
        public void PaymentBreakdownWithoutAllTimeFiguresAlertsAndReturnsToThePension()
        {
            using var ben = Ben("Diligenta personal pension");
            var details = ben.Run("tap \"Diligenta personal pension\"");
            // Diligenta is no snapshot provider and takes no regular payments.
            Assert.DoesNotContain("\"Your pension snapshot\"", details);
            Assert.Contains("\"No regular payments are being made into this pension.\"", details);

            // This pension has no all-time figures, so the breakdown shows an error dialog, and OK
            // leaves the pension screen in front.
            Assert.Contains("[dialog] \"Something went wrong\"", ben.Run("tap \"Your payment breakdown\""));
            ben.Run("dialog OK");
            Assert.Equal("PensionView", ben.Top);
        }

        [Fact]
        public void TransferValueAddsTheBonusToTheFundValue()
        {
            using var ben = Ben("Unisure stakeholder pension");
            var value = ben.Run("tap \"Unisure stakeholder pension\"", "tap \"Transfer value\"");
            Assert.Equal("TransferValueView", ben.Top);
            Assert.Contains("\"+£461.00\"", value);
            Assert.Contains("\"£46,100.00\"", value);
        }

        [Fact]
        public void TransferInStartsOnlineOnlyForAPensionTakingPayments()
        {
            // The session waits for the second card but starts with the first pension, whose
            // transfer route differs.
            using var ben = Ben("Diligenta personal pension");
            ben.Run("tap \"Unisure stakeholder pension\"", "tap Manage", "tap \"Transfer a pension\"");
            Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/pensions/S-PN-UN-2C44/transfer?sso=", ben.Run("tap \"Start a transfer online\""));

            // Three backs close the web view, the transfer screen and the manage tab. The pension
            // that takes no payments then opens its more page at the transfer section instead of a
            // transfer page.
            ben.Run("back", "back", "back", "tap \"Diligenta personal pension\"", "tap Manage", "tap \"Transfer a pension\"");
            Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/pensions/S-PN-DL-7E02/more%23transfer-a-pension?sso=", ben.Run("tap \"Start a transfer online\""));
        }

        [Fact]
        public void InvestmentBondShowsItsValuesAndOpensThePolicyOnline()
        {
            using var ben = Ben("Investment bond");
            var bond = ben.Run("tap \"Investment bond\"");
            Assert.Contains("\"£35,420.18*\"", bond);
            Assert.Contains("\"£34,980.00\"", bond);
            // The bond's document button is tapped by its view id.
            Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/MyPortfolio/Policy/S-IB-6B21/ViewDocuments?sso=", ben.Run("tap buttonItemSelect"));
        }

        [Fact]
        public void IncomeDrawdownOpensItsOwnScreenWithItsFundValue()
        {
            using var ben = Ben("Income drawdown");
            // The drawdown card is tapped by its policy number, and the == line in the output
            // marks the screen that opened.
            var drawdown = ben.Run("tap ID-850066");
            Assert.Contains("== IncomeDrawdownDetailView", drawdown);
            Assert.Contains("\"£152,300.00*\"", drawdown);
        }

        [Fact]
        public void GroupAccountsListTheirProducts()
        {
            using var ben = Ben("Norravo investment account");
            var workplace = ben.Run("tap \"Harbour Logistics workplace pension\"");
            Assert.Contains("\"£57,340.00*\"", workplace);
            Assert.Contains("\"Additional voluntary contributions\"", workplace);

            var norravo = ben.Run("back", "tap \"Norravo investment account\"");
            // The group account's screen is titled with the account name and lists the products
            // inside it.
            Assert.Contains("title: \"Norravo account\"", norravo);
            Assert.Contains("\"Stocks and shares ISA\"", norravo);
        }

        [Fact]
        public void NonNativePensionShowsItsFundsAndItsProvidersLine()
        {
            using var ben = Ben("PeltaVia retirement plan");
            // This pension is reached inside its group card and opens the generic product detail
            // screen.
            ben.Run("tap \"MyMoney personal pension\"");
            Assert.Equal("PensionProductDetailView", ben.Top);
            Assert.Contains("\"24,893.7652\"", ben.Run("tap \"MyMoney Managed Growth\""));

            ben.Run("back", "back");
            // Two backs return to Home, and the group plan's screen shows its provider's phone
            // number on a call button.
            Assert.Contains("buttonContactCall  MaterialButton  \"0345 030 6921\"", ben.Run("tap \"PeltaVia retirement plan\""));
        }
    }
}
