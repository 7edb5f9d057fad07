/*
 * Backs an identity-check screen in the single-payment pension flow. On initialization it gives
 * three commands (call, fraud-check info, next) to the injected operation, which owns the Elements
 * list the view binds to, and then reports the page state to analytics. The call command dials a
 * fixed number through the confirmation dialer on the main thread, except on iOS desktop, where it
 * does nothing. Next only records an analytics action. The exit command asks for confirmation
 * before it navigates back to the pension screen.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using Bellalin.Mobile.Presentation.Elements;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.ViewModels.Support.Products.Cards;
using System.Collections.Generic;
using PhoneNumberStrings = Bellalin.Mobile.ViewModels.Support.Products.Cards.PhoneNumberStrings;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class SinglePaymentInAppIdentityCheckViewModel : BaseSolsaViaViewModel
    {
        private readonly ISinglePaymentInAppIdentityCheckOperation _singlePaymentInAppIdentityCheckOperation;
        private readonly ISinglePaymentInAppIdentityCheckResources _resources;
        private readonly IDeviceInfo _deviceInfo;
        private readonly IConfirmationDialer _confirmationDialer;

        /// <summary>
        /// Elements is read from the operation on every access, so its content depends on
        /// ViewIsInitializing having already passed the model to Initialize.
        /// </summary>
        public IList<ElementViewModel> Elements => _singlePaymentInAppIdentityCheckOperation.Elements;
        /// <summary>
        /// Elements is expression-bodied, so each read of ExitCommand creates a new command
        /// instance that wraps ShowExitConfirmation.
        /// </summary>
        public IAsyncCommand ExitCommand => new NonMvvmCrossAsyncCommand(ShowExitConfirmation);

        public SinglePaymentInAppIdentityCheckViewModel(
            IAnalyticsTracker analyticsTracker,
            ISinglePaymentInAppIdentityCheckOperation singlePaymentInAppIdentityCheckOperation,
            ISinglePaymentInAppIdentityCheckResources singlePaymentInAppIdentityCheckResources,
            IDeviceInfo deviceInfo,
            IConfirmationDialer confirmationDialer) : base(analyticsTracker)
        {
            _singlePaymentInAppIdentityCheckOperation = singlePaymentInAppIdentityCheckOperation;
            _resources = singlePaymentInAppIdentityCheckResources;
            _deviceInfo = deviceInfo;
            _confirmationDialer = confirmationDialer;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            var singlePaymentInAppIdentityCheckOperationModel = new SinglePaymentInAppIdentityCheckOperationModel
            {
                CallUsCommand = new NonMvvmCrossAsyncCommand(CallUs),
                FraudCheckInfoCommand = new NonMvvmCrossAsyncCommand(ShowFraudCheckInfo),
                NextCommand = new NonMvvmCrossAsyncCommand<string>(Next)
            };

            // The handlers are wired into the operation here, so the elements it exposes can
            // invoke CallUs, ShowFraudCheckInfo and Next.
            _singlePaymentInAppIdentityCheckOperation.Initialize(singlePaymentInAppIdentityCheckOperationModel);

            AnalyticsTracker.ReportAppState(SinglePaymentInAppIdentityCheckTags.SinglePaymentInAppIdentityCheckPageTag);
        }

        private Task CallUs()
        {
            // The call is skipped only when the device is both a desktop idiom and iOS. Any other
            // combination proceeds, such as an iOS phone or an Android desktop. When skipped, no
            // analytics action is reported either.
            if (_deviceInfo.DeviceIdiom != DeviceIdiom.Desktop || _deviceInfo.Platform != Platform.Ios)
            {
                AnalyticsTracker.ReportUserAction(SinglePaymentInAppIdentityCheckTags.CallUsActionTag);
                // Dial is marshalled onto the main thread, and the method returns a completed task
                // without waiting for the dial to run.
                MainThreadComponent.RunOnMainThread(() =>
                {
                    _confirmationDialer.Dial(new ConfirmationDialerCallModel
                    {
                        PhoneNumber = PhoneNumberStrings.MyMoneyAccountNumber
                    });

                });
            }
            return Task.CompletedTask;
        }

        private Task ShowFraudCheckInfo()
        {
            AnalyticsTracker.ReportUserAction(SinglePaymentInAppIdentityCheckTags.IdentityCheckActionTag);
            // This is an informational alert with a single neutral button. That button's command
            // is null, so tapping it only dismisses the alert.
            SimplePopupPresenter.ShowAlert(new AlertViewModel
            {
                Title = _resources.ShowIdentityCheckTitle,
                Message = _resources.IdentityCheckInformation,
                NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, null)
            });

            return Task.CompletedTask;
        }

        /// <summary>
        /// The string argument is ignored. Only the analytics action is reported, and nothing
        /// navigates.
        /// </summary>
        private Task Next(string arg)
        {
            AnalyticsTracker.ReportUserAction(SinglePaymentInAppIdentityCheckTags.NextActionTag);

            return Task.CompletedTask;
        }

        private Task ShowExitConfirmation()
        {
            // Cancel has a null command and just closes the alert. OK navigates back to an
            // existing PensionViewModel, or a new one, with no navigation data.
            SimplePopupPresenter.ShowAlert(new AlertViewModel
            {
                Title = _resources.WantToQuitTitle,
                Message = _resources.WantToQuitBody,
                NegativeAction = new Tuple<string, IAsyncCommand>(CommonStrings.Cancel, null),
                PositiveAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, new NonMvvmCrossAsyncCommand(() => { SimpleNavigator.NavigateBackToOrNew<PensionViewModel>(null); return Task.CompletedTask; }))
            });

            return Task.CompletedTask;
        }

    }
}
