/*
 * Turns a product's status and information view models into a flat list of rows, built once when
 * the adapter is made. Each row pairs a view type with the object it shows. Every row uses the
 * same holder class, which gets its view type at creation and, on each bind, clears its vertical
 * layout and builds child views for its object. Expandable sections keep an open or closed flag in
 * the holder and rebuild themselves on a tap. Commands on rows, items, links and buttons all go
 * through the holder's Run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using Bellalin.Mobile.Presentation.Details.ViewModels.Status;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Models;
using Bellalin.Mobile.ViewModels.Support.Products.Details.Status;

namespace Bellalin.Mobile.Presentation.Droid.Details
{
    /// <summary>
    /// The rows of a product detail list: the status (progress, action, messages), the
    /// information sections, the contact-us block and the footer of buttons. CreateViewList
    /// decides the rows (a view type and the object it shows); subclasses may lay them out
    /// differently. Rows are built in code.
    /// </summary>
    public class DetailsAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The kinds of row and the object each shows.
        /// </summary>
        public enum ViewType
        {
            /// <summary>A DetailsStatusViewModel.</summary>
            Status,
            /// <summary>A heading text (string).</summary>
            InformationHeading,
            /// <summary>A DetailsInformationItemViewModel.</summary>
            InformationItem,
            /// <summary>A DetailsInformationSectionViewModel shown whole: header and items.</summary>
            InformationSectionExpanded,
            /// <summary>A section (or its DetailsInformationSectionHeaderViewModel) that opens on a tap.</summary>
            InformationSectionExpandable,
            /// <summary>As InformationSectionExpandable, under one shared header.</summary>
            InformationSectionExpandableUsingOneHeader,
            /// <summary>A separator line (the object is ignored).</summary>
            RelativeLineSeperatior,
            /// <summary>A DetailsInformationContactUsViewModel.</summary>
            ContactUs,
            /// <summary>A DetailsInformationCallToActionFooterViewModel.</summary>
            CallToActionFooter,
        }

        /// <summary>
        /// Set once by the constructor; the adapter itself never replaces it or notifies the list
        /// of changes.
        /// </summary>
        private readonly IList<KeyValuePair<ViewType, object>> _rows;

        public DetailsAdapter(Context context, DetailsStatusViewModel statusViewModel, DetailsInformationViewModel informationViewModel)
        {
            Context = context;
            // CreateViewList is virtual and called from this constructor, so an override runs
            // before the subclass's own constructor body and cannot rely on fields that body sets.
            // A null information view model gives no contact block, sections or footer. Null
            // sections are dropped here, and a null result from an override becomes an empty list.
            _rows = CreateViewList(statusViewModel,
                        informationViewModel?.ContactUsViewModel,
                        informationViewModel?.Sections?.Where(s => s != null).ToList() ?? new List<DetailsInformationSectionViewModel>(),
                        informationViewModel?.Footer)
                    ?? new List<KeyValuePair<ViewType, object>>();
        }

        public Context Context { get; }

        public IList<KeyValuePair<ViewType, object>> Rows => _rows;

        public override int ItemCount => _rows.Count;

        /// <summary>
        /// The enum value serves as the Android view type, and OnCreateViewHolder casts it back, so
        /// each holder is made for exactly one kind of row.
        /// </summary>
        public override int GetItemViewType(int position) => (int)_rows[position].Key;

        /// <summary>
        /// The rows in order: the status (when there is one), one row per section (expander
        /// sections open on a tap, the others show whole), then the contact-us block and the
        /// footer when present.
        /// </summary>
        protected virtual IList<KeyValuePair<ViewType, object>> CreateViewList(DetailsStatusViewModel statusViewModel,
            DetailsInformationContactUsViewModel contactUsViewModel,
            IList<DetailsInformationSectionViewModel> sections,
            DetailsInformationCallToActionFooterViewModel footerViewModel)
        {
            var rows = new List<KeyValuePair<ViewType, object>>();

            if (statusViewModel != null)
            {
                rows.Add(new KeyValuePair<ViewType, object>(ViewType.Status, statusViewModel));
            }

            // Each section must be non-null here; the constructor passes a list with nulls
            // removed.
            foreach (var section in sections ?? new List<DetailsInformationSectionViewModel>())
            {
                // For example, an Expander section whose header type is ExpandableUsingOneHeader
                // gives InformationSectionExpandableUsingOneHeader. An Expander with any other
                // header, or no header, gives InformationSectionExpandable, and any other section
                // type gives InformationSectionExpanded.
                var type = section.SectionType == DetailsInformationSectionType.Expander
                    ? section.Header?.HeaderType == DetailsInformationSectionHeaderType.ExpandableUsingOneHeader
                        ? ViewType.InformationSectionExpandableUsingOneHeader
                        : ViewType.InformationSectionExpandable
                    : ViewType.InformationSectionExpanded;
                rows.Add(new KeyValuePair<ViewType, object>(type, section));
            }

            if (contactUsViewModel != null)
            {
                rows.Add(new KeyValuePair<ViewType, object>(ViewType.ContactUs, contactUsViewModel));
            }

            if (footerViewModel != null)
            {
                rows.Add(new KeyValuePair<ViewType, object>(ViewType.CallToActionFooter, footerViewModel));
            }

            return rows;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Every view type gets the same holder over an empty vertical LinearLayout; the view
            // type decides what Show draws.
            return new DetailsRowViewHolder(new LinearLayout(parent.Context) { Orientation = Orientation.Vertical }, (ViewType)viewType);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var row = (DetailsRowViewHolder)holder;
            row.Bind(_rows[position].Value);
        }

        /// <summary>
        /// One row of the list; its item view's children are rebuilt on each bind.
        /// </summary>
        public class DetailsRowViewHolder : RecyclerView.ViewHolder
        {
            private bool _expanded;

            public DetailsRowViewHolder(LinearLayout itemView, ViewType viewType) : base(itemView)
            {
                Type = viewType;
            }

            public ViewType Type { get; }

            public object Item { get; private set; }

            private LinearLayout Layout => (LinearLayout)ItemView;

            private Context Context => ItemView.Context;

            public void Bind(object item)
            {
                Item = item;
                // Each bind starts collapsed, so a recycled holder does not carry over the open
                // state of the section it showed before.
                _expanded = false;
                Show();
            }

            private void Show()
            {
                // All children are rebuilt on every call, both from Bind and from a tap on an
                // expandable section, so nothing added by an earlier call survives.
                Layout.RemoveAllViews();
                ItemView.ContentDescription = null;

                switch (Type)
                {
                    case ViewType.Status:
                        ShowStatus(Item as DetailsStatusViewModel);
                        break;
                    case ViewType.InformationHeading:
                        // A heading row accepts either a plain string or a section header view
                        // model, in which case the header's Title is shown.
                        AddText(Item as string ?? (Item as DetailsInformationSectionHeaderViewModel)?.Title, FontStyle.Bold);
                        break;
                    case ViewType.InformationItem:
                        ShowItem(Item as DetailsInformationItemViewModel);
                        break;
                    case ViewType.InformationSectionExpanded:
                        ShowSection(Item as DetailsInformationSectionViewModel, true);
                        break;
                    case ViewType.InformationSectionExpandable:
                    case ViewType.InformationSectionExpandableUsingOneHeader:
                        // The row's object may be a section or only a header. For a header,
                        // section is null, so only its title is drawn and no items follow.
                        ShowSection(Item as DetailsInformationSectionViewModel, _expanded, Item as DetailsInformationSectionHeaderViewModel);
                        break;
                    case ViewType.RelativeLineSeperatior:
                        Layout.AddView(new View(Context));
                        break;
                    case ViewType.ContactUs:
                        ShowContactUs(Item as DetailsInformationContactUsViewModel);
                        break;
                    case ViewType.CallToActionFooter:
                        ShowFooter(Item as DetailsInformationCallToActionFooterViewModel);
                        break;
                }
            }

            private void ShowStatus(DetailsStatusViewModel status)
            {
                if (status == null)
                {
                    return;
                }

                var progress = status.ProgressViewModel;
                if (progress != null)
                {
                    AddText(progress.Title, FontStyle.Bold);
                    // Progress is a fraction clamped to 0..1 and scaled to the bar's 0..100; for
                    // example, 0.456 gives 46, 1.3 gives 100 and -0.2 gives 0.
                    var bar = new ProgressBar(Context) { Max = 100, Progress = (int)Math.Round(Math.Max(0f, Math.Min(1f, progress.Progress)) * 100) };
                    Layout.AddView(bar);
                    var labels = new LinearLayout(Context) { Orientation = Orientation.Horizontal };
                    labels.AddView(new TextView(Context) { Text = progress.StartLabel });
                    labels.AddView(new TextView(Context) { Text = progress.EndLabel });
                    Layout.AddView(labels);
                }

                // The high priority message comes first, in bold, followed by the low priority one
                // in the normal font. Either may be null and is then skipped.
                AddMessage(status.HighPriorityMessage, FontStyle.Bold);
                AddMessage(status.LowPriorityMessage, FontStyle.Normal);

                var action = status.CallToActionViewModel;
                if (action != null)
                {
                    AddButton(action.Title, action.CallToActionCommand);
                }
            }

            private void AddMessage(StatusMessage message, FontStyle style)
            {
                if (message == null)
                {
                    return;
                }

                if (!string.IsNullOrEmpty(message.Title))
                {
                    AddText(message.Title, FontStyle.Bold);
                }

                // The message is first added in the given font. When it has an emphasized
                // substring, the text is set again through SetTextWithBoldSections with that
                // substring as its one bold section.
                var text = AddText(message.Message, style);
                if (!string.IsNullOrEmpty(message.MessageEmphasizedSubstring))
                {
                    text.SetTextWithBoldSections(message.Message, new[] { message.MessageEmphasizedSubstring });
                }
            }

            private void ShowSection(DetailsInformationSectionViewModel section, bool showItems, DetailsInformationSectionHeaderViewModel header = null)
            {
                header = header ?? section?.Header;
                if (header != null && !string.IsNullOrEmpty(header.Title))
                {
                    AddText(header.Title, FontStyle.Bold);
                }

                // Expandable rows are clickable even without a section command, since the tap is
                // what opens and closes them.
                var expandable = Type == ViewType.InformationSectionExpandable || Type == ViewType.InformationSectionExpandableUsingOneHeader;
                // Items are drawn only when open; InformationSectionExpanded always passes true.
                // Null items are skipped.
                if (section != null && showItems)
                {
                    foreach (var item in section.InformationItems ?? new List<DetailsInformationItemViewModel>())
                    {
                        if (item != null)
                        {
                            ShowItem(item);
                        }
                    }
                }

                ItemView.Clickable = expandable || section?.SectionClickedCommand != null;
                // Show runs again on every bind and tap, so the handler is removed before it is
                // added. This keeps exactly one subscription, and so one toggle per tap.
                ItemView.Click -= OnRowClick;
                ItemView.Click += OnRowClick;
            }

            /// <summary>
            /// On an expandable row, a tap flips the flag and redraws before the section's command
            /// runs. A row whose object is only a header has no section command to run.
            /// </summary>
            private void OnRowClick(object sender, EventArgs e)
            {
                if (Type == ViewType.InformationSectionExpandable || Type == ViewType.InformationSectionExpandableUsingOneHeader)
                {
                    _expanded = !_expanded;
                    Show();
                }

                if (Item is DetailsInformationSectionViewModel section)
                {
                    Run(section.SectionClickedCommand);
                }
            }

            private void ShowItem(DetailsInformationItemViewModel item)
            {
                if (item == null)
                {
                    return;
                }

                var row = new LinearLayout(Context) { Orientation = Orientation.Vertical };
                var title = new TextView(Context) { Text = item.Title, ContentDescription = item.AccessibilityIdentifiers?.TitleIdentifier };
                // Header and SuperTitle items get a bold title; all other item types get the
                // normal font.
                title.SetFont(item.ItemType == DetailsInformationItemType.Header || item.ItemType == DetailsInformationItemType.SuperTitle ? FontStyle.Bold : FontStyle.Normal);
                row.AddView(title);

                // Value is checked only for null, so an empty string still adds an empty line.
                if (item.Value != null)
                {
                    row.AddView(new TextView(Context) { Text = item.Value, ContentDescription = item.AccessibilityIdentifiers?.ValueIdentifier });
                }

                if (!string.IsNullOrEmpty(item.TitleTwo))
                {
                    row.AddView(new TextView(Context) { Text = item.TitleTwo });
                }

                // The second value becomes a link when the item has a link command. When there is
                // no second value, a CustomLink item turns its title into the link instead.
                if (!string.IsNullOrEmpty(item.ValueTwo))
                {
                    var second = new TextView(Context);
                    if (item.LinkClickedCommand != null)
                    {
                        second.SetUpClickableTextView(item.ValueTwo, item.ValueTwo, item.LinkClickedCommand);
                    }
                    else
                    {
                        second.Text = item.ValueTwo;
                    }

                    row.AddView(second);
                }
                else if (item.LinkClickedCommand != null && item.ItemType == DetailsInformationItemType.CustomLink)
                {
                    title.SetUpClickableTextView(item.Title, item.Title, item.LinkClickedCommand);
                }

                // The item's own tap runs its section command, separately from the row-level tap
                // handled by OnRowClick.
                if (item.SectionClickedCommand != null)
                {
                    row.Clickable = true;
                    row.Click += (sender, e) => Run(item.SectionClickedCommand);
                }

                Layout.AddView(row);
            }

            private void ShowContactUs(DetailsInformationContactUsViewModel contactUs)
            {
                if (contactUs == null)
                {
                    return;
                }

                AddText(contactUs.Message, FontStyle.Normal);
                var link = new TextView(Context);
                // The link text is clickable only when there is a contact command; without one it
                // is shown as plain text.
                if (contactUs.ContactCommand != null)
                {
                    link.SetUpClickableTextView(contactUs.LinkText, contactUs.LinkText, contactUs.ContactCommand);
                }
                else
                {
                    link.Text = contactUs.LinkText;
                }

                Layout.AddView(link);
            }

            private void ShowFooter(DetailsInformationCallToActionFooterViewModel footer)
            {
                // A null footer or list adds nothing. Null actions are skipped, and every other
                // action becomes one button, in list order.
                foreach (var action in footer?.CallToActionList ?? new List<DetailsCallToActionFooterItemViewModel>())
                {
                    if (action != null)
                    {
                        AddButton(action.Title, action.CallToActionCommand);
                    }
                }
            }

            private TextView AddText(string text, FontStyle style)
            {
                var label = new TextView(Context);
                label.SetTextAndFont(text, style);
                // Empty text hides the label, so a missing title or message takes no space.
                label.Visibility = string.IsNullOrEmpty(text) ? ViewStates.Gone : ViewStates.Visible;
                Layout.AddView(label);
                return label;
            }

            private void AddButton(string title, ICommand command)
            {
                // A button without a command is disabled, and Run also ignores a null command.
                var button = new Button(Context) { Text = title, Enabled = command != null };
                button.Click += (sender, e) => Run(command);
                Layout.AddView(button);
            }

            /// <summary>
            /// Does nothing without a command or when CanExecute(null) is false. Async commands are
            /// started through ExecuteAsync without being awaited; others run through
            /// Execute(null).
            /// </summary>
            private static void Run(ICommand command)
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
    }
}
