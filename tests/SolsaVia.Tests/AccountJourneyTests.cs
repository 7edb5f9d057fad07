/*
 * Runs whole account journeys by feeding a Session scripted commands (tap, type, dialog, open,
 * back, screen), then checks the view on top, the text shown and the server log. Each Run
 * continues from the screen the previous one left, so the order of commands is the journey itself.
 * Each test opens its own Session inside using, either from a first start ("tap BtnSkip") or
 * through Session.AtLogin. SignIn is the shared login sequence.
 */
using System.Linq;
using Bellalin.Mobile.Application.Support.Injection.Container;
using SolsaVia.Core.Models;
using SolsaVia.Tests.Support;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>Registering and getting back into an account on the
    /// host runner against the backend stand-in, as a user does from a first start.</summary>
    [Collection(AppCollection.Name)]
    public class AccountJourneyTests
    {
        /// <summary>
        /// Starts with the logged-out login button, so the caller must already be on a screen that
        /// shows it: after BtnSkip, or after backing out of another flow.
        /// </summary>
        static void SignIn(Session app, string username, string password) =>
            app.Run("tap logged_out_login_button", "type Username " + username, "type Password " + password, "tap \"Log in\"");

        [Fact]
        public void FastTrackRegistrationRefusesAnExpiredCodeAndAWrongDateOfBirthThenTheNewAccountSignsIn()
        {
            // The first code, ACT-OLD1-0000, must be refused as expired before the valid code is
            // typed on the same screen.
            using (var app = new Session("tap BtnSkip", "tap btn_register", "type \"Activation code\" ACT-OLD1-0000", "tap Continue"))
            {
                Assert.Contains("This code has expired.", app.Shown);
                // 03/12/1990 is the wrong date of birth here; the form stays on CreateAccountView
                // with the error, and only the date is retyped below.
                app.Run("type \"Activation code\" ACT-7Q4M-2K9P", "tap Continue", "type \"Date of birth\" 03/12/1990",
                    "type \"Enter your email address\" priya.shah@example.com", "type \"Confirm your email address\" priya.shah@example.com",
                    "type \"Create a username\" priya.shah", "type \"Create a secure password\" Travel2026", "type \"Confirm password\" Travel2026", "tap Continue");
                Assert.Equal("CreateAccountView", app.Top);
                Assert.Contains("The date of birth doesn't match our records.", app.Shown);

                // No password is typed before "Log in". The journey relies on what the finished
                // registration leaves on the login screen.
                app.Run("type \"Date of birth\" 02/12/1990", "tap Continue", "type Username priya.shah", "tap \"Log in\"");
                Waits.PastSignInPrompts(app.Runner);
                Assert.StartsWith("NavigationHubView", app.Top);
                // The server log proves the new account was registered with this username and
                // e-mail and holds policy TR-55900044.
                Assert.Contains("registered priya.shah (priya.shah@example.com) holding TR-55900044", app.ServerLog);
            }
        }

        [Fact]
        public void SelfRegistrationShowsAWrongPostcodeAndAnUnknownPolicyThenTheAccountSignsInWithItsEmail()
        {
            // Continue is tapped before the terms box is ticked, so the first thing expected is
            // the tick-box prompt.
            using (var app = new Session("tap BtnSkip", "tap btn_register", "tap \"I don't have an activation code\"", "type \"Enter your email address\" david.price@example.com",
                "type \"Create a secure password\" Edinburgh79", "type \"Confirm password\" Edinburgh79", "tap Continue"))
            {
                Assert.Contains("Please tick the box", app.Shown);
                // "dialog OK" dismisses the tick-box alert, and tapping the terms sentence ticks
                // the box. 12345 is then offered as a postcode and must be refused as not a UK
                // one.
                app.Run("dialog OK", "tap \"By continuing you agree to our terms of use and confirm you have read our privacy policy.\"", "tap Continue",
                    "type \"First name\" David", "type \"Last name\" Price", "type \"Date of birth\" 30/01/1979", "type Postcode 12345", "tap Continue");
                Assert.Contains("Please enter a valid UK postcode.", app.Shown);

                // HM-99999999 must be refused, which keeps the user on
                // RegistrationFindYourPolicyView.
                app.Run("type Postcode EH1 2NG", "tap Continue", "type \"Policy number\" HM-99999999", "tap Register");
                Assert.Equal("RegistrationFindYourPolicyView", app.Top);
                Assert.Contains("Please enter a valid policy number.", app.Shown);

                // After the known policy HM-30099001 registers, the account signs in with its
                // e-mail address typed as the username.
                app.Run("dialog OK", "type \"Policy number\" HM-30099001", "tap Register", "type Username david.price@example.com", "tap \"Log in\"");
                Waits.PastSignInPrompts(app.Runner);
                Assert.StartsWith("NavigationHubView", app.Top);
            }
        }

        [Fact]
        public void ResetLinkOfATwoStepAccountAsksForTheSmsCodeThenOnlyTheNewPasswordSignsIn()
        {
            using (var app = Session.AtLogin("tap \"Forgotten your username or password?\"", "type Username ben.okafor",
                "type \"Date of birth\" 09/10/1971", "tap Continue"))
            {
                // Username and date of birth matched, so the reset e-mail view is shown.
                Assert.Equal("PasswordRecoveryEmailView", app.Top);
                // A link of the reset page without a reset's token is the site's: the browser opens it.
                Assert.Contains("-> external intent: android.intent.action.VIEW https://www.insurer.example/access/preactivation.do?activationCode=none", app.Run("open https://www.insurer.example/access/preactivation.do?activationCode=none"));

                // The reset link is the one the pattern picks out of the server log. Because the
                // account uses two-step sign-in, opening it first asks for an SMS code, and the
                // wrong code 000000 is tried.
                app.Run("open " + app.Logged(@"password reset e-mail for ben\.okafor .* link (\S+)"), "type \"Verification code\" 000000", "tap Submit");
                Assert.Equal("MfaPasswordResetVerifyView", app.Top);
                Assert.Contains("You have 2 attempts left.", app.Shown);

                // The real one-time code is likewise taken from the server log. After the reset,
                // the old password Pension4Ben! is tried and must be refused.
                app.Run("type \"Verification code\" " + app.Logged(@"one-time code (\d{6}) for ben\.okafor \(mfa-factor\)"), "tap Submit",
                    "type \"New password\" Pension2027", "type \"Confirm new password\" Pension2027", "tap \"Reset my password\"",
                    "type Username ben.okafor", "type Password Pension4Ben!", "tap \"Log in\"");
                Assert.Contains("username or password is incorrect", app.Shown);

                // The new password succeeds and leads to the two-step code view, not straight into
                // the app.
                app.Run("dialog OK", "type Password Pension2027", "tap \"Log in\"");
                Assert.Equal("MfaVerifyLoginView", app.Top);
            }
        }

        [Fact]
        public void FiveWrongPasswordsLockTheAccountUntilThePasswordIsResetAndACustomerWithoutPoliciesIsToldSo()
        {
            using (var app = new Session("tap BtnSkip"))
            {
                SignIn(app, "chloe.new", "wrong1");
                // Enumerable.Range(2, 4) yields 2, 3, 4 and 5. Together with "wrong1" above, that
                // makes five wrong passwords, each typed after dismissing the previous error
                // dialog.
                foreach (var attempt in Enumerable.Range(2, 4))
                    app.Run("dialog OK", "type Password wrong" + attempt, "tap \"Log in\"");
                Assert.Equal("AccountLockedPasswordResetPromptView", app.Top);

                // Unlike the two-step account above, opening this reset link goes straight to the
                // new-password view.
                app.Run("tap \"Reset my password\"", "type Username chloe.new", "type \"Date of birth\" 21/07/1995", "tap Continue");
                app.Run("open " + app.Logged(@"password reset e-mail for chloe\.new .* link (\S+)"));
                Assert.Equal("PasswordRecoveryResetView", app.Top);

                // After the reset, the customer has no policies, so the app shows the no-policies
                // view. Its contact button offers a call, which "dialog Call" accepts.
                app.Run("type \"New password\" Chloe2026", "type \"Confirm new password\" Chloe2026", "tap \"Reset my password\"",
                    "type Username chloe.new", "tap \"Log in\"", "tap no_policies_contact_us_button", "dialog Call");
                Assert.Equal("AppNoPoliciesView", app.Top);
                Assert.Contains("-> external intent: android.intent.action.VIEW tel:03450306900", app.Shown);
            }
        }

        [Fact]
        public void ThreeResetRequestsWithAWrongDateOfBirthLockTheAccountForACallOnly()
        {
            using (var app = Session.AtLogin("tap \"Forgotten your username or password?\"", "type Username alice.morgan"))
            {
                // The first two wrong dates (01 and 02 January) each give a mismatch alert, which
                // is dismissed before the next try.
                foreach (var day in new[] { "01", "02" })
                {
                    Assert.Contains("do not match our records", app.Run("type \"Date of birth\" " + day + "/01/1990", "tap Continue"));
                    app.Run("dialog OK");
                }
                // The third wrong date locks the account.
                app.Run("type \"Date of birth\" 03/01/1990", "tap Continue");
                Assert.Equal("AccountLockedView", app.Top);
                // The lock also holds at sign-in: after logging out, a password attempt lands on
                // the reset prompt and not in the app.
                app.Run("tap imageButtonLogout", "type Username alice.morgan", "type Password Solsa2026!", "tap \"Log in\"");
                Assert.Equal("AccountLockedPasswordResetPromptView", app.Top);
            }
        }

        [Fact]
        public void ForgottenUsernameIsEmailedAndPrefillsLoginAfterAWrongDateOfBirth()
        {
            // 18/03/1984 is the wrong date of birth and must find no account. 17/03/1984 is
            // retyped below and succeeds.
            using (var app = Session.AtLogin("tap \"Forgotten your username or password?\"", "tap \"Forgotten your username?\"",
                "type \"Email address\" alice.morgan@example.co.uk", "type \"Date of birth\" 18/03/1984", "tap \"Send my username\""))
            {
                Assert.Contains("We could not find an account with those details.", app.Shown);
                Assert.Contains("We've emailed your username to you.", app.Run("dialog OK", "type \"Date of birth\" 17/03/1984", "tap \"Send my username\""));
                Assert.Contains("username reminder e-mailed to alice.morgan@example.co.uk: alice.morgan", app.ServerLog);

                // Going to the login screen after the reminder shows the username already filled
                // in.
                Assert.Contains("EditText  \"alice.morgan\"", app.Run("tap \"Log in\""));
            }
        }

        [Fact]
        public void TermsAndPrivacyNoticeShowTheirBundledPagesFromLoginAndMoreAndAPhoneLinkIsACall()
        {
            using (var app = Session.AtLogin("tap \"Terms of use\""))
            {
                Assert.Contains("page  \"Terms of use These terms apply", app.Shown);
                // A phone number inside the terms page opens the dialler (ACTION_DIAL), not the
                // VIEW intent used by other call links.
                Assert.Contains("-> external intent: android.intent.action.DIAL tel:03450306901", app.Run("tap \"0345 030 6901\""));
                app.Run("tap \"privacy notice\"");
                Assert.Equal("PrivacyNoticeView", app.Top);
                Assert.Contains("page  \"Privacy notice We use the details", app.Shown);

                // Two backs return to the login screen. SignIn returns the Session, so the More
                // tab is reached from the signed-in app in one chain.
                app.Run("back", "back");
                app.SignIn("alice.morgan").Run("tap nav_hub_more", "tap \"Terms of use\"");
                Assert.Equal("TermsOfUseView", app.Top);
                // The "website" link inside the in-app terms loads the privacy policy page in a
                // web view.
                Assert.Contains("-> web view loads: https://www.insurer.example/legal/privacy-policy.html", app.Run("tap website"));
            }
        }

        [Fact]
        public void BlockedDetailsShowTheSecurityBlockAndATwoStepSignInWithoutItsSupportAsksForAnUpdate()
        {
            using (var app = new Session("tap BtnSkip", "tap btn_register", "tap \"I don't have an activation code\"", "type \"Enter your email address\" flagged.applicant@example.com",
                "type \"Create a secure password\" Blocked2026", "type \"Confirm password\" Blocked2026",
                "tap \"By continuing you agree to our terms of use and confirm you have read our privacy policy.\"", "tap Continue"))
            {
                // Registering with this flagged e-mail address lands on the security block view
                // instead of continuing.
                Assert.Equal("PortcullisDetectedDetailView", app.Top);

                // The code sends a two-step sign-in to the update notice while the app's toggle for
                // two-step verification is off.
                AppContainerProxy.Instance.GetInstance<AppConfiguration>().FeatureToggles.MfaVerificationEnabled = false;
                // Three backs leave the block flow and return to the screen with the login button
                // that SignIn needs.
                app.Run("back", "back", "back");
                SignIn(app, "ben.okafor", "Pension4Ben!");
                Assert.Equal("AppUpdateRequiredView", app.Top);
                // Only the store link's prefix is checked; the package id after "id=" is not.
                Assert.Contains("-> external intent: android.intent.action.VIEW market://details?id=", app.Run("tap \"Update now\""));
            }
        }
    }
}
