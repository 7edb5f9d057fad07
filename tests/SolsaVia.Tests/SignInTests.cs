using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AndroidHost;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Repositories;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>Jobs 9, 10 and 84: signing in on the host runner against the backend stand-in, as a
    /// user does from a first start (carousel, welcome screen, login form).</summary>
    [Collection(AppCollection.Name)]
    public class SignInTests
    {
        static HostRunner StartAtLogin(StringWriter screen, StringWriter serverLog)
        {
            var runner = HostRunner.Start(screen, serverLog);
            runner.Run("tap BtnSkip");
            runner.Run("tap logged_out_login_button");
            return runner;
        }

        static JObject CustomerOnServer(string username)
        {
            var text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "customers", username + ".json"));
            return (JObject)JObject.Parse(string.Join("\n", text.Split('\n').Where(l => !l.TrimStart().StartsWith("//"))))["Customer"];
        }

        [Fact]
        public void SignInFetchesTheCustomerAndHomeListsTheirPoliciesAsTheServerHoldsThem()
        {
            var screen = new StringWriter();
            var runner = StartAtLogin(screen, new StringWriter());
            using (runner.Server)
            {
                runner.Run("type Username alice.morgan");
                runner.Run("type Password Solsa2026!");
                runner.Run("tap \"Log in\"");
                // A first sign-in offers fingerprint login (job 17): not now.
                Support.Waits.PastSignInPrompts(runner);

                Assert.StartsWith("NavigationHubView", runner.Host.TopActivity.GetType().Name);
                var onServer = CustomerOnServer("alice.morgan");
                var customer = AppContainerProxy.Instance.GetInstance<IBasicRepository<Customer>>().Get<Customer>().Result;
                Assert.Equal(((JArray)onServer["Products"]).Count, customer.Products.Count);
                // The cards fill in as the syncs finish: look again, as a user would, until every
                // policy's card is complete.
                var expected = onServer["Products"].Select(p => (string)p["DisplayName"]).ToList();
                // A policy above the customer's data-protection level shows as locked, without its number.
                var numbers = onServer["Products"].Where(p => (int)p["DpaLevel"] <= (int)onServer["CustomerDpaLevel"]).Select(p => (string)p["PolicyNumber"]).ToList();
                var locked = onServer["Products"].Where(p => (int)p["DpaLevel"] > (int)onServer["CustomerDpaLevel"]).Select(p => (string)p["PolicyNumber"]).ToList();
                string Home() => screen.ToString().Substring(screen.ToString().LastIndexOf("home_recyclerview"));
                for (var look = 0; look < 40 && !expected.Concat(numbers).All(Home().Contains); look++)
                    runner.Run("screen");
                Assert.True(expected.Concat(numbers).All(Home().Contains), Home());
                Assert.All(locked, number => Assert.DoesNotContain(number, Home()));
            }
        }

        [Fact]
        public void WrongPasswordShowsTheErrorAndStaysOnLogin()
        {
            var screen = new StringWriter();
            var runner = StartAtLogin(screen, new StringWriter());
            using (runner.Server)
            {
                runner.Run("type Username alice.morgan");
                runner.Run("type Password not-her-password");
                runner.Run("tap \"Log in\"");

                Assert.Equal("LoginView", runner.Host.TopActivity.GetType().Name);
                Assert.Contains(runner.Host.DialogsOf(runner.Host.TopActivity), d => d.IsShowing && d.MessageText.Contains("username or password is incorrect"));
            }
        }

        [Fact]
        public void TwoStepVerificationShowsAWrongCodeUnderTheFieldAndTakesTheCodeFromTheServersLog()
        {
            var screen = new StringWriter();
            var serverLog = new StringWriter();
            var runner = StartAtLogin(screen, serverLog);
            using (runner.Server)
            {
                runner.Run("type Username ben.okafor");
                runner.Run("type Password Pension4Ben!");
                runner.Run("tap \"Log in\"");
                Assert.Equal("MfaVerifyLoginView", runner.Host.TopActivity.GetType().Name);

                runner.Run("type \"Verification code\" 000000");
                screen.GetStringBuilder().Clear();
                runner.Run("tap Submit");
                Assert.Equal("MfaVerifyLoginView", runner.Host.TopActivity.GetType().Name);
                Assert.Matches("TextView  \"This code is not right. You have \\d attempts left.\"", screen.ToString());

                var code = Regex.Matches(serverLog.ToString(), @"one-time code (\d{6}) for ben\.okafor").Last().Groups[1].Value;
                runner.Run("type \"Verification code\" " + code);
                runner.Run("tap Submit");
                Support.Waits.PastSignInPrompts(runner);

                Assert.StartsWith("NavigationHubView", runner.Host.TopActivity.GetType().Name);
            }
        }
    }
}
