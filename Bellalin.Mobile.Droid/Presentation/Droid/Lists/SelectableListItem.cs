/*
 * Builds a horizontal row of title, detail text and icon once, in code, and each SetUp call then
 * decides whether the detail or the icon shows and replaces the row's command. The click handler
 * is attached once, in Initialise, and looks up the current command at tap time, so calling SetUp
 * again on a reused row never stacks handlers. Whether the row is enabled is read from CanExecute
 * only when SetUp runs.
 */
using System;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.Presentation.Droid.Lists
{
    /// <summary>
    /// A tappable row: a title, then either a detail text (e.g. "Edit") or an icon (e.g. a
    /// chevron) at its end. Tapping anywhere on the row runs its command.
    /// </summary>
    public class SelectableListItem : LinearLayout
    {
        private TextView _title;
        private TextView _detail;
        private ImageView _icon;
        private ICommand _command;

        public SelectableListItem(Context context) : base(context)
        {
            Initialise();
        }

        public SelectableListItem(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialise();
        }

        /// <summary>
        /// This constructor skips Initialise, so the child views are created by the first SetUp
        /// call. Until then, TitleView, DetailView and IconView return null.
        /// </summary>
        public SelectableListItem(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public TextView TitleView => _title;

        public TextView DetailView => _detail;

        public ImageView IconView => _icon;

        public ICommand Command => _command;

        /// <summary>
        /// A row with a detail text at its end (hidden when null or empty).
        /// </summary>
        public void SetUp(string title, ICommand command, string detailText = null)
        {
            Initialise();
            _title.Text = title;
            _detail.Text = detailText;
            _detail.Visibility = string.IsNullOrEmpty(detailText) ? ViewStates.Gone : ViewStates.Visible;
            _icon.Visibility = ViewStates.Gone;
            SetCommand(command);
        }

        /// <summary>
        /// A row with an icon (a drawable resource; 0 for none) at its end.
        /// </summary>
        public void SetUp(string title, ICommand command, int iconResource)
        {
            Initialise();
            _title.Text = title;
            _detail.Visibility = ViewStates.Gone;
            if (iconResource != 0)
            {
                _icon.SetImageResource(iconResource);
                _icon.Visibility = ViewStates.Visible;
            }
            else
            {
                _icon.Visibility = ViewStates.Gone;
            }

            SetCommand(command);
        }

        private void SetCommand(ICommand command)
        {
            _command = command;
            // With no command, the row is not clickable but stays enabled. With a command that
            // cannot run at SetUp time, the row is clickable but disabled.
            Clickable = command != null;
            Enabled = command == null || command.CanExecute(null);
        }

        private void OnClick(object sender, EventArgs e)
        {
            // The command is read once, so the CanExecute check and the run use the same instance
            // even if SetUp replaces _command.
            var command = _command;
            if (command == null || !command.CanExecute(null))
            {
                return;
            }

            if (command is IAsyncCommand asyncCommand)
            {
                // Async commands are started and not awaited, so the click returns at once and the
                // task's outcome is not observed here.
                asyncCommand.ExecuteAsync().ConfigureAwait(false);
            }
            else
            {
                command.Execute(null);
            }
        }

        private void Initialise()
        {
            // _title acts as the built flag, so the children are added and Click is subscribed
            // once per instance however often Initialise is called.
            if (_title != null)
            {
                return;
            }

            Orientation = Orientation.Horizontal;
            _title = new TextView(Context);
            _detail = new TextView(Context) { Visibility = ViewStates.Gone };
            _icon = new ImageView(Context) { Visibility = ViewStates.Gone };
            AddView(_title);
            AddView(_detail);
            AddView(_icon);
            Click += OnClick;
        }
    }
}
