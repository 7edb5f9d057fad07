/*
 * Builds in code the rows of a display data list, one holder class for each kind of item listed
 * here. Each holder derived from DisplayDataViewHolder<T> makes its child views once in its
 * constructor and fills them in Show. BindViewHolder calls Show after recording the item, its tap
 * command and its tag, and the factory's untyped Bind reaches it through IDisplayDataViewHolder.
 * The card holder reuses the card template base instead and only adds Bind. The generic holder,
 * used for kinds without a row of their own, rebuilds its texts on every bind.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Droid.Lists;
using Bellalin.Mobile.Presentation.Models;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.CommunicationCenter;
using Bellalin.Mobile.ViewModels.DisplayData.Documents;
using Bellalin.Mobile.ViewModels.DisplayData.GroupAccounts;
using Bellalin.Mobile.ViewModels.DisplayData.NewBusinessQuotes;

namespace Bellalin.Mobile.Presentation.Droid.Cards.ViewHolders
{
    /// <summary>
    /// A display data row that can show any item of its kind.
    /// </summary>
    public interface IDisplayDataViewHolder
    {
        void Bind(BaseDisplayData displayData);
    }

    /// <summary>
    /// Base of the display data rows built in code: a vertical LinearLayout item view; a tap runs
    /// the item's DisplayDataTappedCommand when it has one.
    /// </summary>
    public abstract class DisplayDataViewHolder<T> : BaseViewHolder<T>, IDisplayDataViewHolder where T : BaseDisplayData
    {
        /// <summary>
        /// The command of the item now bound. The click handler, attached once in the constructor,
        /// reads it, so a recycled view runs its current item's command.
        /// </summary>
        private ICommand _tapped;

        protected DisplayDataViewHolder(Context context) : base(new LinearLayout(context) { Orientation = Orientation.Vertical })
        {
            ItemView.Click += (sender, e) => Run(_tapped);
        }

        protected LinearLayout Layout => (LinearLayout)ItemView;

        protected Context Context => ItemView.Context;

        public T DisplayData { get; private set; }

        /// <summary>
        /// An item that is not a T is passed on as null: the tap command is cleared, but Show is
        /// skipped and the child views keep their earlier contents.
        /// </summary>
        public void Bind(BaseDisplayData displayData) => BindViewHolder(displayData as T);

        public override void BindViewHolder(T dataSource)
        {
            DisplayData = dataSource;
            // Only tappable items carry a command; for any other item _tapped becomes null and the
            // row is made not clickable.
            _tapped = (dataSource as BaseTappableDisplayData)?.DisplayDataTappedCommand;
            ItemView.Clickable = _tapped != null;
            // The item's Tag becomes the row's content description, which is null when there is no
            // item.
            ItemView.ContentDescription = dataSource?.Tag;
            if (dataSource != null)
            {
                Show(dataSource);
            }
        }

        protected abstract void Show(T displayData);

        protected TextView AddText(FontStyle style = FontStyle.Normal)
        {
            var text = new TextView(Context);
            text.SetFont(style);
            Layout.AddView(text);
            return text;
        }

        /// <summary>
        /// Empty or null text hides the view (Gone) so it takes no space; for example, a header
        /// without a subtitle shows only its title line.
        /// </summary>
        protected static void SetText(TextView view, string text)
        {
            view.Text = text;
            view.Visibility = string.IsNullOrEmpty(text) ? ViewStates.Gone : ViewStates.Visible;
        }

        /// <summary>
        /// Does nothing without a command or when CanExecute(null) is false. Async commands are
        /// started through ExecuteAsync and not awaited, so the click handler returns at once;
        /// other commands run through Execute(null).
        /// </summary>
        protected static void Run(ICommand command)
        {
            if (command == null || !command.CanExecute(null))
            {
                return;
            }

            if (command is IAsyncCommand asyncCommand)
            {
                asyncCommand.ExecuteAsync().ConfigureAwait(false);
            }
            else
            {
                command.Execute(null);
            }
        }
    }

    /// <summary>
    /// The greeting at the top of the dashboard: title and subtitle.
    /// </summary>
    public class DisplayDataHeaderViewHolder : DisplayDataViewHolder<HeaderDisplayData>
    {
        private readonly TextView _title;
        private readonly TextView _subtitle;

        public DisplayDataHeaderViewHolder(Context context) : base(context)
        {
            _title = AddText(FontStyle.Bold);
            _subtitle = AddText();
        }

        protected override void Show(HeaderDisplayData displayData)
        {
            SetText(_title, displayData.Title);
            SetText(_subtitle, displayData.Subtitle);
        }
    }

    /// <summary>
    /// The title above a group of rows, and its action link when it has one.
    /// </summary>
    public class DisplayDataSectionHeaderViewHolder : DisplayDataViewHolder<ListSectionHeaderDisplayData>
    {
        private readonly TextView _title;
        private readonly TextView _action;
        private ICommand _actionCommand;

        public DisplayDataSectionHeaderViewHolder(Context context) : base(context)
        {
            _title = AddText(FontStyle.Bold);
            _action = AddText();
            // Attached once; the handler reads _actionCommand, which Show replaces on each bind.
            _action.Click += (sender, e) => Run(_actionCommand);
        }

        protected override void Show(ListSectionHeaderDisplayData displayData)
        {
            SetText(_title, displayData.Title);
            _actionCommand = displayData.ActionCommand;
            // The action text shows only when there is a command: ActionText "See all" with a null
            // ActionCommand leaves the action view hidden.
            SetText(_action, _actionCommand == null ? null : displayData.ActionText);
        }
    }

    /// <summary>
    /// A message (or a low priority message) row.
    /// </summary>
    public class DisplayDataMessageViewHolder : DisplayDataViewHolder<MessageDisplayData>
    {
        private readonly TextView _message;

        public DisplayDataMessageViewHolder(Context context) : base(context)
        {
            _message = AddText();
        }

        protected override void Show(MessageDisplayData displayData)
        {
            // The font is set on every bind because a recycled row can switch kinds of message:
            // low priority messages use the normal font, all others bold.
            _message.SetFont(displayData is LowPriorityMessageDisplayData ? FontStyle.Normal : FontStyle.Bold);
            SetText(_message, displayData.Message);
        }
    }

    /// <summary>
    /// A message followed by an optional link running its command.
    /// </summary>
    public class DisplayDataMessageWithLinkViewHolder : DisplayDataViewHolder<MessageWithLinkDisplayData>
    {
        private readonly TextView _message;
        private readonly TextView _link;

        public DisplayDataMessageWithLinkViewHolder(Context context) : base(context)
        {
            _message = AddText();
            _link = AddText();
        }

        protected override void Show(MessageWithLinkDisplayData displayData)
        {
            SetText(_message, displayData.Message);
            var link = displayData.Link;
            // A missing link, or one with empty text, hides the link view and leaves its earlier
            // setup in place.
            if (link == null || string.IsNullOrEmpty(link.Item1))
            {
                _link.Visibility = ViewStates.Gone;
                return;
            }

            _link.Visibility = ViewStates.Visible;
            // The link's Item1 is given as both text arguments, and Item2 as the third.
            _link.SetUpClickableTextView(link.Item1, link.Item1, link.Item2);
        }
    }

    /// <summary>
    /// A line between rows.
    /// </summary>
    public class DisplayDataDividerRowViewHolder : DisplayDataViewHolder<DividerDisplayData>
    {
        public DisplayDataDividerRowViewHolder(Context context) : base(context)
        {
            Layout.AddView(new View(context));
        }

        public bool ShowLeftBorder { get; private set; }

        /// <summary>
        /// Only records the item's flag; the child view added in the constructor is the same for
        /// every divider.
        /// </summary>
        protected override void Show(DividerDisplayData displayData) => ShowLeftBorder = displayData.ShowLeftBorder;
    }

    /// <summary>
    /// A card still loading: a placeholder in its place.
    /// </summary>
    public class DisplayDataSkeletonCardViewHolder : DisplayDataViewHolder<CardDisplayData>
    {
        /// <summary>
        /// The factory uses this holder for any card whose IsLoading is set. Show does nothing, so
        /// every loading card looks the same.
        /// </summary>
        public DisplayDataSkeletonCardViewHolder(Context context) : base(context)
        {
            Layout.AddView(new ProgressBar(context) { Indeterminate = true });
        }

        protected override void Show(CardDisplayData displayData)
        {
        }
    }

    /// <summary>
    /// A card of elements (the card adapter's default card template).
    /// </summary>
    public class DisplayDataCardViewHolder : BaseCardDisplayDataTemplateViewHolder, IDisplayDataViewHolder
    {
        /// <summary>
        /// Makes its own vertical LinearLayout as the item view. Bind hands the item to the card
        /// template's BindViewHolder as a CardDisplayData, or as null for any other kind.
        /// </summary>
        public DisplayDataCardViewHolder(Context context) : base(new LinearLayout(context) { Orientation = Orientation.Vertical })
        {
        }

        public void Bind(BaseDisplayData displayData) => BindViewHolder(displayData as CardDisplayData);
    }

    /// <summary>
    /// A row with an on/off switch.
    /// </summary>
    public class DisplayDataInputSwitchViewHolder : DisplayDataViewHolder<InputSwitchDisplayData>
    {
        private readonly SwitchListItem _switch;

        public DisplayDataInputSwitchViewHolder(Context context) : base(context)
        {
            _switch = new SwitchListItem(context);
            Layout.AddView(_switch);
        }

        protected override void Show(InputSwitchDisplayData displayData) => _switch.SetUp(displayData);
    }

    /// <summary>
    /// Any other kind of item: its title (or header) in bold, then its text (or body), each on its
    /// own line when it has one.
    /// </summary>
    public class DisplayDataGenericViewHolder : DisplayDataViewHolder<BaseDisplayData>
    {
        public DisplayDataGenericViewHolder(Context context) : base(context)
        {
        }

        protected override void Show(BaseDisplayData displayData)
        {
            // This holder adds its text views on each bind, so the old ones are removed first;
            // otherwise a recycled row would keep texts from earlier items.
            Layout.RemoveAllViews();
            // Picks the pair of texts by the item's concrete type; an unlisted type gives two
            // nulls and an empty row. For example, a GroupAccountFooterDisplayData shows only its
            // Text, in the normal font.
            var (title, text) = displayData switch
            {
                CommunicationCenterMessageDisplayData d => (d.Header, d.Body),
                CommunicationCenterFooterDisplayData d => (d.Title, null),
                DocumentItemDisplayData d => (d.Title, null),
                FutureDocumentsDisplayData d => (d.Title, null),
                PreviousYearDocumentItemDisplayData d => (d.Title, null),
                ViewAllDocumentsDisplayData d => (d.Title, null),
                GroupAccountFooterDisplayData d => (null, d.Text),
                NewBusinessQuoteSummaryHeaderDisplayData d => (d.Header, null),
                NewBusinessQuoteTitleValueDisplayData d => (d.Title, null),
                _ => ((string)null, (string)null)
            };
            if (!string.IsNullOrEmpty(title))
                AddText(FontStyle.Bold).Text = title;
            if (!string.IsNullOrEmpty(text))
                AddText().Text = text;
        }
    }
}
