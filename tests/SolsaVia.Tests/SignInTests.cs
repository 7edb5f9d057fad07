/*
 * Checks sign-in on the host in three cases: a correct password that reaches home with the
 * customer the server holds, a wrong password, and a sign-in that asks for a two-step code. The
 * first test compares the app's stored customer and home list with the server's own JSON record,
 * which CustomerOnServer reads.
 */
using System;
using System.IO;
using System.Linq;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Repositories;
using Newtonsoft.Json.Linq;
using SolsaVia.Tests.Support;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>Signing in on the host runner against the backend stand-in, as a
    /// user does from a first start (carousel, welcome screen, login form).</summary>
    [Collection(AppCollection.Name)]
    public class SignInTests
    {
        /// <summary>
        /// Reads the server's file for a username from the data folder next to the test binaries.
        /// Lines whose first non-blank characters are // are dropped before parsing, and the
        /// Customer object inside is returned.
        /// </summary>
        static JObject CustomerOnServer(string username)
        {
            var text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "customers", username + ".json"));
            return (JObject)JObject.Parse(string.Join("\n", text.Split('\n').Where(l => !l.TrimStart().StartsWith("//"))))["Customer"];
        }

        [Fact]
        public void SignInFetchesTheCustomerAndHomeListsTheirPoliciesAsTheServerHoldsThem()
        {
            using (var app = Session.AtLogin())
            {
                app.Run("type Username alice.morgan", "type Password Solsa2026!", "tap \"Log in\"");
                // A first sign-in offers fingerprint login: not now.
                Waits.PastSignInPrompts(app.Runner);

                Assert.StartsWith("NavigationHubView", app.Top);
                var onServer = CustomerOnServer("alice.morgan");
                var customer = AppContainerProxy.Instance.GetInstance<IBasicRepository<Customer>>().Get<Customer>().Result;
                // The stored customer must have as many products as the server record.
                Assert.Equal(((JArray)onServer["Products"]).Count, customer.Products.Count);
                // The cards fill in as the syncs finish: look again, as a user would, until every
                // policy's card is complete.
                var expected = onServer["Products"].Select(p => (string)p["DisplayName"]).ToList();
                // A policy above the customer's data-protection level shows as locked, without its number.
                var numbers = onServer["Products"].Where(p => (int)p["DpaLevel"] <= (int)onServer["CustomerDpaLevel"]).Select(p => (string)p["PolicyNumber"]).ToList();
                // A policy shows its number only when its DpaLevel is at most CustomerDpaLevel.
                // With a customer level of 1, a level 1 policy must show its number and a level 2
                // one must not.
                var locked = onServer["Products"].Where(p => (int)p["DpaLevel"] > (int)onServer["CustomerDpaLevel"]).Select(p => (string)p["PolicyNumber"]).ToList();
                // Home takes the printed text from the last home_recyclerview onwards, so each
                // look checks only the latest home screen and not earlier prints.
                string Home() => app.Printed.Substring(app.Printed.LastIndexOf("home_recyclerview"));
                // Looks at up to 40 screens, stopping as soon as every display name and every
                // allowed policy number is in the latest list.
                for (var look = 0; look < 40 && !expected.Concat(numbers).All(Home().Contains); look++)
                    app.Run("screen");
                Assert.True(expected.Concat(numbers).All(Home().Contains), Home());
                Assert.All(locked, number => Assert.DoesNotContain(number, Home()));
            }
        }

        [Fact]
        public void WrongPasswordShowsTheErrorAndStaysOnLogin()
        {
            using (var app = Session.AtLogin())
            {
                app.Run("type Username alice.morgan", "type Password not-her-password", "tap \"Log in\"");

                Assert.Equal("LoginView", app.Top);
                // The error is read from the dialogs of the top activity, so it must still be
                // showing, not only have been printed.
                Assert.Contains(app.Runner.Host.DialogsOf(app.Runner.Host.TopActivity), d => d.IsShowing && d.MessageText.Contains("username or password is incorrect"));
            }
        }

        [Fact]
        public void TwoStepVerificationShowsAWrongCodeUnderTheFieldAndTakesTheCodeFromTheServersLog()
        {
            using (var app = Session.AtLogin())
            {
                app.Run("type Username ben.okafor", "type Password Pension4Ben!", "tap \"Log in\"");
                Assert.Equal("MfaVerifyLoginView", app.Top);

                app.Run("type \"Verification code\" 000000", "tap Submit");
                Assert.Equal("MfaVerifyLoginView", app.Top);
                // The count of attempts left is matched as any single digit.
                Assert.Matches("TextView  \"This code is not right. You have \\d attempts left.\"", app.Shown);

                // Logged pulls the six digits captured by the regular expression from the server's
                // log line for this user, so the real one-time code is typed.
                app.Run("type \"Verification code\" " + app.Logged(@"one-time code (\d{6}) for ben\.okafor"), "tap Submit");
                Waits.PastSignInPrompts(app.Runner);

                Assert.StartsWith("NavigationHubView", app.Top);
            }
        }
    }
}
