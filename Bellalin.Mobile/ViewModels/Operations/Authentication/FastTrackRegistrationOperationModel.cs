/*
 * Supplies the element updater and the three callbacks FastTrackRegistrationOperation binds: code
 * validation, registering without a code, and help.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    public class FastTrackRegistrationOperationModel
    {
        public IElementUpdater ElementUpdater { get; set; }

        public Func<string, Task> ValidateFastTrackCodeAction { get; set; }

        public Func<Task> RegisterFastTrackAction { get; set; }

        public Func<Task> StartHelpJourneyAction { get; set; }
    }
}
