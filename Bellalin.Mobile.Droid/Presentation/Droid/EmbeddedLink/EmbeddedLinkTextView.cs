using System;
using System.Collections.Generic;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Widget;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Droid.Extensions;

namespace Bellalin.Mobile.Presentation.Droid.EmbeddedLink
{
    /// <summary>
    /// A label whose text holds a link: the part of the text that is the link text is shown as a
    /// link (in the given colour) and tapping the label runs the link's command.
    /// </summary>
    public class EmbeddedLinkTextView : TextView
    {
        public EmbeddedLinkTextView(Context context) : base(context)
        {
        }

        public EmbeddedLinkTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public EmbeddedLinkTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The part of the text that is the link (null until initialised).
        /// </summary>
        public string LinkText { get; private set; }

        /// <summary>
        /// Shows displayText with embeddedText (when it appears in it) as a link running command;
        /// linkColorResource (a colour resource, 0 = default) colours the link.
        /// </summary>
        public void Initialize(string displayText, string embeddedText, IAsyncCommand command, int linkColorResource = 0)
        {
            Show(displayText, embeddedText, command, linkColorResource);
        }

        /// <summary>
        /// Shows text with linkText (when it appears in it) as a link running linkCommand.
        /// </summary>
        public void Initialize(string text, string linkText, ICommand linkCommand)
        {
            Show(text, linkText, linkCommand, 0);
        }

        /// <summary>
        /// Uses the named font for the whole text (as TextViewExtensions.SetFont).
        /// </summary>
        public void SetFont(Bellalin.Mobile.Presentation.Models.FontStyle fontStyle)
        {
            TextViewExtensions.SetFont(this, fontStyle);
        }

        /// <summary>
        /// Runs the link's command, as a tap on the link does.
        /// </summary>
        public bool TapLink() => LinkText != null && this.TapLink(LinkText);

        private void Show(string text, string linkText, ICommand command, int linkColorResource)
        {
            LinkText = string.IsNullOrEmpty(linkText) || text == null || !text.Contains(linkText) ? null : linkText;
            this.SetUpMultiClickableTextView(text, new List<KeyValuePair<string, ICommand>>
            {
                new KeyValuePair<string, ICommand>(linkText, command)
            });

            if (LinkText != null && linkColorResource != 0)
            {
                var spannable = new SpannableString(text);
                spannable.SetColorSpan(Context, linkColorResource, text, LinkText);
                TextFormatted = spannable;
            }
        }
    }
}
