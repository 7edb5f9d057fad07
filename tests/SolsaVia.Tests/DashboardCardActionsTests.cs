using System;
using System.IO;
using System.Text.RegularExpressions;
using AndroidHost;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>Jobs 27, 40, 52 and 58: the actions a dashboard card offers besides its tap, run on the
    /// host runner from a first start (and those of a MyMoney account whose retrieval failed).</summary>
    [Collection(AppCollection.Name)]
    public class DashboardCardActionsTests
    {
        readonly StringWriter _screen = new StringWriter();
        readonly StringWriter _serverLog = new StringWriter();

        HostRunner SignIn(string username, string password)
        {
            var runner = HostRunner.Start(_screen, _serverLog);
            Support.Waits.SignIn(runner, _serverLog, username, password);
            return runner;
        }

        /// <summary>What the last command printed.</summary>
        string Screen() => _screen.ToString().Substring(_screen.ToString().LastIndexOf("\n> ", StringComparison.Ordinal) + 1);

        /// <summary>Taps the card's own button of that text (the buttons of the cards above it come first).</summary>
        void TapAction(HostRunner runner, string card, string button)
        {
            runner.Run("screen");
            var above = Screen().Substring(0, Screen().IndexOf("\"" + card + "\"", StringComparison.Ordinal));
            runner.Run($"tap \"{button}\" {Regex.Matches(above, "Button  \"" + button + "\"").Count}");
        }

        static string Top(HostRunner runner) => runner.Host.TopActivity.GetType().Name;

        [Fact]
        public void CardsOfferContactUsRenewalCallAndManageOnlineWhereThePolicyCallsForThem()
        {
            var runner = SignIn("alice.morgan", "Solsa2026!");
            using (runner.Server)
            {
                TapAction(runner, "Breakdown cover", "Contact us");
                Assert.Equal("BreakdownContactUsDetailView", Top(runner));
                runner.Run("back");
                TapAction(runner, "Car insurance", "Renew");
                Assert.Equal("ReviewPolicyRenewalView", Top(runner));
                runner.Run("back");
                TapAction(runner, "Car insurance", "View renewal");
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/MyPortfolio/Overview?sso=", Screen());
                runner.Run("back");
                TapAction(runner, "Life insurance", "Call us");
                runner.Run("dialog Call");
                Assert.Contains("-> external intent: android.intent.action.VIEW tel:03450306935", Screen());
                TapAction(runner, "Breakdown cover", "Manage online");
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/MyPortfolio/Policy/S-BD-2E41B7/ViewDetails?sso=", Screen());
                runner.Run("back");
                // The home policy's renewal is months away: no renewal action on its card.
                runner.Run("screen");
                Assert.Matches("\"HM-30018842\"\\s+-  Button  \"Call us\"", Screen());
            }
        }

        [Fact]
        public void APlatformAccountWhoseRetrievalFailsOffersToCallOrManageItOnline()
        {
            var runner = SignIn("dan.kerr", "Family2026!");
            using (runner.Server)
            {
                Assert.Contains("GET /api/platform-accounts -> 503", _serverLog.ToString());
                TapAction(runner, "MyMoney account", "Manage online");
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/mymoney/S-MM-A-55508/details?sso=", Screen());
            }
        }

        [Fact]
        public void PeltaViaProductsContactUsShowsItsSupportLineFromTheServer()
        {
            var runner = SignIn("ben.okafor", "Pension4Ben!");
            using (runner.Server)
            {
                TapAction(runner, "Pelta Via pension", "Contact us");
                for (var look = 0; look < 40 && !Screen().Contains("9am to 5pm"); look++)
                    runner.Run("screen");
                Assert.Equal("PeltaViaContactUsDetailView", Top(runner));
                Assert.Contains("button_peltavia_contact_us_call  MaterialButton  \"0345 030 6920\"", Screen());
                Assert.Contains("\"9am to 5pm\"", Screen());
            }
        }
    }
}
