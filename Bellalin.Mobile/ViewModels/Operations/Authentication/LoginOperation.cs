/*
 * Drives a password or fingerprint sign-in from the form it builds. CreateElementSections keeps
 * the model and the input elements in fields that Login, LoginWithBiometrics and RefreshForm rely
 * on, so it must run first. Both sign-in paths share one semaphore, report progress through
 * Report, and finish with DownloadCustomerDetails, which logs out again when the details cannot be
 * fetched. Initialize adds stored-username prefill and fingerprint login, and HasCredentialsError
 * puts one error text on both fields.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Behaviors.Authentication;
using Bellalin.Mobile.Behaviors.Biometrics;
using Bellalin.Mobile.Models.Biometrics;
using Bellalin.Mobile.Models.Login;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.Services.Authentication.Login;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    /// <summary>
    /// The login form: section 0 holds the username and password fields and the login button,
    /// section 1 the forgotten-details and terms-of-use links. Login runs the sign-in and reports
    /// through the model's callbacks: stage changes, MFA required, failure or success (after the
    /// customer's details are downloaded).
    /// </summary>
    public class LoginOperation : ILoginOperation
    {
        /// <summary>
        /// These keys and contexts address the form collection when RefreshForm pushes changed
        /// fields through the model's element updater.
        /// </summary>
        public const string FormSectionKey = "LoginForm";
        public const string LinksSectionKey = "LoginLinks";
        public const string FormContext = "LoginFormFields";
        public const string LinksContext = "LoginLinks";

        private readonly IOAuthAccountBehavior _accountBehavior;
        private readonly IBasicRepository<AppUser> _appUserRepository;
        private readonly IOAuthLoginService _loginService;
        private readonly IBiometricsBehavior _biometricsBehavior;
        /// <summary>
        /// Login and LoginWithBiometrics share this semaphore with a zero timeout, so a second
        /// attempt while one is running is dropped at once rather than queued. Each holder releases
        /// it in a finally block.
        /// </summary>
        private readonly SemaphoreSlim _busy = new SemaphoreSlim(1, 1);

        private LoginOperationModel _model;
        private ElementTextInputViewModel _usernameInput;
        private ElementTextInputViewModel _passwordInput;
        private ElementActionViewModel _loginButton;
        private ElementCollectionViewModel _formCollection;
        private bool _hasCredentialsError;

        /// <summary>
        /// Only the account behaviour is required. Each optional dependency is checked for null
        /// where it is used, so a missing one just turns off stored-username prefill or fingerprint
        /// login.
        /// </summary>
        public LoginOperation(IOAuthAccountBehavior accountBehavior, IBasicRepository<AppUser> appUserRepository = null,
                              IOAuthLoginService loginService = null, IBiometricsBehavior biometricsBehavior = null)
        {
            _accountBehavior = accountBehavior ?? throw new ArgumentNullException(nameof(accountBehavior));
            _appUserRepository = appUserRepository;
            _loginService = loginService;
            _biometricsBehavior = biometricsBehavior;
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        public string Username { get; private set; }

        public string Password { get; private set; }

        public bool HasCredentialsError
        {
            get => _hasCredentialsError;
            set
            {
                _hasCredentialsError = value;
                // Before the form is built only the flag is kept. CreateElementSections does not
                // read it, so the fields show the text only when the flag is set afterwards.
                if (_usernameInput == null)
                    return;
                // Both fields get the same message, or null to clear it, and are refreshed
                // together.
                var error = value ? LoginOperationStrings.CredentialsError : null;
                _usernameInput.ErrorText = error;
                _passwordInput.ErrorText = error;
                RefreshForm();
            }
        }

        public IList<ElementSectionViewModel> CreateElementSections(LoginOperationModel model)
        {
            _model = model ?? throw new ArgumentNullException(nameof(model));
            // A model without credentials keeps the values typed before, so rebuilding the
            // sections does not clear the fields.
            Username = model.Username ?? Username;
            Password = model.Password ?? Password;

            // The input's callback writes the text back to Username or Password, which Login
            // reads.
            _usernameInput = new ElementTextInputViewModel(LoginOperationStrings.UsernameTitle, Username, LoginOperationStrings.UsernamePlaceholder,
                (context, text) => Username = text) { DataContext = "Username" };
            _passwordInput = new ElementTextInputViewModel(LoginOperationStrings.PasswordTitle, Password, LoginOperationStrings.PasswordPlaceholder,
                (context, text) => Password = text) { DataContext = "Password" };
            _loginButton = new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => Login(), AsyncCommandExecution.ExecuteIfNotAlreadyExecuting),
                CallToActionStyleType.Primary, LoginOperationStrings.LoginButton) { DataContext = "Login" };
            _formCollection = new ElementCollectionViewModel
            {
                Context = FormContext,
                Elements = new List<ElementViewModel> { _usernameInput, _passwordInput, _loginButton }
            };

            // Links exist only for the commands the model supplies, so the links section can hold
            // an empty collection. The terms-of-use command is called without the command's
            // parameter.
            var links = new List<ElementViewModel>();
            if (model.ForgottenDetailsCommand != null)
                links.Add(new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(model.ForgottenDetailsCommand),
                    CallToActionStyleType.Link, LoginOperationStrings.ForgottenDetails) { DataContext = "ForgottenDetails" });
            if (model.TermsOfUseCommand != null)
                links.Add(new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => model.TermsOfUseCommand()),
                    CallToActionStyleType.Link, LoginOperationStrings.TermsOfUse) { DataContext = "TermsOfUse" });

            return new List<ElementSectionViewModel>
            {
                new ElementSectionViewModel
                {
                    SectionKey = FormSectionKey,
                    ElementCollections = new List<ElementCollectionViewModel> { _formCollection }
                },
                new ElementSectionViewModel
                {
                    SectionKey = LinksSectionKey,
                    ElementCollections = new List<ElementCollectionViewModel>
                    {
                        new ElementCollectionViewModel { Context = LinksContext, Elements = links }
                    }
                }
            };
        }

        /// <summary>
        /// Offers the username last signed in on this device when none is typed, then, when the
        /// user turned fingerprint login on, the device's biometric prompt: a match signs in.
        /// Biometric login is not offered after a two-step password reset.
        /// </summary>
        public async Task Initialize(bool mfaPasswordReset)
        {
            await OfferLastUsername();
            // The conditions are tested left to right, so the biometric prompt appears only when
            // every earlier test holds. A false result from the prompt simply ends Initialize.
            if (!mfaPasswordReset && _model != null && _biometricsBehavior != null
                && _loginService?.GetBiometricStatus() == BiometricStatus.Enabled
                && await _biometricsBehavior.Authenticate())
                await LoginWithBiometrics();
        }

        private async Task OfferLastUsername()
        {
            // Skipped when the form is not built, text is already typed, or there is no
            // repository.
            if (_usernameInput == null || !string.IsNullOrEmpty(_usernameInput.Text) || _appUserRepository == null)
                return;
            try
            {
                var appUser = await _appUserRepository.Get<AppUser>();
                // The field is checked again after the read, so text typed while the read was
                // pending is not overwritten. A blank stored name is ignored.
                if (!string.IsNullOrWhiteSpace(appUser?.Username) && string.IsNullOrEmpty(_usernameInput.Text))
                {
                    _usernameInput.Text = appUser.Username;
                    RefreshForm();
                }
            }
            catch (Exception e)
            {
                // Read failures are logged and swallowed, so Initialize still goes on to the
                // fingerprint check.
                Logger.Log("Reading the stored user failed", e);
            }
        }

        /// <summary>
        /// The login button: checks the fields, signs in, and on success downloads the customer's
        /// details before reporting success.
        /// </summary>
        public async Task Login()
        {
            // Returns quietly when the form is not built or another sign-in holds the semaphore.
            if (_model == null || !await _busy.WaitAsync(0))
                return;
            try
            {
                // The username is trimmed but the password is sent as typed. For example, "  user
                // " signs in as "user", and a username of only spaces trims to empty and shows
                // UsernameRequired. A password of only spaces passes the check.
                var username = Username?.Trim();
                var password = Password;
                _usernameInput.ErrorText = string.IsNullOrEmpty(username) ? LoginOperationStrings.UsernameRequired : null;
                _passwordInput.ErrorText = string.IsNullOrEmpty(password) ? LoginOperationStrings.PasswordRequired : null;
                if (_usernameInput.ErrorText != null || _passwordInput.ErrorText != null)
                {
                    RefreshForm();
                    return;
                }
                // Both field texts are already null after the checks above, so only the backing
                // flag is reset and a single refresh follows.
                _hasCredentialsError = false;
                RefreshForm();

                // The model hears LoginProcessing and then LoggingIn, in that order, before the
                // request.
                await Report(LoginProcessStage.LoginProcessing);
                await Report(LoginProcessStage.LoggingIn);

                LoginAttemptResult result;
                try
                {
                    result = await _accountBehavior.Login(username, password);
                }
                catch (Exception e)
                {
                    Logger.Log("Login failed", e);
                    // Exceptions become an UnknownError result, so the failure callback still
                    // runs.
                    result = LoginAttemptResult.Failed(LoginProcessError.UnknownError);
                }

                // This is tested before Error, so an MFA demand goes only to OnMfaRequired, with
                // no failure report and no customer download.
                if (result.MfaRequired)
                {
                    if (_model.OnMfaRequired != null)
                        await _model.OnMfaRequired();
                    return;
                }
                if (result.Error != LoginProcessError.None)
                {
                    await Fail(result.Error);
                    return;
                }

                await Report(LoginProcessStage.DownloadingCustomerDetails);
                // The helper has already called Logout on failure. The error is then reported as a
                // password-login failure.
                var downloadError = await DownloadCustomerDetails(_accountBehavior);
                if (downloadError != LoginProcessError.None)
                {
                    await Fail(downloadError);
                    return;
                }
                if (_model.OnLoginSuccess != null)
                    await _model.OnLoginSuccess();
            }
            finally
            {
                _busy.Release();
            }
        }

        /// <summary>
        /// Fingerprint login after the prompt matched: a new session from the kept token, then the
        /// customer's details, as the login button does.
        /// </summary>
        private async Task LoginWithBiometrics()
        {
            // This uses the same semaphore as Login, so a fingerprint sign-in and a button sign-in
            // cannot run at once. Initialize checks _model before calling here.
            if (!await _busy.WaitAsync(0))
                return;
            try
            {
                await Report(LoginProcessStage.BiometricLoginProcessing);
                await Report(LoginProcessStage.LoggingIn);
                LoginAttemptResult result;
                try
                {
                    result = await _accountBehavior.LoginWithBiometrics();
                }
                catch (Exception e)
                {
                    Logger.Log("Fingerprint login failed", e);
                    result = LoginAttemptResult.Failed(LoginProcessError.UnknownError);
                }
                // The download error is written into the same result, so one check below reports
                // either error, tagged as fingerprint login.
                if (result.Error == LoginProcessError.None)
                {
                    await Report(LoginProcessStage.DownloadingCustomerDetails);
                    result.Error = await DownloadCustomerDetails(_accountBehavior);
                }
                if (result.Error != LoginProcessError.None)
                {
                    await (_model.OnLoginFailed?.Invoke(result.Error, AuthenticationMethod.FingerprintLogin) ?? Task.CompletedTask);
                    return;
                }
                if (_model.OnLoginSuccess != null)
                    await _model.OnLoginSuccess();
            }
            finally
            {
                _busy.Release();
            }
        }

        /// <summary>
        /// The customer's details after the tokens; a failure ends the new session again.
        /// </summary>
        internal static async Task<LoginProcessError> DownloadCustomerDetails(IOAuthAccountBehavior accountBehavior)
        {
            LoginProcessError error;
            try
            {
                error = await accountBehavior.DownloadCustomerDetails();
            }
            catch (Exception e)
            {
                Logger.Log("Customer retrieval after login failed", e);
                // An exception while fetching counts as ServerError.
                error = LoginProcessError.ServerError;
            }
            // Logout is awaited before the error is returned. Both sign-in paths rely on this
            // instead of logging out themselves.
            if (error != LoginProcessError.None)
                await accountBehavior.Logout();
            return error;
        }

        /// <summary>
        /// Missing callbacks give a completed task, so the awaits in both sign-in paths finish at
        /// once.
        /// </summary>
        private Task Report(LoginProcessStage stage)
            => _model.OnLoginProcessStageChanged?.Invoke(stage) ?? Task.CompletedTask;

        private Task Fail(LoginProcessError error)
            => _model.OnLoginFailed?.Invoke(error, AuthenticationMethod.Password) ?? Task.CompletedTask;

        private void RefreshForm()
        {
            // Only the two inputs are pushed, addressed by the form's section key and context.
            // Nothing happens before the form is built or when the model has no updater.
            var updater = _model?.ElementUpdater;
            if (updater == null || _formCollection == null)
                return;
            updater.UpdateElement(FormSectionKey, FormContext, _usernameInput);
            updater.UpdateElement(FormSectionKey, FormContext, _passwordInput);
        }
    }
}
