/*
 * Holds the overview progress section in one of two shapes, chosen by constructor: a header,
 * sub-header and top and bottom timelines, or a header with a completion-state notification text.
 * Members not set by the chosen constructor stay null.
 */
using System.Diagnostics.CodeAnalysis;
using Bellalin.Mobile.Presentation.Elements;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    [ExcludeFromCodeCoverage]
    public class MyDriveOverviewProgressDisplayData
    {
        public MyDriveOverviewProgressDisplayData(string header, string subHeader, ElementTimelineViewModel elementTopTimeline, ElementTimelineViewModel elementBottomTimeline)
        {
            Header = header;
            SubHeader = subHeader;
            ElementTopTimeline = elementTopTimeline;
            ElementBottomTimeline = elementBottomTimeline;
        }

        public MyDriveOverviewProgressDisplayData(string header, string completionStateNotification)
        {
            Header = header;
            CompletionStateNotification = completionStateNotification;
        }

        public string Header { get; }

        public string SubHeader { get; }

        /// <summary>
        /// Unlike the other members, this one has a setter, so the notification can be added or
        /// cleared after construction. ShouldDisplayCompletionStateNotification reads it fresh on
        /// every access.
        /// </summary>
        public string CompletionStateNotification { get; set; }

        public ElementTimelineViewModel ElementTopTimeline { get; }

        public ElementTimelineViewModel ElementBottomTimeline { get; }

        public bool ShouldDisplayCompletionStateNotification => CompletionStateNotification != null;
    }
}
