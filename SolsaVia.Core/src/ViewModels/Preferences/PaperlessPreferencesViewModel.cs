/*
 * Shows and saves paperless document preferences by handing the element list, save state and save
 * command to a preferences operation, and by giving that operation a callback for each stage. Each
 * time the view becomes visible, the operation is pointed at this view model and initialized with
 * those callbacks. When the view stops being visible, the operation is disposed. The callbacks
 * drive a progress popup: loading and saving show it, retrieval success or failure dismisses it,
 * and an update result dismisses it with a success or error alert. The command creator builds each
 * link for changing preferences online, and each link has its own analytics tag.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Communication;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Operations.Preferences;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Preferences;
using SolsaVia.Core.Commands;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Preferences
{
	public class PaperlessPreferencesViewModel : BaseSolsaViaViewModel
	{
		private readonly IPaperlessPreferencesOperation _paperlessPreferencesOperation;
        private readonly IPaperlessPreferencesCommandCreator _paperlessPreferencesCommandCreator;
        private readonly IPaperlessPreferencesResources _paperlessPreferencesResources;
        private readonly ICommonCtaResources _commonCtaResources;

        public static string ViewTitle => StringResources.ViewTitleStrings.PaperlessPreferencesTitle;

        /// <summary>
        /// These four properties read straight from the operation, so their values follow its state
        /// rather than anything stored here.
        /// </summary>
        public bool IsSaveEnabled => _paperlessPreferencesOperation.IsSaveEnabled;
        public bool IsSaveVisible => _paperlessPreferencesOperation.IsSaveVisible;
        public IList<ElementViewModel> Elements => _paperlessPreferencesOperation.Elements;
        public IAsyncCommand SavePreferencesCommand => _paperlessPreferencesOperation.SavePreferencesCommand;

		public PaperlessPreferencesViewModel(
			IAnalyticsTracker analyticsTracker,
			IPaperlessPreferencesOperation paperlessPreferencesOperation,
            IPaperlessPreferencesCommandCreator paperlessPreferencesCommandCreator,
            IPaperlessPreferencesResources paperlessPreferencesResources,
			ICommonCtaResources commonCtaResources)
			: base(analyticsTracker)
		{
            _paperlessPreferencesOperation = paperlessPreferencesOperation;
            _paperlessPreferencesCommandCreator = paperlessPreferencesCommandCreator;
            _paperlessPreferencesResources = paperlessPreferencesResources;
            _commonCtaResources = commonCtaResources;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            AnalyticsTracker.ReportAppState(PaperlessPreferencesTags.PaperlessPreferencesPageTag);
        }

        public override void ViewIsVisible()
        {
            base.ViewIsVisible();
			
            // The operation is reassigned and reinitialized every time the view appears, because
            // ViewIsNoLongerVisible disposes it each time the view is hidden.
            _paperlessPreferencesOperation.ContainingViewModel = this;
			
			// Method groups bind each stage of the operation to a handler in this view model. The
			// operation decides when each one runs.
			var model = new PaperlessPreferencesOperationModel
			{
				BellalinOnlineAction = BellalinOnlineAction,
				EditMyMoneyPreferencesOnlineAction = EditMyMoneyPreferencesOnlineAction,
                LoadingPreferencesAction = LoadingPreferencesAction,
                RetrievalFailedAction = RetrievalFailedAction,
                RetrievalFailedOnwardJourneyAction = RetrievalFailedOnwardJourneyAction,
                RetrievalSuccessAction = RetrievalSuccessAction,
                SavingPreferencesAction = SavingPreferencesAction,
                UpdateFailedAction = UpdateFailedAction,
                UpdateSuccessAction = UpdateSuccessAction,
			};
			
			_paperlessPreferencesOperation.Initialize(model);
        }
		
		public override void ViewIsNoLongerVisible()
        {
            base.ViewIsNoLongerVisible();
            _paperlessPreferencesOperation.Dispose();
        }

        /// <summary>
        /// The string argument is ignored. Unlike the other online links, this one is built with
        /// CreateBellalinOnlineChangePreferencesCommand and tagged as a change-online action.
        /// </summary>
        private async Task BellalinOnlineAction(string _)
        {
            var onlineCommand = _paperlessPreferencesCommandCreator.CreateBellalinOnlineChangePreferencesCommand(
                PaperlessPreferencesTags.ChangePreferencesOnlineActionTag);
            await onlineCommand.ExecuteAsync(false);
        }

        private Task LoadingPreferencesAction()
        {
            SimplePopupPresenter.ShowProgress(_paperlessPreferencesResources.LoadingPreferencesText);
            return Task.CompletedTask;
        }

        /// <summary>
        /// When loading fails, only the progress popup is dismissed. The onward journey to change
        /// preferences online is a separate callback.
        /// </summary>
        private Task RetrievalFailedAction()
        {
            SimplePopupPresenter.DismissProgress();
            return Task.CompletedTask;
        }

        private async Task RetrievalFailedOnwardJourneyAction()
        {
            var onlineCommand = _paperlessPreferencesCommandCreator.CreateChangePreferencesOnlineCommand(
                PaperlessPreferencesTags.RetrievalErrorActionTag);
           	await onlineCommand.ExecuteAsync(false);
        }
        
        private async Task EditMyMoneyPreferencesOnlineAction(string _)
        {
            var onlineCommand = _paperlessPreferencesCommandCreator.CreateChangePreferencesOnlineCommand(
                PaperlessPreferencesTags.MyMoneyPrefrencesOnlineActionTag);
            await onlineCommand.ExecuteAsync(false);
        }

        private Task RetrievalSuccessAction()
       	{
            SimplePopupPresenter.DismissProgress();
            return Task.CompletedTask;
        }

        private Task SavingPreferencesAction()
        {
            SimplePopupPresenter.ShowProgress(_paperlessPreferencesResources.SavingPreferencesText);
            return Task.CompletedTask;
        }

        /// <summary>
        /// DismissProgress is given the error-alert method instead of the alert being shown
        /// directly, so the alert is tied to dismissing the progress popup.
        /// </summary>
        private void UpdateFailedAction()
        {
            SimplePopupPresenter.DismissProgress(UpdateFailedActionAlert);
        }

        /// <summary>
        /// Builds the analytics payload from the saved preferences and reports it, then dismisses
        /// the progress popup with a success alert. The onward action that is passed in runs only
        /// from that alert's Ok button.
        /// </summary>
        private Task UpdateSuccessAction(Func<Task> onwardSuccessAction, CommunicationPreferences preferences)
        {
			var analyticsActionTagInfo = new Dictionary<string, object>();
			string actionTagInfo;

			foreach (var communicationPreference in preferences.PaperlessPolicyDocuments)
			{
				// A null IsPaperless counts as post. For example, a document of type Letters with
				// IsPaperless true and one of type Statements with IsPaperless null give the keys
				// letters and statements, with the online and post tag info respectively.
				actionTagInfo = communicationPreference.IsPaperless.GetValueOrDefault(false)
					? PaperlessPreferencesTags.PaperlessPreferencesSavedActionTagInfoOnline
					: PaperlessPreferencesTags.PaperlessPreferencesSavedActionTagInfoPost;

				// Keys are the lower-cased document type. Dictionary.Add throws ArgumentException
				// if two documents share a type, including types that differ only in case.
				analyticsActionTagInfo.Add(communicationPreference.DocumentType.ToLowerInvariant(),
					actionTagInfo);
			}

			AnalyticsTracker.ReportUserAction(PaperlessPreferencesTags.PaperlessPreferencesSavedActionTag,
				analyticsActionTagInfo);

			SimplePopupPresenter.DismissProgress(() => UpdateSuccessActionAlert(onwardSuccessAction));
            return Task.CompletedTask;
        }

        private void UpdateSuccessActionAlert(Func<Task> onwardSuccessAction)
        {
            // The onward action is wrapped in a command so that it runs when the user taps Ok, not
            // when the save completes.
            var onwardSuccessCommand = new NonMvvmCrossAsyncCommand(onwardSuccessAction);
            var neutralAction = new Tuple<string, IAsyncCommand>(_commonCtaResources.Ok, onwardSuccessCommand);
            SimplePopupPresenter.ShowAlert(new AlertViewModel
            {
                Message = _paperlessPreferencesResources.PaperlessPreferencesUpdatedSuccessMessage,
                NeutralAction = neutralAction
            });
        }

        private void UpdateFailedActionAlert()
        {
            // The alert offers two choices. Trying online runs a change-online command tagged as a
            // change error, and Cancel has a null command.
            SimplePopupPresenter.ShowAlert(new AlertViewModel
            {
                Message = _paperlessPreferencesResources.PaperlessPreferencesUpdateErrorMessage,
                PositiveAction = new Tuple<string, IAsyncCommand>(_paperlessPreferencesResources.TryOnline, _paperlessPreferencesCommandCreator.CreateChangePreferencesOnlineCommand(PaperlessPreferencesTags.ChangeErrorActionTag)),
                NegativeAction = new Tuple<string, IAsyncCommand>(_commonCtaResources.Cancel, null)
            });
        }
    }
}
