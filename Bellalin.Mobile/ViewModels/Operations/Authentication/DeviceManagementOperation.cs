/*
 * Shows the account's devices and removes the current one. CreateElementSections stores the model,
 * starts loading the list without waiting and returns a loading message at once. When the server
 * answers, LoadDevices builds the real section and sets it on the containing screen on the main
 * thread. Loading also records which device is this one, and RemoveDevice uses that id, so a
 * removal before the list has loaded sends nothing and reports failure.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Components.Threading;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Services.Account;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    /// <summary>
    /// The devices the account signed in on, as the server lists them (one section, one
    /// collection), this device first, with the button that removes this device: the user
    /// confirms (OnConfirmRemoveDevice), then RemoveDevice deregisters it and reports the outcome.
    /// </summary>
    public class DeviceManagementOperation : IDeviceManagementOperation
    {
        private const string SectionKey = "DeviceManagement";

        private readonly IAccountService _accountService;
        private readonly IMainThreadComponent _mainThread;
        private DeviceManagementOperationModel _model;
        /// <summary>
        /// Id of the device the server marks as current; null until a load finds one.
        /// </summary>
        private string _currentDeviceId;

        public DeviceManagementOperation(IAccountService accountService, IMainThreadComponent mainThread)
        {
            _accountService = accountService;
            _mainThread = mainThread;
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        public IList<ElementSectionViewModel> CreateElementSections(DeviceManagementOperationModel model)
        {
            _model = model ?? throw new ArgumentNullException(nameof(model));
            // Not awaited: the placeholder below shows first and is replaced when loading ends.
            _ = LoadDevices();
            return Sections(new ElementTextViewModel(SecurityOperationStrings.DevicesLoading, ElementTextStyle.Body));
        }

        public async Task RemoveDevice()
        {
            if (_model.OnDeviceRemovalStarted != null)
                await _model.OnDeviceRemovalStarted();
            // removed is false without a current device id or when the service returns an error;
            // the service is called only when an id exists.
            var removed = _currentDeviceId != null && (await _accountService.RemoveDevice(_currentDeviceId)).Error == null;
            if (_model.OnDeviceRemovalFinished != null)
                await _model.OnDeviceRemovalFinished(removed);
        }

        private async Task LoadDevices()
        {
            // ConfigureAwait(false) lets the rest run off the main thread, which is why the
            // sections are set through the main thread component below.
            var answer = await _accountService.GetDevices().ConfigureAwait(false);
            IList<ElementSectionViewModel> sections;
            if (answer.Error != null)
            {
                sections = Sections(new ElementTextViewModel(SecurityOperationStrings.DevicesLoadFailed, ElementTextStyle.Body));
            }
            else
            {
                // Sorting descending on the flag puts the current device first, as true sorts
                // above false; the sort is stable, so the rest keep the server's order.
                var devices = answer.ResultData.OrderByDescending(d => d.IsCurrentDevice).ToList();
                _currentDeviceId = devices.FirstOrDefault(d => d.IsCurrentDevice)?.DeviceId;
                var elements = new List<ElementViewModel> { new ElementTextViewModel(SecurityOperationStrings.DevicesHeading, ElementTextStyle.Body) };
                // Each row gets the device name, a this-device label only for the current one, and
                // the last-used time formatted in the invariant culture when known.
                elements.AddRange(devices.Select(d => new ElementDeviceViewModel(d.DeviceName,
                    d.IsCurrentDevice ? SecurityOperationStrings.ThisDevice : null,
                    d.LastUsed == null ? null : string.Format(CultureInfo.InvariantCulture, SecurityOperationStrings.LastUsedFormat, d.LastUsed))));
                // The remove button appears only when a current device was found, and it asks the
                // model to confirm rather than removing at once.
                if (_currentDeviceId != null)
                    elements.Add(new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => _model.OnConfirmRemoveDevice()),
                        CallToActionStyleType.Primary, SecurityOperationStrings.RemoveThisDevice));
                sections = Sections(elements.ToArray());
            }
            // The result is shown only when the containing screen is an ElementBasedViewModel;
            // otherwise the placeholder stays.
            if (ContainingViewModel is ElementBasedViewModel screen)
                _mainThread.RunOnMainThread(() => screen.ElementSections = sections);
        }

        private static IList<ElementSectionViewModel> Sections(params ElementViewModel[] elements)
            => new List<ElementSectionViewModel> { ElementSectionsChildViewModel.CreateSection(SectionKey, elements) };
    }
}
