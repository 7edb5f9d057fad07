/*
 * Shows a message with its link texts put in place of numbered tokens, followed by one tappable
 * line per link that runs that link's command. Refresh rebuilds the link lines each time, and a
 * null message or link list counts as empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Elements
{
    public class ElementLinksView : ElementView<ElementLinksViewModel>
    {
        public ElementLinksView(Context context) : base(context)
        {
        }

        public ElementLinksView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementLinksView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private TextView _message;
        private LinearLayout _links;

        /// <summary>
        /// As SetUp(viewModel); the links run their own commands, so the activity is not needed.
        /// </summary>
        public void SetUp(ElementLinksViewModel viewModel, Android.App.Activity activity) => SetUp(viewModel);

        protected override void BuildChildren()
        {
            _message = AddTextView();
            _links = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            AddView(_links);
        }

        /// <summary>
        /// The message shows each link text in place of its token ({0}, {1}...); the link texts
        /// are also shown, one tappable line each, that run the link command.
        /// </summary>
        protected override void Refresh()
        {
            // Each entry pairs a link text (Key) with the command it runs (Value).
            var actions = ViewModel.TextActions ?? new List<KeyValuePair<string, Application.Support.Async.Command.IAsyncCommand>>();
            var message = ViewModel.Message ?? string.Empty;

            // Formatting is skipped when DoNotTranslateTokens is set, when there are no links, or
            // when the message has no {0}. For example, "Read {0} and {1}" with keys "terms" and
            // "privacy" becomes "Read terms and privacy".
            if (!ViewModel.DoNotTranslateTokens && actions.Count > 0 && message.Contains("{0}"))
            {
                try
                {
                    // A message that uses a token with no matching link, such as {2} with two
                    // links, throws FormatException and is shown unformatted.
                    message = string.Format(message, actions.Select(a => (object)a.Key).ToArray());
                }
                catch (FormatException)
                {
                }
            }

            _message.Text = message;
            // An empty message collapses its line, leaving only the links.
            _message.Visibility = string.IsNullOrEmpty(message) ? ViewStates.Gone : ViewStates.Visible;

            _links.RemoveAllViews();
            foreach (var action in actions)
            {
                var link = new TextView(Context) { Text = action.Key };
                // Copied into a local so each handler runs its own link's command.
                var command = action.Value;
                link.Click += (sender, e) => Run(command);
                _links.AddView(link);
            }
        }
    }
}
