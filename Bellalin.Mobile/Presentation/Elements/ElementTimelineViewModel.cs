namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// A progress line between a start label and an end label. Progress is a fraction: 0 at the start,
    /// 1 at the end; values above 1 mean the end has been passed.
    /// </summary>
    public class ElementTimelineViewModel : ElementViewModel
    {
        public ElementTimelineViewModel(string startLabel,
            string endLabel,
            float progress,
            TimelineStyle style = TimelineStyle.Default,
            ElementMargins? margins = null)
            : base(margins)
        {
            StartLabel = startLabel;
            EndLabel = endLabel;
            Progress = progress;
            Style = style;
        }

        public string StartLabel { get; }

        public string EndLabel { get; }

        public float Progress { get; }

        public TimelineStyle Style { get; }
    }
}
