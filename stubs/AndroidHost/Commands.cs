// The host runner's commands: each acts on the current screen as a user would.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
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
                    var itemId = rest == "up" || rest == "home" ? HostMenu.HomeId : ResourceLookup.IdOf(rest);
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
                default:
                    throw new ArgumentException($"unknown command {parts[0]}");
            }
        }

        void Tap(string rest)
        {
            var args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var index = args.Length > 1 ? int.Parse(args[1]) : 0;
            var view = Find(args[0], index);
            _host.Execute(() => view.PerformClick());
        }

        void Type(string rest)
        {
            var parts = rest.Split(' ', 2);
            if (!(Find(parts[0], 0) is TextView field))
                throw new ArgumentException($"{parts[0]} is not a text field");
            _host.Execute(() => field.TypeText(parts.Length > 1 ? parts[1] : string.Empty));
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

        View Find(string idName, int index)
        {
            var matches = ScreenPrinter.Roots(_host).SelectMany(Visible).Where(v => ScreenPrinter.IdName(v) == idName).ToList();
            if (index >= matches.Count)
                throw new ArgumentException(matches.Count == 0 ? $"no visible view {idName}" : $"only {matches.Count} views {idName}");
            return matches[index];
        }

        static IEnumerable<View> Visible(View root) => ScreenPrinter.Walk(root).Select(w => w.View);
    }
}
