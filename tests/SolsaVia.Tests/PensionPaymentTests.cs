using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AndroidHost;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>Jobs 66–72: ben.okafor's pension payments, retirement age, beneficiaries and
    /// planning screens on the host runner, from the start to what the server records.</summary>
    [Collection(AppCollection.Name)]
    public class PensionPaymentTests
    {
        /// <summary>Ben signed in, with every product loaded, on the manage tab of the pension whose
        /// card reads card; Run gives each command's printed screen, ServerLog what the server did.</summary>
        sealed class Ben : IDisposable
        {
            readonly StringWriter _screen = new StringWriter();
            readonly StringWriter _serverLog = new StringWriter();
            readonly HostRunner _runner;

            public Ben(string card)
            {
                _runner = HostRunner.Start(_screen, _serverLog);
                foreach (var command in new[] { "tap BtnSkip", "tap logged_out_login_button", "type Username ben.okafor", "type Password Pension4Ben!", "tap \"Log in\"" })
                    _runner.Run(command);
                _runner.Run("type \"Verification code\" " + Regex.Matches(_serverLog.ToString(), @"one-time code (\d{6}) for ben\.okafor").Last().Groups[1].Value);
                _runner.Run("tap Submit");
                Support.Waits.UntilProductsLoaded(_runner);
                Run("tap \"" + card + "\"");
                Run("tap Manage");
            }

            public string Run(params string[] commands)
            {
                _screen.GetStringBuilder().Clear();
                foreach (var command in commands)
                    _runner.Run(command);
                return _screen.ToString().Substring(_screen.ToString().LastIndexOf("\n> ", StringComparison.Ordinal) + 1);
            }

            public string ServerLog => _serverLog.ToString();

            public string Top => _runner.Host.TopActivity.GetType().Name;

            public void Dispose() => _runner.Server.Dispose();
        }

        [Fact]
        public void RetirementAgeChangedOnTheServerIsShownWhenTheJourneyCloses()
        {
            using var ben = new Ben("Unisure stakeholder pension");
            Assert.Contains("\"65\"", ben.Run("tap \"Your retirement age\""));
            ben.Run("tap \"Change your retirement age\"", "type \"New retirement age\" 68", "tap \"Confirm new age\"");
            Assert.Equal("YourRetirementAgeMakeAChangeSuccessView", ben.Top);
            Assert.Contains("retirement age of PN-UN-410022 changed to 68", ben.ServerLog);
            var back = ben.Run("tap Done");
            Assert.Contains("\"68\"", back);
            Assert.DoesNotContain("\"65\"", back);
        }

        [Fact]
        public void RetirementAgeThatIsNotAWholeNumberOrOutOfRangeIsRefusedUnderTheField()
        {
            using var ben = new Ben("Unisure stakeholder pension");
            ben.Run("tap \"Your retirement age\"", "tap \"Change your retirement age\"");
            Assert.Contains("\"Enter your new retirement age in whole years.\"", ben.Run("tap \"Confirm new age\""));
            var outOfRange = ben.Run("type \"New retirement age\" 80", "tap \"Confirm new age\"");
            Assert.Matches("\"Your retirement age must be from 5\\d to 75.\"", outOfRange);
            Assert.Equal("YourRetirementAgeMakeAChangeView", ben.Top);
            Assert.DoesNotContain("retirement age of PN-UN-410022 changed", ben.ServerLog);
        }
    }
}
