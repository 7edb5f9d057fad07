// Stand-in of android.view Menu, MenuItem and MenuInflater (host stand-in, plain): menus built from
// the app's Resources/menu/<name>.xml.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Java.Lang;

namespace Android.Views
{
    [Flags]
    public enum ShowAsAction
    {
        Never = 0,
        IfRoom = 1,
        Always = 2,
        WithText = 4,
        CollapseActionView = 8,
    }

    [Register("android/view/Menu", "", "Android.Views.IMenuInvoker")]
    public interface IMenu : IJavaObject
    {
        bool HasVisibleItems { get; }
        IMenuItem Add(int groupId, int itemId, int order, ICharSequence title);
        IMenuItem Add(ICharSequence title);
        void Clear();
        IMenuItem FindItem(int id);
        IMenuItem GetItem(int index);
        void RemoveItem(int id);
        void SetGroupVisible(int group, bool visible);
        void SetGroupEnabled(int group, bool enabled);
        int Size();
        void Close();
    }

    [Register("android/view/MenuItem", "", "Android.Views.IMenuItemInvoker")]
    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }
        int GroupId { get; }
        int Order { get; }
        ICharSequence TitleFormatted { get; }
        bool IsVisible { get; }
        bool IsEnabled { get; }
        bool IsChecked { get; }
        bool IsCheckable { get; }
        Drawable Icon { get; }
        View ActionView { get; }
        IMenuItem SetTitle(ICharSequence title);
        IMenuItem SetTitle(int title);
        IMenuItem SetVisible(bool visible);
        IMenuItem SetEnabled(bool enabled);
        IMenuItem SetChecked(bool @checked);
        IMenuItem SetCheckable(bool checkable);
        IMenuItem SetIcon(int iconRes);
        IMenuItem SetIcon(Drawable icon);
        IMenuItem SetActionView(View view);
        void SetShowAsAction(ShowAsAction actionEnum);
    }

    public static class IMenuExtensions
    {
        public static IMenuItem Add(this IMenu menu, string title) => menu.Add(new Java.Lang.String(title ?? string.Empty));

        public static IMenuItem Add(this IMenu menu, int groupId, int itemId, int order, string title) =>
            menu.Add(groupId, itemId, order, new Java.Lang.String(title ?? string.Empty));
    }

    public static class IMenuItemExtensions
    {
        public static IMenuItem SetTitle(this IMenuItem item, string title) => item.SetTitle(new Java.Lang.String(title ?? string.Empty));
    }

    /// <summary>A menu that holds its items in order (the options menu an activity fills).
    /// Stand-in only: Android's own class is internal.</summary>
    [Register("android/view/HostMenu", DoNotGenerateAcw = true)]
    public class HostMenu : Java.Lang.Object, IMenu
    {
        /// <summary>android.R.id.home: the toolbar's Up button.</summary>
        public const int HomeId = Android.Resource.Id.Home;

        readonly List<MenuItemImpl> items = new List<MenuItemImpl>();

        public HostMenu(Context context)
        {
            Context = context;
        }

        /// <summary>The menu item that a tap on the toolbar's Up button delivers
        /// (android.R.id.home), or null for another id.</summary>
        public static IMenuItem HomeItem(Context context, int itemId) =>
            itemId == HomeId ? new MenuItemImpl(0, HomeId, 0) { TitleFormatted = new Java.Lang.String("Navigate up") } : null;

        public Context Context { get; }

        /// <summary>The items in order (stand-in only).</summary>
        public IReadOnlyList<IMenuItem> Items => items;

        public bool HasVisibleItems => items.Any(i => i.IsVisible);

        public IMenuItem Add(int groupId, int itemId, int order, ICharSequence title)
        {
            var item = new MenuItemImpl(groupId, itemId, order) { TitleFormatted = title };
            var index = items.FindIndex(i => i.Order > order);
            if (index < 0)
                items.Add(item);
            else
                items.Insert(index, item);
            return item;
        }

        public IMenuItem Add(ICharSequence title) => Add(0, 0, 0, title);

        public void Clear() => items.Clear();

        public IMenuItem FindItem(int id) => items.FirstOrDefault(i => i.ItemId == id);

        public IMenuItem GetItem(int index) => items[index];

        /// <summary>
        /// Removes every item with this id; Android's MenuBuilder removes only the first.
        /// </summary>
        public void RemoveItem(int id) => items.RemoveAll(i => i.ItemId == id);

        public void SetGroupVisible(int group, bool visible)
        {
            foreach (var item in items.Where(i => i.GroupId == group))
                item.SetVisible(visible);
        }

        public void SetGroupEnabled(int group, bool enabled)
        {
            foreach (var item in items.Where(i => i.GroupId == group))
                item.SetEnabled(enabled);
        }

        public int Size() => items.Count;

        /// <summary>
        /// Empty here; Android's MenuBuilder tells its presenters that the menu closed.
        /// </summary>
        public void Close()
        {
        }
    }

    [Register("android/view/MenuItemImpl", DoNotGenerateAcw = true)]
    sealed class MenuItemImpl : Java.Lang.Object, IMenuItem
    {
        public MenuItemImpl(int groupId, int itemId, int order)
        {
            GroupId = groupId;
            ItemId = itemId;
            Order = order;
        }

        public int ItemId { get; }
        public int GroupId { get; }
        public int Order { get; }
        public ICharSequence TitleFormatted { get; set; }
        public bool IsVisible { get; private set; } = true;
        public bool IsEnabled { get; private set; } = true;
        public bool IsChecked { get; private set; }
        public bool IsCheckable { get; private set; }
        public Drawable Icon { get; private set; }
        public View ActionView { get; private set; }
        public ShowAsAction ShowAsAction { get; private set; }

        public IMenuItem SetTitle(ICharSequence title)
        {
            TitleFormatted = title;
            return this;
        }

        public IMenuItem SetTitle(int title) => SetTitle(new Java.Lang.String(ResourceLookup.GetString(title)));

        public IMenuItem SetVisible(bool visible)
        {
            IsVisible = visible;
            return this;
        }

        public IMenuItem SetEnabled(bool enabled)
        {
            IsEnabled = enabled;
            return this;
        }

        /// <summary>
        /// Other items of a single-choice group stay checked here. Android unchecks them when the
        /// group's checkableBehavior is single.
        /// </summary>
        public IMenuItem SetChecked(bool @checked)
        {
            IsChecked = @checked;
            return this;
        }

        public IMenuItem SetCheckable(bool checkable)
        {
            IsCheckable = checkable;
            return this;
        }

        public IMenuItem SetIcon(int iconRes) => SetIcon(iconRes == 0 ? null : new ResourceDrawable(iconRes));

        public IMenuItem SetIcon(Drawable icon)
        {
            Icon = icon;
            return this;
        }

        public IMenuItem SetActionView(View view)
        {
            ActionView = view;
            return this;
        }

        /// <summary>
        /// Stores any value. Android throws IllegalArgumentException when IfRoom and Always are
        /// both set.
        /// </summary>
        public void SetShowAsAction(ShowAsAction actionEnum) => ShowAsAction = actionEnum;

        public override string ToString() => TitleFormatted?.ToString() ?? ResourceLookup.NameOfId(ItemId) ?? "";
    }

    [Register("android/view/MenuInflater", DoNotGenerateAcw = true)]
    public class MenuInflater : Java.Lang.Object
    {
        public MenuInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        /// <summary>Adds the items of Resources/menu/&lt;name&gt;.xml to the menu (item id, title,
        /// visible, enabled, checkable, checked, icon, showAsAction, orderInCategory; groups).</summary>
        public virtual void Inflate(int menuRes, IMenu menu)
        {
            var document = ResourceLookup.LoadXml(menuRes, "menu");
            AddItems(document.Root, menu, 0, true, true);
        }

        static void AddItems(XElement element, IMenu menu, int groupId, bool groupVisible, bool groupEnabled)
        {
            foreach (var child in element.Elements())
            {
                var attrs = new XmlAttributeSet(child);
                switch (child.Name.LocalName)
                {
                    // Only a group's id, visible and enabled attributes are read. Android also
                    // applies the group's checkableBehavior and menuCategory to its items.
                    case "group":
                        AddItems(child, menu, ResourceLookup.ResolveReference(attrs.Android("id")),
                            attrs.Android("visible") != "false" && groupVisible, attrs.Android("enabled") != "false" && groupEnabled);
                        break;
                    // An item's nested menu element and its actionLayout and actionViewClass
                    // attributes are not read here. Unlike Android, the XML yields no SubMenu or
                    // ActionView.
                    case "item":
                        var id = ResourceLookup.ResolveReference(attrs.Android("id"));
                        var order = attrs.GetAttributeIntValue(XmlAttributeSet.AndroidNamespace, "orderInCategory", 0);
                        var item = menu.Add(groupId, id, order, new Java.Lang.String(attrs.Text("title") ?? string.Empty));
                        item.SetVisible(attrs.Android("visible") != "false" && groupVisible);
                        item.SetEnabled(attrs.Android("enabled") != "false" && groupEnabled);
                        if (attrs.Android("checkable") == "true")
                            item.SetCheckable(true);
                        if (attrs.Android("checked") == "true")
                            item.SetChecked(true);
                        var icon = ResourceLookup.ResolveReference(attrs.Android("icon"));
                        if (icon != 0)
                            item.SetIcon(icon);
                        var show = attrs.GetAttributeValue(XmlAttributeSet.AppNamespace, "showAsAction");
                        if (show != null)
                            item.SetShowAsAction(ParseShowAsAction(show));
                        break;
                }
            }
        }

        static ShowAsAction ParseShowAsAction(string value)
        {
            var result = ShowAsAction.Never;
            foreach (var part in value.Split('|').Select(p => p.Trim()))
                switch (part)
                {
                    case "ifRoom": result |= ShowAsAction.IfRoom; break;
                    case "always": result |= ShowAsAction.Always; break;
                    case "withText": result |= ShowAsAction.WithText; break;
                    case "collapseActionView": result |= ShowAsAction.CollapseActionView; break;
                }
            return result;
        }
    }
}
