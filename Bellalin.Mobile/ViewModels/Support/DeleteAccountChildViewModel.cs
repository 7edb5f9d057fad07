/*
 * SetUp builds one form section whose password field writes each edit into _password, and its
 * submit action reads that value back. Submit checks it, calls the account service behind a
 * progress popup and stores the outcome in IsSubmitSuccess before raising SubmitTapped, so a
 * handler can read the result. SetUp must run before any submit, because Submit writes errors to
 * the field it creates.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Services.Account;
using Bellalin.Mobile.Services.Http;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Support;

namespace Bellalin.Mobile.ViewModels.Support
{
    /// <summary>
    /// The deletion form: the password confirms it is the user; submit asks the server to delete the
    /// online account (IsSubmitSuccess tells whether it did) and raises SubmitTapped. An empty or wrong
    /// password shows under the field; exit leaves the form.
    /// </summary>
    public class DeleteAccountChildViewModel : ElementSectionsChildViewModel, IDeleteAccountChildViewModel
    {
        private readonly IAccountService _accountService;
        private readonly ISimpleNavigator _navigator;
        private readonly ISimplePopupPresenter _popupPresenter;
        private readonly IProgressResources _progressResources;
        /// <summary>
        /// Kept so Submit can set or clear the error shown under the field.
        /// </summary>
        private ElementTextInputViewModel _passwordInput;
        /// <summary>
        /// Latest text typed in the field, written by its callback; null until the user types.
        /// </summary>
        private string _password;

        public DeleteAccountChildViewModel(IAccountService accountService, ISimpleNavigator navigator, ISimplePopupPresenter popupPresenter,
                                           IProgressResources progressResources)
        {
            _accountService = accountService;
            _navigator = navigator;
            _popupPresenter = popupPresenter;
            _progressResources = progressResources;
            // CloseTapped is raised before Pop is called, so listeners hear it first.
            ExitCommand = new NonMvvmCrossAsyncCommand(() =>
            {
                UserEvent?.Invoke(this, DeleteAccountEventType.CloseTapped);
                return _navigator.Pop();
            });
        }

        public IAsyncCommand ExitCommand { get; }

        public event EventHandler<DeleteAccountEventType> UserEvent;

        public bool IsSubmitSuccess { get; private set; }

        public void SetUp()
        {
            // Passing _password as the start value means a repeated SetUp keeps what was already
            // typed.
            _passwordInput = new ElementTextInputViewModel(DeleteAccountStrings.PasswordTitle, _password, null, (context, text) => _password = text)
            {
                DataContext = "Password"
            };
            // ExecuteIfNotAlreadyExecuting stops a second tap from starting another delete while
            // one is still awaited.
            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("DeleteAccountForm",
                    new ElementTextViewModel(DeleteAccountStrings.FormHeading, ElementTextStyle.Heading1),
                    new ElementTextViewModel(DeleteAccountStrings.FormBody, ElementTextStyle.Body),
                    _passwordInput,
                    new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => Submit(), AsyncCommandExecution.ExecuteIfNotAlreadyExecuting),
                        CallToActionStyleType.Primary, DeleteAccountStrings.FormButton))
            };
        }

        private async Task Submit()
        {
            // A null or empty password stops here with no server call; a password of only spaces
            // is sent.
            if (string.IsNullOrEmpty(_password))
            {
                _passwordInput.ErrorText = DeleteAccountStrings.PasswordRequired;
                return;
            }
            // Clears an error left by an earlier attempt before trying again.
            _passwordInput.ErrorText = null;
            _popupPresenter.ShowProgress(_progressResources.FirstLoadingMessage);
            var answer = await _accountService.DeleteAccount(_password);
            await _popupPresenter.DismissProgressAsync();
            // Success means the answer has no Error; each submit overwrites the value.
            IsSubmitSuccess = answer.Error == null;
            // Only an IApiError whose Code is exactly "InvalidCredentials" gets the wrong password
            // text; any other error, including one that is not an IApiError, gets the general
            // failure text.
            if (!IsSubmitSuccess)
                _passwordInput.ErrorText = (answer.Error as IApiError)?.Code == "InvalidCredentials"
                    ? DeleteAccountStrings.PasswordWrong
                    : DeleteAccountStrings.DeleteFailed;
            // Raised after both success and failure, but not after the empty password return
            // above.
            UserEvent?.Invoke(this, DeleteAccountEventType.SubmitTapped);
        }
    }
}
