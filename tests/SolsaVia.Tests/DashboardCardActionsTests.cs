/*
 * Signs a seeded customer in and waits for the product cards to load. It then presses a specific
 * card's secondary buttons and checks the view, web page or intent that each one opens. Several
 * cards carry buttons with the same text, so TapAction finds the right one by counting the
 * same-text buttons shown above the card's title.
 */
using System;
using System.Text.RegularExpressions;
using SolsaVia.Tests.Support;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>The actions a dashboard card offers besides its tap, run on the
    /// host runner from a first start (and those of a MyMoney account whose retrieval failed).</summary>
    [Collection(AppCollection.Name)]
    public class DashboardCardActionsTests
    {
        /// <summary>Taps the card's own button of that text (the buttons of the cards above it come first).</summary>
        static void TapAction(Session app, string card, string button)
        {
            // Dumps the current screen so the cards and their buttons can be located in text
            // order.
            var shown = app.Run("screen");
            // Keeps the text before the card's quoted title. If the card is not shown, IndexOf
            // gives -1 and Substring throws ArgumentOutOfRangeException.
            var above = shown.Substring(0, shown.IndexOf("\"" + card + "\"", StringComparison.Ordinal));
            // The count of same-text buttons above the card is passed as the tap's index, so those
            // buttons are skipped. For example, with one "Contact us" above, the command becomes
            // tap "Contact us" 1.
            app.Run($"tap \"{button}\" {Regex.Matches(above, "Button  \"" + button + "\"").Count}");
        }

        static Session SignIn(string username)
        {
            // Products load after sign-in, so the cards only exist once UntilProductsLoaded
            // returns.
            var app = Session.SignedIn(username);
            Waits.UntilProductsLoaded(app.Runner);
            return app;
        }

        [Fact]
        public void CardsOfferContactUsRenewalCallAndManageOnlineWhereThePolicyCallsForThem()
        {
            using (var app = SignIn("alice.morgan"))
            {
                TapAction(app, "Breakdown cover", "Contact us");
                Assert.Equal("BreakdownContactUsDetailView", app.Top);
                app.Run("back");
                TapAction(app, "Car insurance", "Renew");
                Assert.Equal("ReviewPolicyRenewalView", app.Top);
                app.Run("back");
                TapAction(app, "Car insurance", "View renewal");
                // The renewal opens the web portal of the local test server with a single sign-on
                // token in the query.
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/MyPortfolio/Overview?sso=", app.Shown);
                app.Run("back");
                TapAction(app, "Life insurance", "Call us");
                app.Run("dialog Call");
                Assert.Contains("-> external intent: android.intent.action.VIEW tel:03450306935", app.Shown);
                TapAction(app, "Breakdown cover", "Manage online");
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/MyPortfolio/Policy/S-BD-2E41B7/ViewDetails?sso=", app.Shown);
                app.Run("back");
                // The home policy's renewal is months away: no renewal action on its card.
                app.Run("screen");
                // The home policy's number must be followed directly by its "Call us" button, with
                // no renewal button in between.
                Assert.Matches("\"HM-30018842\"\\s+-  Button  \"Call us\"", app.Shown);
            }
        }

        [Fact]
        public void APlatformAccountWhoseRetrievalFailsOffersToCallOrManageItOnline()
        {
            using (var app = SignIn("dan.kerr"))
            {
                // The platform-accounts request returned 503, so the MyMoney card is the
                // failed-retrieval one that keeps only call and manage-online actions.
                Assert.Contains("GET /api/platform-accounts -> 503", app.ServerLog);
                TapAction(app, "MyMoney account", "Manage online");
                Assert.Contains("-> web view loads: http://127.0.0.1:5180/web/mymoney/S-MM-A-55508/details?sso=", app.Shown);
            }
        }

        [Fact]
        public void PeltaViaProductsContactUsShowsItsSupportLineFromTheServer()
        {
            using (var app = SignIn("ben.okafor"))
            {
                TapAction(app, "Pelta Via pension", "Contact us");
                // The support line arrives from the server after the view opens, so the screen is
                // polled up to 40 times until its opening hours appear.
                for (var look = 0; look < 40 && !app.Shown.Contains("9am to 5pm"); look++)
                    app.Run("screen");
                Assert.Equal("PeltaViaContactUsDetailView", app.Top);
                Assert.Contains("button_peltavia_contact_us_call  MaterialButton  \"0345 030 6920\"", app.Shown);
                Assert.Contains("\"9am to 5pm\"", app.Shown);
            }
        }
    }
}
