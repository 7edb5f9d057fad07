// The host runner's commands: each acts on the current screen as a user would.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Text.Method;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace AndroidHost
{
    public class Commands
    {
        readonly InProcessActivityHost _host;

        public Commands(InProcessActivityHost host)
        {
            _host = host;
        }

        /// <summary>Splits off the first argument; a quoted one may hold spaces ("Log in").</summary>
        static (string First, string Remainder) FirstArgument(string text)
        {
            text = text.Trim();
            if (text.StartsWith("\""))
            {
                var end = text.IndexOf('"', 1);
                if (end > 0)
                    return (text.Substring(1, end - 1), text.Substring(end + 1).Trim());
            }
            var parts = text.Split(' ', 2);
            return (parts[0], parts.Length > 1 ? parts[1].Trim() : string.Empty);
        }

        public void Run(string line)
        {
            var parts = line.Split(' ', 2);
            var rest = parts.Length > 1 ? parts[1].Trim() : string.Empty;
            switch (parts[0])
            {
                case "screen":
                    break;
                case "tap":
                    Tap(rest);
                    break;
                case "type":
                    Type(rest);
                    break;
                case "item":
                    Item(rest);
                    break;
                case "menu":
                    var itemId = rest == "up" || rest == "home" ? HostMenu.HomeId : MenuItemTitled(FirstArgument(rest).First) ?? ResourceLookup.IdOf(rest);
                    if (!_host.SelectMenuItem(itemId))
                        throw new ArgumentException($"no menu item {rest}");
                    break;
                case "back":
                    _host.Back();
                    break;
                case "dialog":
                    var dialog = _host.DialogsOf(_host.TopActivity).LastOrDefault() ?? throw new InvalidOperationException("no dialog is shown");
                    _host.Execute(() =>
                    {
                        if (!dialog.PerformClickByText(rest))
                            throw new ArgumentException($"the dialog has no button {rest}");
                    });
                    break;
                case "open":
                    _host.Launch(new Intent(Intent.ActionView, Android.Net.Uri.Parse(rest)));
                    break;
                case "push":
                    var data = new Bundle();
                    foreach (var pair in rest.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                    {
                        var keyValue = pair.Split('=', 2);
                        data.PutString(keyValue[0], keyValue.Length > 1 ? keyValue[1] : string.Empty);
                    }
                    var extras = new Bundle();
                    extras.PutBundle("NotificationData", data);
                    _host.LaunchMainActivity(extras);
                    break;
                case "silent-push":
                    var message = new Dictionary<string, string>();
                    foreach (var pair in rest.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                        message[pair.Split('=', 2)[0]] = pair.Contains('=') ? pair.Split('=', 2)[1] : string.Empty;
                    // The push service hands a data message to the app's messaging service.
                    _host.Execute(() => new Bellalin.Mobile.Components.Notifications.Push.Droid.PushMessagingService().OnMessageReceived(message));
                    break;
                case "permission":
                    // The user answers the system's dialog (a permission, battery optimisation).
                    if (rest != "allow" && rest != "deny")
                        throw new ArgumentException("permission allow|deny");
                    _host.AnswerSystemRequest(rest == "allow");
                    break;
                case "fingerprint":
                    // The device's fingerprint sensor: an enrolled finger (match) or another one (nomatch).
                    if (rest != "match" && rest != "nomatch")
                        throw new ArgumentException("fingerprint match|nomatch");
                    var touched = false;
                    _host.Execute(() => touched = AndroidX.Biometric.BiometricPrompt.Touch(rest == "match"));
                    if (!touched)
                        throw new InvalidOperationException("no fingerprint prompt is shown");
                    break;
                case "store":
                    // The store's part: it now offers this version code of the app (`store version N`).
                    var version = rest.Split(' ');
                    if (version.Length != 2 || version[0] != "version")
                        throw new ArgumentException("store version N");
                    AppStore.Offer(ActivityThread.PackageName, long.Parse(version[1]));
                    break;
                case "wait":
                    // Time passing on the device, e.g. wait 30s, wait 10m.
                    _host.Execute(() => Looper.MainLooper.PassTime(Duration(rest)));
                    break;
                default:
                    throw new ArgumentException($"unknown command {parts[0]}");
            }
        }

        /// <summary>The id of the shown menu item with this title (the options menu and the action
        /// bar's toolbar).</summary>
        int? MenuItemTitled(string title)
        {
            var top = _host.TopActivity;
            if (top == null)
                return null;
            var menus = new[] { _host.Instrumentation.GetOptionsMenu(top), (top as AndroidX.AppCompat.App.AppCompatActivity)?.SupportActionBar?.Toolbar?.Menu };
            return menus.OfType<HostMenu>().SelectMany(m => m.Items).FirstOrDefault(i => i.IsVisible && i.TitleFormatted?.ToString() == title)?.ItemId;
        }

        static TimeSpan Duration(string text)
        {
            var unit = text.Length > 0 ? text[text.Length - 1] : ' ';
            if (!double.TryParse(text.TrimEnd('s', 'm', 'h'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var value))
                throw new ArgumentException("wait N[s|m|h]");
            return unit == 'h' ? TimeSpan.FromHours(value) : unit == 'm' ? TimeSpan.FromMinutes(value) : TimeSpan.FromSeconds(value);
        }

        void Tap(string rest)
        {
            var (target, more) = FirstArgument(rest);
            var index = more.Length > 0 ? int.Parse(more) : 0;
            // A link in a shown page, tapped by its text: the page navigates to it.
            var page = ScreenPrinter.Roots(_host).SelectMany(Visible).OfType<Android.Webkit.WebView>()
                .FirstOrDefault(w => ScreenPrinter.PageLinks(w).Any(l => string.Equals(l.Text, target, StringComparison.OrdinalIgnoreCase)));
            if (page != null)
            {
                var href = ScreenPrinter.PageLinks(page).Where(l => string.Equals(l.Text, target, StringComparison.OrdinalIgnoreCase)).ElementAt(index).Href;
                _host.Execute(() => page.Navigate(href));
                return;
            }
            var view = Find(target, index);
            // A touch on a text whose links are live (LinkMovementMethod) lands on its first link.
            if (view is TextView linked && linked.MovementMethod is LinkMovementMethod && linked.ClickableSpans.Count > 0)
            {
                _host.Execute(() => linked.ClickableSpans[0].OnClick(linked));
                return;
            }
            // As a touch does: the innermost clickable view under the finger takes the click.
            for (var touched = view; touched != null; touched = touched.Parent as View)
                if (touched.Clickable)
                {
                    view = touched;
                    break;
                }
            // A disabled view takes the touch and does nothing.
            if (view.Enabled)
                _host.Execute(() => view.PerformClick());
        }

        void Type(string rest)
        {
            var (target, text) = FirstArgument(rest);
            var field = FindField(target);
            _host.Execute(() => field.TypeText(text));
        }

        /// <summary>A text field by id name, else the field whose hint is the given text, else the
        /// first field after a label showing that text.</summary>
        EditText FindField(string target)
        {
            var views = ScreenPrinter.Roots(_host).SelectMany(Visible).ToList();
            var byId = views.FirstOrDefault(v => ScreenPrinter.IdName(v) == target);
            if (byId != null)
                return byId as EditText ?? throw new ArgumentException($"{target} is not a text field");
            var byHint = views.OfType<EditText>().FirstOrDefault(f => string.Equals(f.Hint, target, StringComparison.OrdinalIgnoreCase));
            if (byHint != null)
                return byHint;
            var label = views.FindIndex(v => v is TextView t && !(v is EditText) && string.Equals(t.Text?.Trim(), target, StringComparison.OrdinalIgnoreCase));
            return (label < 0 ? null : views.Skip(label + 1).OfType<EditText>().FirstOrDefault())
                ?? throw new ArgumentException($"no text field {target}");
        }

        void Item(string rest)
        {
            var args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var list = Find(args[0], 0);
            var index = int.Parse(args[1]);
            var items = ScreenPrinter.ItemViews(list).ToList();
            if (index < 0 || index >= items.Count)
                throw new ArgumentException($"{args[0]} has {items.Count} items");
            var item = items[index];
            if (args.Length > 2)
            {
                var child = Visible(item).FirstOrDefault(v => ScreenPrinter.IdName(v) == args[2]) ?? throw new ArgumentException($"item {index} has no {args[2]}");
                _host.Execute(() => child.PerformClick());
            }
            else if (list is AdapterView adapterView)
                _host.Execute(() => adapterView.PerformItemClick(item, index, index));
            else
                _host.Execute(() => item.PerformClick());
        }

        /// <summary>The index-th visible view with that id name, or else showing that text.</summary>
        View Find(string idName, int index)
        {
            var views = ScreenPrinter.Roots(_host).SelectMany(Visible).ToList();
            var matches = views.Where(v => ScreenPrinter.IdName(v) == idName).ToList();
            if (matches.Count == 0)
                matches = views.Where(v => v is TextView t && string.Equals(t.Text?.Trim(), idName, StringComparison.OrdinalIgnoreCase)
                    || v is CompoundButton box && (ScreenPrinter.TextOf(v) == idName || (box.Checked ? "[x]" : "[ ]") == idName)).ToList();
            if (index >= matches.Count)
                throw new ArgumentException(matches.Count == 0 ? $"no visible view {idName}" : $"only {matches.Count} views {idName}");
            // A shown dialog takes the touch: a view behind it is not reached.
            var dialog = _host.DialogsOf(_host.TopActivity).LastOrDefault(d => d.IsShowing);
            if (dialog != null && (dialog.ContentView == null || !Visible(dialog.ContentView).Contains(matches[index])))
                throw new InvalidOperationException($"the dialog is in the way of {idName}");
            return matches[index];
        }

        static IEnumerable<View> Visible(View root) => ScreenPrinter.Walk(root).Select(w => w.View);
    }
}
