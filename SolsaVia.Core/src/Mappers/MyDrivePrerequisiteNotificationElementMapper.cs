/*
 * Turns the driving programme's missing-prerequisite state into an optional info notification with
 * one action button. GetElement asks the prerequisite behaviour for the highest-priority missing
 * item and gets the matching request text from the permission-instructions behaviour. It then
 * attaches a command that, when tapped, reports analytics and asks the prerequisite behaviour to
 * request that item. The caller's listener is captured in that command, so results of a later tap
 * reach the listener supplied when the element was built.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.MyDrive.Prerequisites;
using Bellalin.Mobile.Models.MyDrive;
using Bellalin.Mobile.Presentation.Elements;
using SolsaVia.Core.Behaviors.MyDrive;
using SolsaVia.Core.StringResources;
using System.Threading.Tasks;

namespace SolsaVia.Core.Mappers
{
    public class MyDrivePrerequisiteNotificationElementMapper : IMyDrivePrerequisiteNotificationElementMapper
    {
        public MyDrivePrerequisiteNotificationElementMapper(IMyDrivePrerequisiteBehavior myDrivePrerequisiteBehavior,
            IMyDrivePermissionInstructionsBehavior myDrivePermissionInstructionsBehavior, IAnalyticsTracker analyticsTracker)
        {
            _myDrivePrerequisiteBehavior = myDrivePrerequisiteBehavior;
            _myDrivePermissionInstructionsBehavior = myDrivePermissionInstructionsBehavior;
            _analyticsTracker = analyticsTracker;
        }

        /// <summary>
        /// Returns null when no prerequisite is missing; otherwise it returns an info notification
        /// for the single highest-priority missing prerequisite.
        /// </summary>
        public async Task<ElementContextualNotificationViewModel> GetElement(IMyDrivePrerequisiteResultListener listener)
        {

            ElementContextualNotificationViewModel contextualNotificationViewModel = null;

            var prerequisite = await _myDrivePrerequisiteBehavior.GetHighestPriorityPrerequisite();

            if (prerequisite != MyDrivePrerequisite.NoPrerequisite)
            {
                // The text is fetched for this exact prerequisite, so the message matches the item
                // the button will request.
                var errorInfo = _myDrivePermissionInstructionsBehavior.GetMissingPrerequisiteRequestText(prerequisite);

                // The button label is the same for every prerequisite. The prerequisite value is
                // captured by the lambda, so a tap requests the item named in the text even if
                // priorities have changed since the element was built.
                contextualNotificationViewModel = new ElementContextualNotificationViewModel(ContextualStatus.Info,
                    errorInfo,
                    new System.Tuple<string, IAsyncCommand>(
                        MyDriveDashboardStrings.UnableToRecordTripsButtonText,
                        new NonMvvmCrossAsyncCommand(
                            () =>
                            {
                                // The analytics tag embeds the prerequisite enum name, lower-cased
                                // after formatting.
                                _analyticsTracker.ReportUserAction(string.Format(StringResources.Analytics.MyDriveTags.MyDriveMissingPrerequisiteNotificationFormatTapped, prerequisite).ToLower());

                                // The outcome of the request goes to the listener, not to this
                                // command, so the command finishes at once.
                                _myDrivePrerequisiteBehavior.RequestPrerequisite(prerequisite, listener);

                                return Task.CompletedTask;
                            }
                        )
                    ),
                    false,
                    true,
                    false
                );
            }

            // When the highest-priority result is NoPrerequisite, the value set above is returned
            // unchanged.
            return contextualNotificationViewModel;
        }

        #region Fields

        private readonly IMyDrivePermissionInstructionsBehavior _myDrivePermissionInstructionsBehavior;
        private readonly IMyDrivePrerequisiteBehavior _myDrivePrerequisiteBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;

        #endregion
    }
}
