/*
 * Base class for settings screens. Subclasses supply rows through GetSettingsItems, and SetUp
 * copies them into the bindable SettingsItems list. OnSettingsItemTapped runs a tapped row's
 * action, first asking for Yes/No confirmation when the row has a prompt message. The tapped row
 * is kept in a field between the tap and the deferred confirmation callback. ExecuteSettingAction
 * therefore acts on whichever row was tapped last.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Mvx.Settings;
using Bellalin.Mobile.ViewModels.Resources;

namespace SolsaVia.Core.ViewModels.Settings
{
    public abstract class SettingsViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Holds the tapped row until ExecuteSettingAction runs. That method reads this field
        /// because the alert's positive command calls it with no arguments.
        /// </summary>
        private BaseSettingsItem _selectedItem;
        private string _additionalInfoText;
        private readonly ICommonCtaResources _ctaResources;

        /// <summary>
        /// Stays null until SetUp receives a non-empty list, so HasSettingsItems is false before
        /// then.
        /// </summary>
        public IList<BaseSettingsItem> SettingsItems { get; set; }

        public virtual string Title => SettingsStringResources.Title;
        
        public string AdditionalInfoText
        {
            get => _additionalInfoText;
            set
            {
                _additionalInfoText = value;
                // Raising the notification lets bound views and HasAdditionalInfoText consumers
                // pick up the new text.
                RaisePropertyChanged(() => AdditionalInfoText);
            }
        }
        
        public bool HasSettingsItems => SettingsItems.IsNotNullOrEmpty();

        public bool HasAdditionalInfoText => AdditionalInfoText.IsNotNullOrWhitespace();

        #region BaseSettingsViewModel

        protected SettingsViewModel(
            IAnalyticsTracker analyticsTracker,
            ICommonCtaResources ctaResources) : base(analyticsTracker)
        {
            _ctaResources = ctaResources;
        }

        public virtual async Task SetUp()
        {
            var settingsItems = await GetSettingsItems();
            // A null or empty result leaves SettingsItems unchanged and raises no change
            // notification.
            if (settingsItems.IsNotNullOrEmpty())
            {
                // Copied into a new list, so the bound collection is a separate list from the one
                // the subclass returned.
                SettingsItems = new List<BaseSettingsItem>(settingsItems);
                await RaisePropertyChanged(() => SettingsItems);
            }
        }

        protected abstract Task<IList<BaseSettingsItem>> GetSettingsItems();

        public async Task OnSettingsItemTapped(BaseSettingsItem item)
        {
            _selectedItem = item;
            // Rows with a prompt message only show the alert here. The action runs later, through
            // the Yes command, and the No choice carries no command.
            if (item.PromptMessage.IsNotNullOrEmpty())
            {
                var alertViewModel = new AlertViewModel
                {
                    Message = item.PromptMessage,
                    PositiveAction = new Tuple<string, IAsyncCommand>(_ctaResources.Yes,
                        new NonMvvmCrossAsyncCommand(ExecuteSettingAction)),
                    NegativeAction = new Tuple<string, IAsyncCommand>(_ctaResources.No, null)
                };

                SimplePopupPresenter.ShowAlert(alertViewModel);
            }
            else
            {
                await ExecuteSettingAction();
            }
        }

        private async Task ExecuteSettingAction()
        {
            // Navigation rows navigate by the target view model's type name, and action rows await
            // their delegate. A missing navigator or target, a null delegate, or any other row
            // type does nothing.
            switch (_selectedItem)
            {
                case NavigationSettingsItem navigationSettingsItem:
                {
                    if (SimpleNavigator != null && navigationSettingsItem.ViewModelToNavigateTo != null)
                    {
                        SimpleNavigator.NavigateTo(navigationSettingsItem.ViewModelToNavigateTo.Name);
                    }

                    break;
                }
                case ActionSettingsItem actionSettingsItem:
                {
                    if (actionSettingsItem.ActionToBeExecuted != null)
                    {
                        await actionSettingsItem.ActionToBeExecuted.Invoke();
                    }

                    break;
                }
            }
        }
        #endregion
    }
}
