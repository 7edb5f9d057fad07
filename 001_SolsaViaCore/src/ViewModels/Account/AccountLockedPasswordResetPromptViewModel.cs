using System;
using System.Collections.Generic;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Resources.Authentication;

namespace SolsaVia.Core.ViewModels.Account
{
    /// <summary>
    /// Shown as a new root when an account is locked during registration or a password reset: it
    /// prompts the user to reset their password to unlock it.
    /// </summary>
    public class AccountLockedPasswordResetPromptViewModel : BaseSolsaViaElementBasedViewModel
    {
        private readonly IAccountLockedResources _accountLockedResources;

        public override string Title => _accountLockedResources.AccountLockedTitle;

        public AccountLockedPasswordResetPromptViewModel(IAccountLockedResources accountLockedResources)
        {
            _accountLockedResources = accountLockedResources;
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // The prompt's elements (message, reset-password and call actions) are the locked
            // account screen's own logic.
            throw new NotImplementedException("job 16");
        }
    }
}
