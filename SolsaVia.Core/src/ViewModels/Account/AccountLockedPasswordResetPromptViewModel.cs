/*
 * Builds an element screen for a locked account with two sections. The first holds a heading from
 * IAccountLockedResources and a body prompting a password reset. The second holds a primary action
 * that opens PasswordRecoveryDetailsViewModel and a link, labelled with the helpline number, that
 * dials it through IConfirmationDialer. The title and phone number come from the same resources
 * object.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Operations;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.ViewModels.Account.Recovery;

namespace SolsaVia.Core.ViewModels.Account
{
    /// <summary>
    /// Shown as a new root when an account is locked during registration or a password reset: it
    /// prompts the user to reset their password to unlock it (holder 0 the message, holder 1 the
    /// reset and call actions).
    /// </summary>
    public class AccountLockedPasswordResetPromptViewModel : BaseSolsaViaElementBasedViewModel
    {
        private readonly IAccountLockedResources _accountLockedResources;
        private readonly IConfirmationDialer _confirmationDialer;

        /// <summary>
        /// Read on every access, so the title follows the resource's current value.
        /// </summary>
        public override string Title => _accountLockedResources.AccountLockedTitle;

        public AccountLockedPasswordResetPromptViewModel(IAccountLockedResources accountLockedResources, IConfirmationDialer confirmationDialer)
        {
            _accountLockedResources = accountLockedResources;
            _confirmationDialer = confirmationDialer;
        }

        /// <summary>
        /// The link's label is read when the elements are built, but the number dialled is read
        /// again on each tap.
        /// </summary>
        protected override IList<ElementSectionViewModel> CreateElements() => new List<ElementSectionViewModel>
        {
            Section("AccountLockedMessage", new ElementTextViewModel(_accountLockedResources.AccountLockedHeader, ElementTextStyle.Heading1),
                new ElementTextViewModel(AccountOperationStrings.AccountLockedResetPrompt, ElementTextStyle.Body)),
            Section("AccountLockedActions",
                new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ =>
                {
                    // The command's string argument is ignored; the same navigation happens
                    // whatever the element passes.
                    SimpleNavigator.NavigateTo<PasswordRecoveryDetailsViewModel>();
                    return Task.CompletedTask;
                }), CallToActionStyleType.Primary, AccountOperationStrings.ResetPassword),
                new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ =>
                {
                    // The number dialled and the link's label come from the same property, so the
                    // number shown is the number called.
                    _confirmationDialer.Dial(new ConfirmationDialerCallModel { PhoneNumber = _accountLockedResources.AccountLockedPhoneNumber });
                    return Task.CompletedTask;
                }), CallToActionStyleType.Link, _accountLockedResources.AccountLockedPhoneNumber))
        };

        /// <summary>
        /// Each section holds one collection whose Context equals the section key; for example,
        /// both are "AccountLockedActions" for the actions. params lets callers list the elements
        /// inline.
        /// </summary>
        private static ElementSectionViewModel Section(string key, params ElementViewModel[] elements) => new ElementSectionViewModel
        {
            SectionKey = key,
            ElementCollections = new List<ElementCollectionViewModel> { new ElementCollectionViewModel { Context = key, Elements = elements } }
        };
    }
}
