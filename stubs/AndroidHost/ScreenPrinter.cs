// Prints the current screen: activity (and fragments), toolbar title, every visible view in tree
// order as `id-name  Type  "text"` (list items indented under their list), dialogs on top.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Android.App;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;

namespace AndroidHost
{
    public class ScreenPrinter
    {
        readonly InProcessActivityHost _host;
        readonly TextWriter _out;

        public ScreenPrinter(InProcessActivityHost host, TextWriter output)
        {
            _host = host;
            _out = output;
        }

        public void Print()
        {
            var activity = _host.TopActivity;
            if (activity == null)
            {
                _out.WriteLine("== (app closed)");
                return;
            }
            var fragments = activity is FragmentActivity fragmentActivity
                ? fragmentActivity.SupportFragmentManager.Fragments.Where(f => f.IsVisible).Select(f => TypeName(f.GetType())).ToList()
                : new List<string>();
            _out.WriteLine("== " + TypeName(activity.GetType()) + (fragments.Count > 0 ? " [" + string.Join(", ", fragments) + "]" : string.Empty));
            var title = (activity as AppCompatActivity)?.SupportActionBar?.Title ?? activity.Title;
            if (!string.IsNullOrEmpty(title))
                _out.WriteLine("   title: \"" + title + "\"");
            if (_host.PendingSystemRequest != null)
                _out.WriteLine("   [system] \"" + _host.PendingSystemRequest.Text + "\" buttons: allow | deny");
            foreach (var dialog in _host.DialogsOf(activity).Where(d => d.IsShowing).Reverse())
            {
                _out.WriteLine("   [dialog] \"" + dialog.Title + "\" \"" + dialog.MessageText + "\" buttons: " + string.Join(" | ", dialog.ButtonTexts.Where(b => !string.IsNullOrEmpty(b)))
                    + ((dialog as Android.App.AlertDialog)?.Items.Count > 0 ? " items: " + string.Join(" | ", ((Android.App.AlertDialog)dialog).Items) : string.Empty));
                if (dialog.ContentView != null)
                    PrintTree(dialog.ContentView, "     ");
            }
            PrintTree(activity.Window.DecorView, "   ");
        }

        /// <summary>Prints the tree; a list item's first line starts with its index ([0], [1], …),
        /// the N that `item LIST N` takes.</summary>
        void PrintTree(View root, string indent)
        {
            string itemMark = null;
            var itemDepth = 0;
            foreach (var (view, depth) in Walk(root))
            {
                if (itemMark != null && depth < itemDepth)
                    itemMark = null;
                if (view.Parent is View list && (list is RecyclerView || list is AdapterView))
                {
                    itemMark = "[" + ItemViews(list).ToList().IndexOf(view) + "] ";
                    itemDepth = depth;
                }
                var id = IdName(view);
                var text = TextOf(view);
                if (id == null && text == null)
                    continue;
                _out.WriteLine($"{indent}{new string(' ', depth * 2)}{itemMark}{id ?? "-"}  {TypeName(view.GetType())}{(text == null ? string.Empty : "  \"" + text + "\"")}");
                itemMark = null;
                if (view is WebView page && page.LoadedData != null)
                {
                    _out.WriteLine($"{indent}{new string(' ', depth * 2 + 2)}page  \"{PageText(page.LoadedData)}\"");
                    foreach (var (linkText, href) in PageLinks(page))
                        _out.WriteLine($"{indent}{new string(' ', depth * 2 + 2)}link  \"{linkText}\" -> {href}");
                }
            }
        }

        /// <summary>The text a page shows (its HTML without the markup).</summary>
        static string PageText(string html) =>
            WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(Regex.Replace(html, "<(head|script|style)[^>]*>.*?</\\1>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase), "<[^>]+>", " "), "\\s+", " ")).Trim();

        /// <summary>The links of the page a WebView shows: their text and address, in page order.</summary>
        public static IEnumerable<(string Text, string Href)> PageLinks(WebView page) =>
            Regex.Matches(page.LoadedData ?? string.Empty, "<a\\s[^>]*href=\"([^\"]*)\"[^>]*>(.*?)</a>", RegexOptions.Singleline | RegexOptions.IgnoreCase)
                .Select(m => (PageText(m.Groups[2].Value), WebUtility.HtmlDecode(m.Groups[1].Value)));

        /// <summary>The visible views under a root in tree order, with the list nesting depth.</summary>
        public static IEnumerable<(View View, int Depth)> Walk(View root, int depth = 0)
        {
            if (root == null || root.Visibility != ViewStates.Visible)
                yield break;
            yield return (root, depth);
            var isList = root is RecyclerView || root is AdapterView;
            if (root is ViewGroup group)
                for (var i = 0; i < group.ChildCount; i++)
                    foreach (var child in Walk(group.GetChildAt(i), isList ? depth + 1 : depth))
                        yield return child;
        }

        public static IEnumerable<View> Roots(InProcessActivityHost host)
        {
            var activity = host.TopActivity;
            if (activity == null)
                yield break;
            foreach (var dialog in host.DialogsOf(activity).Where(d => d.IsShowing && d.ContentView != null).Reverse())
                yield return dialog.ContentView;
            yield return activity.Window.DecorView;
        }

        public static IEnumerable<View> ItemViews(View list)
        {
            if (list is ViewGroup group)
                for (var i = 0; i < group.ChildCount; i++)
                    if (group.GetChildAt(i).Visibility == ViewStates.Visible)
                        yield return group.GetChildAt(i);
        }

        /// <summary>A type's name as C# writes it (NavigationHubView&lt;AppNavigationHubViewModel&gt;).</summary>
        public static string TypeName(System.Type type) =>
            !type.IsGenericType ? type.Name : type.Name.Substring(0, type.Name.IndexOf('`')) + "<" + string.Join(", ", type.GetGenericArguments().Select(TypeName)) + ">";

        public static string IdName(View view) => view.Id > 0 ? ResourceLookup.NameOfId(view.Id) : null;

        /// <summary>What the view shows: a check box its state, [x] or [ ], before its text.</summary>
        public static string TextOf(View view)
        {
            switch (view)
            {
                case CompoundButton toggle:
                    return (toggle.Checked ? "[x]" : "[ ]") + (string.IsNullOrEmpty(toggle.Text) ? string.Empty : " " + toggle.Text);
                case EditText field when string.IsNullOrEmpty(field.Text):
                    return string.IsNullOrEmpty(field.Hint) ? "" : "(" + field.Hint + ")";
                case Android.Gms.Maps.MapFrame map:
                    return map.Description;
                case TextView textView:
                    return string.IsNullOrEmpty(textView.Text) ? null : textView.Text.Replace("\n", "\\n");
                case WebView webView:
                    return webView.Url;
                default:
                    return null;
            }
        }
    }
}
