using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// A message in which each key of TextActions is a tappable part that runs its command. When
    /// CanTallyLinksAfterText is set the link texts are appended after the message instead of being
    /// found inside it.
    /// </summary>
    public class ElementLinksViewModel : ElementViewModel
    {
        private bool _canTallyLinksAfterText;
        private ElementTextStyle? _linksTextStyle;

        public ElementLinksViewModel(IList<KeyValuePair<string, IAsyncCommand>> textActions,
            string message,
            bool doNotTranslateTokens = false,
            ElementMargins? margins = null,
            ElementTextStyle textStyle = ElementTextStyle.Default,
            IList<string> boldText = null,
            ElementTextStyle? linksTextStyle = null,
            Alignment alignment = Alignment.Start,
            bool hasBackground = false,
            bool midPointLinkingEnabled = false)
            : base(margins)
        {
            TextActions = textActions ?? new List<KeyValuePair<string, IAsyncCommand>>();
            Message = message;
            DoNotTranslateTokens = doNotTranslateTokens;
            TextStyle = textStyle;
            BoldText = boldText ?? new List<string>();
            _linksTextStyle = linksTextStyle;
            Alignment = alignment;
            HasBackground = hasBackground;
            MidPointLinkingEnabled = midPointLinkingEnabled;
        }

        public ElementLinksViewModel(IList<KeyValuePair<string, IAsyncCommand>> textActions, string message, ElementTextStyle style)
            : this(textActions, message, textStyle: style)
        {
        }

        public IList<KeyValuePair<string, IAsyncCommand>> TextActions { get; }

        public string Message { get; }

        /// <summary>
        /// When set, the link texts are matched in the message as given, without token replacement.
        /// </summary>
        public bool DoNotTranslateTokens { get; }

        public ElementTextStyle TextStyle { get; }

        public IList<string> BoldText { get; }

        public Alignment Alignment { get; }

        public bool HasBackground { get; }

        /// <summary>
        /// Lets a link text start in the middle of a word of the message.
        /// </summary>
        public bool MidPointLinkingEnabled { get; }

        public bool CanTallyLinksAfterText
        {
            get => _canTallyLinksAfterText;
            set => SetProperty(ref _canTallyLinksAfterText, value);
        }

        /// <summary>
        /// Style of the link parts; null means the links use TextStyle.
        /// </summary>
        public ElementTextStyle? LinksTextStyle
        {
            get => _linksTextStyle;
            set => SetProperty(ref _linksTextStyle, value);
        }
    }
}
