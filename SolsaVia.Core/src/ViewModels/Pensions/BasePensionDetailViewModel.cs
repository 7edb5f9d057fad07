/*
 * Base for pension detail screens: it reads a policy number from the navigation context, loads
 * data on a background thread and then builds the screen's element sections. ViewIsInitializing
 * stores the policy number, raises LoadingData, shows progress and dispatches PerformInitialize.
 * PerformInitialize awaits the InitializePensionValues hook, clears LoadingData, assigns
 * ElementSections from CreateElements and hides progress. The progress popup appears only when a
 * subclass overrides AllowLoadingDataProgress to true. _progressVisible keeps show and hide calls
 * from stacking when the view appears and disappears during a load.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Application.Support.Threading;
using Bellalin.Mobile.Presentation;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Resources;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public abstract class BasePensionDetailViewModel : BaseSolsaViaElementBasedViewModel
    {
        /// <summary>
        /// True while the progress popup is on screen. It is set when the popup is shown and
        /// cleared only when the presenter's dismiss callback runs.
        /// </summary>
        private bool _progressVisible;

        #region Services
        [InjectInto]
        public IBackgroundThreadDispatcher BackgroundThreadDispatcher { get; set; }

        [InjectInto]
        public IProgressResources ProgressResources { get; set; }

        [InjectInto]
        public ICommonCtaResources CtaResources { get; set; }
        #endregion

        #region Private Properties
        /// <summary>
        /// Defaults to false, so ShowProgress and HideProgress do nothing unless a subclass opts
        /// in.
        /// </summary>
        protected virtual bool AllowLoadingDataProgress => false;

        protected string LoadingDataText => ProgressResources.FirstLoadingMessage;

        protected bool LoadingData { get; private set; }

        protected string PolicyNumber { get; set; }
        #endregion

        #region Lifecycle
        public override void ViewIsVisible()
        {
            base.ViewIsVisible();

            // If the view comes back while the background load is still running, this shows the
            // progress popup again after ViewIsNoLongerVisible hid it.
            if (LoadingData)
            {
                ShowProgress();
            }
        }

        public override void ViewIsNoLongerVisible()
        {
            base.ViewIsNoLongerVisible();

            HideProgress();
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            var policyNumberData = GetNavigationContext<PolicyNumberNavigationData>();
            var policyNumber = policyNumberData.PolicyNumber;
            // With no policy number nothing is loaded: LoadingData stays false, and this class
            // never sets ElementSections.
            if (policyNumber != null)
            {
                PolicyNumber = policyNumber;

                // LoadingData is raised before the dispatch, so a ViewIsVisible call that arrives
                // during the load shows progress again.
                LoadingData = true;
                ShowProgress();
                BackgroundThreadDispatcher.Dispatch(PerformInitialize);
            }
        }

        private async Task PerformInitialize()
        {
            await InitializePensionValues();
            LoadingData = false;
            // Sections are built only after InitializePensionValues completes, so CreateElements
            // can use the values a subclass loaded there.
            ElementSections = CreateElements();
            HideProgress();
        }

        protected virtual Task InitializePensionValues() => Task.CompletedTask;
        #endregion

        #region Presenter
        /// <summary>
        /// Creates sectionCount empty sections keyed from zero upward. For example, 3 gives keys 0,
        /// 1 and 2, while zero or a negative count gives an empty list.
        /// </summary>
        protected virtual IList<ElementSectionViewModel> GetEmptyListWithSections(int sectionCount)
        {
            var result = new List<ElementSectionViewModel>();
            for (var i = 0; i < sectionCount; i++)
            {
                result.Add(new ElementSectionViewModel() { SectionKey = i });
            }
            return result;
        }

        /// <summary>
        /// Shows an alert with a single neutral button, labelled with CtaResources.Ok, that runs
        /// the given command.
        /// </summary>
        protected virtual void ShowPopupMessage(string title, string message, Func<Task> command) =>
            SimplePopupPresenter.ShowAlert(new AlertViewModel
            {
                Title = title,
                Message = message,
                NeutralAction = new Tuple<string, IAsyncCommand>(CtaResources.Ok,
                    new NonMvvmCrossAsyncCommand(command))
            });

        protected virtual Task DismissPopupMessage()
        {            
            SimplePopupPresenter.DismissAlert();
            return Task.CompletedTask;
        }

        private void ShowProgress()
        {
            if (AllowLoadingDataProgress && !_progressVisible)
            {
                SimplePopupPresenter?.ShowProgress(LoadingDataText);
                _progressVisible = true;
            }
        }

        private void HideProgress()
        {
            if (AllowLoadingDataProgress && _progressVisible)
            {
                // _progressVisible is reset only when the presenter invokes this callback, not
                // when the dismiss is requested.
                SimplePopupPresenter?.DismissProgress(() => _progressVisible = false);
            }
        }
        #endregion
    }
}
