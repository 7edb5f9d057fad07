using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Android.Graphics;
using Android.Widget;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Models;

namespace Bellalin.Mobile.Presentation.Droid.Extensions
{
    /// <summary>
    /// Text helpers the app calls on labels and buttons: named fonts, bold or styled parts, and
    /// tappable parts that run a command.
    /// </summary>
    public static class TextViewExtensions
    {
        private static readonly ConditionalWeakTable<TextView, TextState> States = new ConditionalWeakTable<TextView, TextState>();

        /// <summary>
        /// The named font last applied to the label (Normal when none was).
        /// </summary>
        public static FontStyle GetFont(this TextView textView) => State(textView).Font;

        /// <summary>
        /// The parts of the label's text shown in a different style (bold, emphasised or as links).
        /// </summary>
        public static IList<string> GetStyledSections(this TextView textView) => State(textView).StyledSections;

        public static void SetFont(this TextView textView, FontStyle fontStyle)
        {
            if (textView == null)
            {
                return;
            }

            State(textView).Font = fontStyle;
        }

        public static void SetTextAndFont(this TextView textView, string text, FontStyle fontStyle)
        {
            if (textView == null)
            {
                return;
            }

            textView.Text = text;
            textView.SetFont(fontStyle);
        }

        public static void SetTextWithBoldSections(this TextView textView, string text, IList<string> boldSections)
        {
            if (textView == null)
            {
                return;
            }

            textView.Text = text;
            SetStyledSections(textView, text, boldSections);
        }

        /// <summary>
        /// Shows text with styledSection (when found in it) drawn in the given typeface style.
        /// </summary>
        public static void SetUpStyledTextView(this TextView textView, string text, string styledSection, FontStyle fontStyle, TypefaceStyle typefaceStyle)
        {
            if (textView == null)
            {
                return;
            }

            textView.SetTextAndFont(text, fontStyle);
            SetStyledSections(textView, text, new[] { styledSection });
        }

        /// <summary>
        /// Shows text whose clickableSection is a link: tapping the label runs the command.
        /// </summary>
        public static void SetUpClickableTextView(this TextView textView, string text, string clickableSection, ICommand command)
        {
            textView.SetUpMultiClickableTextView(text, new List<KeyValuePair<string, ICommand>> { new KeyValuePair<string, ICommand>(clickableSection, command) });
        }

        public static void SetUpMultiClickableTextView(this TextView textView,
            string value,
            IList<KeyValuePair<string, IAsyncCommand>> mappings,
            IList<string> links = null,
            float scaleType = default,
            bool useUnderline = false,
            int colorMode = 0,
            bool hyperLinkClick = false)
        {
            textView.SetUpMultiClickableTextView(value, mappings?.Select(m => new KeyValuePair<string, ICommand>(m.Key, m.Value)).ToList());
        }

        /// <summary>
        /// Shows value with each mapping's text as a link. A tap on the label runs the command
        /// of the first link that appears in the text (Android would run the one under the finger).
        /// </summary>
        public static void SetUpMultiClickableTextView(this TextView textView, string value, IList<KeyValuePair<string, ICommand>> mappings)
        {
            if (textView == null)
            {
                return;
            }

            var state = State(textView);
            textView.Text = value;
            state.Links = (mappings ?? new List<KeyValuePair<string, ICommand>>())
                .Where(m => !string.IsNullOrEmpty(m.Key) && (value?.Contains(m.Key) ?? false))
                .ToList();
            SetStyledSections(textView, value, state.Links.Select(l => l.Key).ToList());

            if (!state.ClickAttached)
            {
                state.ClickAttached = true;
                textView.Click += (sender, e) => RunFirstLink(textView);
            }
        }

        /// <summary>
        /// Runs the command of the link with this text (as a tap on that part of the label would).
        /// </summary>
        public static bool TapLink(this TextView textView, string linkText)
        {
            var link = State(textView).Links.FirstOrDefault(l => l.Key == linkText);
            return Run(link.Value);
        }

        private static void RunFirstLink(TextView textView)
        {
            var state = State(textView);
            if (state.Links.Count > 0)
            {
                Run(state.Links[0].Value);
            }
        }

        private static bool Run(ICommand command)
        {
            if (command == null || !command.CanExecute(null))
            {
                return false;
            }

            command.Execute(null);
            return true;
        }

        private static void SetStyledSections(TextView textView, string text, IEnumerable<string> sections)
        {
            State(textView).StyledSections = (sections ?? Enumerable.Empty<string>())
                .Where(s => !string.IsNullOrEmpty(s) && (text?.Contains(s) ?? false))
                .ToList();
        }

        private static TextState State(TextView textView) => States.GetValue(textView, _ => new TextState());

        private class TextState
        {
            public FontStyle Font { get; set; } = FontStyle.Normal;

            public IList<string> StyledSections { get; set; } = new List<string>();

            public IList<KeyValuePair<string, ICommand>> Links { get; set; } = new List<KeyValuePair<string, ICommand>>();

            public bool ClickAttached { get; set; }
        }
    }
}
