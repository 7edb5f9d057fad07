using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Resources.Authentication;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    /// <summary>
    /// The registration forms' shared parts: the terms of use and privacy statement (a box to tick,
    /// or a statement that continuing accepts them), the marketing consent, and the checks of
    /// e-mail addresses, usernames and passwords made before anything is sent.
    /// </summary>
    public abstract class RegistrationFormOperation<TModel> : ElementFormOperation<TModel>
    {
        private static readonly Regex EmailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        private static readonly Regex UsernamePattern = new Regex(@"^[A-Za-z0-9._@-]{6,50}$");

        protected RegistrationFormOperation(IRegistrationResources resources)
        {
            Resources = resources;
        }

        protected IRegistrationResources Resources { get; }

        /// <summary>The ticked box of a TermsDisplayType.Check statement; null when continuing accepts them.</summary>
        protected ElementCheckBoxViewModel TermsCheckBox { get; private set; }

        protected ElementCheckBoxViewModel MarketingCheckBox { get; private set; }

        protected ElementViewModel Terms(TermsDetail terms)
        {
            var links = new ElementLinksViewModel(new List<KeyValuePair<string, IAsyncCommand>>
            {
                new KeyValuePair<string, IAsyncCommand>(Resources.TermsOfUse, terms.TermsOfUseCommand),
                new KeyValuePair<string, IAsyncCommand>(Resources.PrivacyPolicy, terms.PrivacyPolicyCommand)
            }, Resources.TermsAndConditionsFormat);
            if (terms.DisplayType == TermsDisplayType.Activated)
                return links;
            return TermsCheckBox = new ElementCheckBoxViewModel(links);
        }

        protected ElementViewModel Marketing(IAsyncCommand informationCommand, bool optedIn) =>
            MarketingCheckBox = new ElementCheckBoxViewModel(new ElementLinksViewModel(
                new List<KeyValuePair<string, IAsyncCommand>> { new KeyValuePair<string, IAsyncCommand>(Resources.FindOutMoreHere, informationCommand) }
                    .Where(l => l.Value != null).ToList(),
                Resources.OptInMessage), isChecked: optedIn);

        protected string EmailError(string email) => email != null && EmailPattern.IsMatch(email.Trim()) ? null : Resources.EmailErrorMessage;

        protected string UsernameError(string username) => username != null && UsernamePattern.IsMatch(username.Trim()) ? null : Resources.RegistrationUsernameErrorMessage;

        /// <summary>8 to 32 characters with a letter and a digit, not the username.</summary>
        protected static string PasswordError(string password, string username = null) =>
            password == null || password.Length < 8 || password.Length > 32 || !password.Any(char.IsLetter) || !password.Any(char.IsDigit)
            || string.Equals(password, username?.Trim(), System.StringComparison.OrdinalIgnoreCase)
                ? AccountOperationStrings.PasswordRule
                : null;
    }
}
