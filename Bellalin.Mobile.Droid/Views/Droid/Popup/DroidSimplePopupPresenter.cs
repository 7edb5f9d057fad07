/*
 * Turns popup view models into AlertDialogs built on the top activity that MvvmCross reports. Each
 * kind of popup keeps its dialog in its own field, and showing that kind again first dismisses the
 * old dialog. A button or sheet tap clears the field before its command runs through Run, which
 * skips commands that cannot execute and logs failures instead of rethrowing them. The async
 * progress methods wrap the sync ones in a TaskCompletionSource that completes once the work on
 * the main thread is done.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Widget;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;

using MvvmCross.Platforms.Android;

namespace Bellalin.Mobile.Views.Droid.Popup
{
    /// <summary>
    /// Alerts, element-based alerts, action sheets and the progress indicator as Android dialogs
    /// over the current top activity (the host prints them and answers their buttons). At most one
    /// of each is shown; showing another replaces it. Calls from any thread run on the main thread.
    /// </summary>
    public class DroidSimplePopupPresenter : ISimplePopupPresenter
    {
        /// <summary>
        /// The shown plain alert, or null. Like the three fields below, it is read and written only
        /// on the main thread, inside UiThread.Run or in dialog click handlers.
        /// </summary>
        private AlertDialog _alert;
        private AlertDialog _elementAlert;
        private AlertDialog _progress;
        private AlertDialog _sheet;

        /// <summary>
        /// Resolved again on every show, so a dialog goes on whichever activity is on top at that
        /// moment. It throws if no IMvxAndroidCurrentTopActivity is registered or no activity is
        /// shown, and it is virtual so a subclass can supply the host another way.
        /// </summary>
        protected virtual Activity CurrentActivity
        {
            get
            {
                if (global::MvvmCross.Mvx.IoCProvider.TryResolve<IMvxAndroidCurrentTopActivity>(out var top) && top.Activity != null)
                    return top.Activity;
                throw new InvalidOperationException("No activity is shown to put a dialog on");
            }
        }

        public void ShowAlert(AlertViewModel alertViewModel)
        {
            if (alertViewModel == null) throw new ArgumentNullException(nameof(alertViewModel));
            UiThread.Run(() =>
            {
                // Dismissing first keeps at most one plain alert on screen.
                Dismiss(ref _alert);
                var builder = new AlertDialog.Builder(CurrentActivity);
                if (!string.IsNullOrEmpty(alertViewModel.Title))
                    builder.SetTitle(alertViewModel.Title);
                if (!string.IsNullOrEmpty(alertViewModel.Message))
                    builder.SetMessage(alertViewModel.Message);
                // The onClosed callback clears _alert when a button is tapped, so a later show or
                // DismissAlert does not act on a dialog that has already closed.
                AddButtons(builder, alertViewModel.PositiveAction, alertViewModel.NegativeAction, alertViewModel.NeutralAction, () => _alert = null);
                // Back and outside taps do not close the alert. With no actions given it has no
                // buttons and goes away only through DismissAlert.
                builder.SetCancelable(false);
                _alert = builder.Create();
                _alert.Show();
            });
        }

        public void DismissAlert() => UiThread.Run(() => Dismiss(ref _alert));

        public void ShowElementBasedAlert(ElementBasedAlertViewModel alertViewModel)
        {
            if (alertViewModel == null) throw new ArgumentNullException(nameof(alertViewModel));
            UiThread.Run(() =>
            {
                Dismiss(ref _elementAlert);
                var activity = CurrentActivity;
                var content = new LinearLayout(activity) { Orientation = Orientation.Vertical };
                var factory = new ElementDetailsViewFactory(true);
                foreach (var element in alertViewModel.ElementViewModels ?? Enumerable.Empty<Bellalin.Mobile.Presentation.Elements.ElementViewModel>())
                {
                    var view = factory.CreateView(activity, element);
                    // The factory may return null for an element it has no view for; such elements
                    // are left out of the content.
                    if (view != null)
                        content.AddView(view);
                }
                var builder = new AlertDialog.Builder(activity);
                builder.SetView(content);
                AddButtons(builder, alertViewModel.PositiveAction, alertViewModel.NegativeAction, alertViewModel.NeutralAction, () => _elementAlert = null);
                builder.SetCancelable(false);
                _elementAlert = builder.Create();
                _elementAlert.Show();
            });
        }

        public void DismissElementBasedAlert() => UiThread.Run(() => Dismiss(ref _elementAlert));

        public void ShowSheet(SheetViewModel sheetViewModel)
        {
            if (sheetViewModel == null) throw new ArgumentNullException(nameof(sheetViewModel));
            UiThread.Run(() =>
            {
                Dismiss(ref _sheet);
                // Options with no OptionAction are dropped before the item list is built, so the
                // tapped index e.Which points into this filtered list. For example, with [A, null,
                // C] the list is [A, C], and tapping the second row runs C.
                var options = (sheetViewModel.SheetOptions ?? Enumerable.Empty<SheetOptionViewModel>()).Where(o => o?.OptionAction != null).ToList();
                var builder = new AlertDialog.Builder(CurrentActivity);
                builder.SetItems(options.Select(o => o.OptionAction.Item1).ToArray(), (sender, e) =>
                {
                    // The field is cleared before the command runs, as with alert buttons. A sheet
                    // closed by back or an outside tap keeps its field until the next ShowSheet
                    // clears it.
                    _sheet = null;
                    Run(options[e.Which].OptionAction.Item2);
                });
                builder.SetCancelable(true);
                _sheet = builder.Create();
                _sheet.Show();
            });
        }

        public void ShowProgress(string message)
        {
            UiThread.Run(() =>
            {
                // A progress dialog already on screen only gets its message changed, so repeated
                // calls never stack dialogs.
                if (_progress != null && _progress.IsShowing)
                {
                    _progress.SetMessage(message);
                    return;
                }
                var builder = new AlertDialog.Builder(CurrentActivity);
                builder.SetMessage(message);
                builder.SetCancelable(false);
                _progress = builder.Create();
                _progress.Show();
            });
        }

        public void DismissProgress(Action onDismissed = null)
        {
            UiThread.Run(() =>
            {
                Dismiss(ref _progress);
                // Runs after the dismiss on the main thread; DismissProgressAsync relies on this
                // to complete its task.
                onDismissed?.Invoke();
            });
        }

        public Task ShowProgressAsync(string message)
        {
            // RunContinuationsAsynchronously keeps awaiting code from running inline inside
            // TrySetResult on the main thread.
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            UiThread.Run(() =>
            {
                try
                {
                    // Here the code is already on the main thread, so the inner UiThread.Run runs
                    // at once. The result is set only after the dialog is shown, and a throw from
                    // CurrentActivity faults the task.
                    ShowProgress(message);
                    done.TrySetResult(true);
                }
                catch (Exception e)
                {
                    done.TrySetException(e);
                }
            });
            return done.Task;
        }

        public Task DismissProgressAsync()
        {
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            // The task completes only after the progress dialog has been dismissed on the main
            // thread.
            DismissProgress(() => done.TrySetResult(true));
            return done.Task;
        }

        private static void AddButtons(AlertDialog.Builder builder, Tuple<string, IAsyncCommand> positive, Tuple<string, IAsyncCommand> negative,
            Tuple<string, IAsyncCommand> neutral, Action onClosed)
        {
            // Each button is added only when its tuple is present, with Item1 as its label. Its
            // handler clears the owning field before the command starts.
            if (positive != null)
                builder.SetPositiveButton(positive.Item1, (s, e) => { onClosed(); Run(positive.Item2); });
            if (negative != null)
                builder.SetNegativeButton(negative.Item1, (s, e) => { onClosed(); Run(negative.Item2); });
            if (neutral != null)
                builder.SetNeutralButton(neutral.Item1, (s, e) => { onClosed(); Run(neutral.Item2); });
        }

        private static void Run(IAsyncCommand command)
        {
            // CanExecute is checked with a null parameter; a command that refuses it is skipped
            // silently.
            if (command == null || !command.CanExecute(null))
                return;
            // The task is not awaited, so the dialog does not wait for the action. If it fails,
            // the continuation writes the innermost exception to standard error instead of letting
            // it surface.
            command.ExecuteAsync().ContinueWith(t => Console.Error.WriteLine("Bellalin: dialog action failed: " + t.Exception?.GetBaseException()),
                TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Takes the field by ref so it can both close the dialog, if it is showing, and null the
        /// caller's field in one call.
        /// </summary>
        private static void Dismiss(ref AlertDialog dialog)
        {
            if (dialog != null && dialog.IsShowing)
                dialog.Dismiss();
            dialog = null;
        }
    }
}
