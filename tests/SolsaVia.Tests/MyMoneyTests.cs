/*
 * Opens a test account's MyMoney pension sub-account through PensionPaymentTests.Ben and checks
 * the pension view, the ISA card on Home and its web page. The second test makes a one-off
 * payment: an out-of-range amount and a fund split that does not add up to 100% are refused, and
 * the accepted split is checked in the server log. The payment reference is read from that log
 * line and must match the reference shown on the confirmation.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>Ben's MyMoney account, its sub-accounts and the MyMoney
    /// one-off payment, on the host runner from the start to what the server records.</summary>
    [Collection(AppCollection.Name)]
    public class MyMoneyTests
    {
        [Fact]
        public void SubAccountsOnTheMyMoneyCardOpenTheSippsPensionScreenAndTheIsasWebPage()
        {
            // using var disposes the session when the method ends, even if an assertion fails.
            using var ben = PensionPaymentTests.Ben("MyMoney SIPP");
            Assert.Equal("PensionView", ben.Top);
            Assert.Contains("fundValue  TextView  \"£19,850.00\"", ben.Run("screen"));
            var home = ben.Run("back");
            Assert.Contains("\"MyMoney stocks and shares ISA\"", home);
            Assert.Contains("\"MM-SA-55002\"", home);
            Assert.Contains("\"£5,400.00\"", home);
            Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/mymoney/S-MM-SA-55002/details?sso=", ben.Run("tap \"MyMoney stocks and shares ISA\""));
        }

        [Fact]
        public void MyMoneyPaymentRefusesAnAmountOutOfRangeAndASplitNotAHundredThenRecordsTheSplitEntered()
        {
            using var ben = PensionPaymentTests.Ben("MyMoney SIPP");
            ben.Run("tap \"Make payments\"", "tap \"One-off payments\"", "tap \"Make a one-off payment\"");
            // 60000 is above the £50,000 maximum, so the app shows the range message and stays on
            // the detail view.
            Assert.Contains("\"Enter an amount from £100.00 to £50,000.00.\"", ben.Run("type \"Amount you want to pay (£)\" 60000", "tap Next"));
            Assert.Equal("SinglePaymentInAppDetailMyMoneyView", ben.Top);
            ben.Run("type \"Amount you want to pay (£)\" 750", "tap \"Your employment\"", "dialog Employed", "tap \"Where the money comes from\"", "dialog Savings", "tap Next");
            Assert.Contains("\"The shares must add up to 100%. They add up to 120% now.\"", ben.Run("type \"Global Equity Index\" 80", "tap Confirm"));
            // 70 and 30 add up to 100, so Confirm moves on to the submit view.
            var check = ben.Run("type \"Global Equity Index\" 70", "type \"UK Property\" 30", "tap Confirm");
            Assert.Equal("SinglePaymentSubmitMyMoneyView", ben.Top);
            Assert.Contains("\"30%\"", check);
            var submitted = ben.Run("tap \"Pay by bank transfer\"");
            // The regex takes the payment reference from the server log line, which also checks
            // the amount, the BACS method, the account and the 70/30 fund split. An empty
            // reference means that line was not found.
            var reference = Regex.Match(ben.ServerLog, @"single payment (SP\d+) of 750.0 by BACS requested for MM-SA-55001 into GLEQI 70%, UKPRP 30%").Groups[1].Value;
            Assert.NotEmpty(reference);
            Assert.Contains("\"MM-SA-55001-" + reference + "\"", submitted);
            ben.Run("tap Done");
            Assert.Equal("PensionView", ben.Top);
        }
    }
}
