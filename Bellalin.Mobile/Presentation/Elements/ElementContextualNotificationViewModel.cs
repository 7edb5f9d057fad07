/*
 * An immutable notice element: every value is set once in the constructor and exposed through
 * getters without change notification.
 */
using System;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// An inline notice with a status colour, an optional icon and an optional link (text and
    /// command).
    /// </summary>
    public class ElementContextualNotificationViewModel : ElementViewModel
    {
        /// <summary>
        /// Every argument except margins is required; margins go to the ElementViewModel base.
        /// </summary>
        public ElementContextualNotificationViewModel(ContextualStatus status,
            string text,
            Tuple<string, IAsyncCommand> link,
            bool iconIsEditable,
            bool withIcon,
            bool withLink,
            ElementMargins? margins = null)
            : base(margins)
        {
            Status = status;
            Text = text;
            // Item1 is the link text and Item2 its command; the tuple is stored as given, whether
            // or not WithLink is set.
            Link = link;
            IconIsEditable = iconIsEditable;
            WithIcon = withIcon;
            WithLink = withLink;
        }

        public ContextualStatus Status { get; }

        public string Text { get; }

        public Tuple<string, IAsyncCommand> Link { get; }

        public bool IconIsEditable { get; }

        public bool WithIcon { get; }

        public bool WithLink { get; }
    }
}
