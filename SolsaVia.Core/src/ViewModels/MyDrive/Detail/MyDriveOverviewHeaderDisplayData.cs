/*
 * Pairs the overview progress data with the prerequisite notification view model, so the overview
 * header can be built from one read-only object.
 */
using Bellalin.Mobile.Presentation.Elements;
using System.Diagnostics.CodeAnalysis;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    [ExcludeFromCodeCoverage]
    public class MyDriveOverviewHeaderDisplayData
    {
        public MyDriveOverviewProgressDisplayData ProgressDisplayData { get; }

        public ElementContextualNotificationViewModel PrerequisiteNotificationViewModel { get; }

        public MyDriveOverviewHeaderDisplayData(MyDriveOverviewProgressDisplayData progressDisplayData,
            ElementContextualNotificationViewModel prerequisiteNotificationViewModel)
        {
            ProgressDisplayData = progressDisplayData;
            PrerequisiteNotificationViewModel = prerequisiteNotificationViewModel;
        }
    }
}
