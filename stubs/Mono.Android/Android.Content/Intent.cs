// Stand-in of android.content.Intent (host stand-in, plain): action, data, categories, flags, the
// component (a managed activity type) and extras.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 0x1,
        GrantWriteUriPermission = 0x2,
        FromBackground = 0x4,
        DebugLogResolution = 0x8,
        ExcludeStoppedPackages = 0x10,
        IncludeStoppedPackages = 0x20,
        NoHistory = 0x40000000,
        SingleTop = 0x20000000,
        NewTask = 0x10000000,
        MultipleTask = 0x08000000,
        ClearTop = 0x04000000,
        ForwardResult = 0x02000000,
        PreviousIsTop = 0x01000000,
        ExcludeFromRecents = 0x00800000,
        BroughtToFront = 0x00400000,
        ResetTaskIfNeeded = 0x00200000,
        LaunchedFromHistory = 0x00100000,
        ClearWhenTaskReset = 0x00080000,
        NewDocument = 0x00080000,
        NoUserAction = 0x00040000,
        ReorderToFront = 0x00020000,
        NoAnimation = 0x00010000,
        ClearTask = 0x00008000,
        TaskOnHome = 0x00004000,
    }

    [Register("android/content/Intent", DoNotGenerateAcw = true)]
    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionCall = "android.intent.action.CALL";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionEdit = "android.intent.action.EDIT";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionOpenDocument = "android.intent.action.OPEN_DOCUMENT";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryHome = "android.intent.category.HOME";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";
        public const string CategoryAppBrowser = "android.intent.category.APP_BROWSER";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraTitle = "android.intent.extra.TITLE";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraStream = "android.intent.extra.STREAM";

        readonly List<string> categories = new List<string>();
        Bundle extras;

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context packageContext, Type type)
        {
            SetClass(packageContext, type);
        }

        public Intent(string action, Android.Net.Uri uri, Context packageContext, Type type)
        {
            Action = action;
            Data = uri;
            SetClass(packageContext, type);
        }

        public Intent(Intent o)
        {
            Action = o.Action;
            Data = o.Data;
            Type = o.Type;
            Flags = o.Flags;
            Component = o.Component;
            ComponentType = o.ComponentType;
            Package = o.Package;
            Selector = o.Selector;
            categories.AddRange(o.categories);
            if (o.extras != null)
                extras = o.extras.DeepCopy();
        }

        protected Intent(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public string DataString => Data?.ToString();

        public string Scheme => Data?.Scheme;

        public string Type { get; set; }

        public string Package { get; set; }

        public ActivityFlags Flags { get; set; }

        public ComponentName Component { get; set; }

        /// <summary>The managed activity (or service/receiver) class the intent names, when it was
        /// given as a type.</summary>
        public Type ComponentType { get; private set; }

        /// <summary>
        /// Returns a new list on each call, so adding to or removing from it leaves the intent
        /// unchanged, unlike Android, which hands back the intent's own category set.
        /// </summary>
        public ICollection<string> Categories => categories.Count == 0 ? null : categories.ToList();

        /// <summary>A copy of the extras, or null when there are none (as on Android).</summary>
        public Bundle Extras => extras == null || extras.IsEmpty ? null : new Bundle(extras);

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            Type = null;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            Data = null;
            return this;
        }

        public Intent SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            Type = type;
            return this;
        }

        public Intent SetPackage(string packageName)
        {
            Package = packageName;
            return this;
        }

        public Intent SetClass(Context packageContext, Type type)
        {
            ComponentType = type ?? throw new ArgumentNullException(nameof(type));
            // A null context falls back to the application's package, where Android throws on a
            // null context; SetClassName and the ComponentName(Context, Type) constructor do the
            // same.
            Component = new ComponentName(packageContext?.PackageName ?? Android.App.ActivityThread.PackageName, Android.App.ActivityThread.JavaClassName(type));
            return this;
        }

        public Intent SetClassName(Context packageContext, string className)
        {
            Component = new ComponentName(packageContext?.PackageName ?? Android.App.ActivityThread.PackageName, className);
            ComponentType = Android.App.ActivityThread.FindComponentType(className);
            return this;
        }

        public Intent SetComponent(ComponentName component)
        {
            Component = component;
            ComponentType = component == null ? null : Android.App.ActivityThread.FindComponentType(component.ClassName);
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public void RemoveFlags(ActivityFlags flags) => Flags &= ~flags;

        /// <summary>When set, this intent finds the activity (the intent itself is then delivered).</summary>
        public Intent Selector { get; set; }

        /// <summary>
        /// Returns the selector intent itself, while Android returns a MAIN intent with the
        /// LAUNCHER category whose Selector is an intent carrying selectorAction and
        /// selectorCategory.
        /// </summary>
        public static Intent MakeMainSelectorActivity(string selectorAction, string selectorCategory) =>
            new Intent(selectorAction).AddCategory(selectorCategory);

        public Intent AddCategory(string category)
        {
            if (!categories.Contains(category))
                categories.Add(category);
            return this;
        }

        public void RemoveCategory(string category) => categories.Remove(category);

        public bool HasCategory(string category) => categories.Contains(category);

        Bundle Mutable => extras ?? (extras = new Bundle());

        public bool HasExtra(string name) => extras != null && extras.ContainsKey(name);

        public void RemoveExtra(string name) => extras?.Remove(name);

        public Intent PutExtra(string name, string value) { Mutable.PutString(name, value); return this; }
        public Intent PutExtra(string name, int value) { Mutable.PutInt(name, value); return this; }
        public Intent PutExtra(string name, long value) { Mutable.PutLong(name, value); return this; }
        public Intent PutExtra(string name, bool value) { Mutable.PutBoolean(name, value); return this; }
        public Intent PutExtra(string name, double value) { Mutable.PutDouble(name, value); return this; }
        public Intent PutExtra(string name, float value) { Mutable.PutFloat(name, value); return this; }
        public Intent PutExtra(string name, Bundle value) { Mutable.PutBundle(name, value); return this; }
        public Intent PutExtra(string name, IParcelable value) { Mutable.PutParcelable(name, value); return this; }
        public Intent PutExtra(string name, Java.IO.ISerializable value) { Mutable.PutSerializable(name, value); return this; }
        public Intent PutExtra(string name, string[] value) { Mutable.PutStringArray(name, value); return this; }
        public Intent PutExtra(string name, int[] value) { Mutable.PutIntArray(name, value); return this; }
        public Intent PutExtra(string name, Java.Lang.ICharSequence value) { Mutable.PutCharSequence(name, value); return this; }
        public Intent PutStringArrayListExtra(string name, IList<string> value) { Mutable.PutStringArrayList(name, value); return this; }

        public Intent PutExtras(Bundle extras)
        {
            Mutable.PutAll(extras);
            return this;
        }

        public Intent PutExtras(Intent src)
        {
            if (src.extras != null)
                Mutable.PutAll(src.extras);
            return this;
        }

        public Intent ReplaceExtras(Bundle extras)
        {
            this.extras = extras == null ? null : new Bundle(extras);
            return this;
        }

        public string GetStringExtra(string name) => extras?.GetString(name);
        public int GetIntExtra(string name, int defaultValue) => extras == null ? defaultValue : extras.GetInt(name, defaultValue);
        public long GetLongExtra(string name, long defaultValue) => extras == null ? defaultValue : extras.GetLong(name, defaultValue);
        public bool GetBooleanExtra(string name, bool defaultValue) => extras == null ? defaultValue : extras.GetBoolean(name, defaultValue);
        public double GetDoubleExtra(string name, double defaultValue) => extras == null ? defaultValue : extras.GetDouble(name, defaultValue);
        public float GetFloatExtra(string name, float defaultValue) => extras == null ? defaultValue : extras.GetFloat(name, defaultValue);
        public Bundle GetBundleExtra(string name) => extras?.GetBundle(name);
        public IParcelable GetParcelableExtra(string name) => extras?.GetParcelable(name);
        public Java.IO.ISerializable GetSerializableExtra(string name) => extras?.GetSerializable(name);
        public string[] GetStringArrayExtra(string name) => extras?.GetStringArray(name);
        public IList<string> GetStringArrayListExtra(string name) => extras?.GetStringArrayList(name);
        public Java.Lang.ICharSequence GetCharSequenceExtra(string name) => extras?.GetCharSequence(name);

        /// <summary>The app activity that takes this intent, else the phone's e-mail app for a
        /// mailto: address, or null (the device's other apps, a browser, dialler or settings, are
        /// not resolved here).</summary>
        public ComponentName ResolveActivity(Android.Content.PM.PackageManager pm)
        {
            var info = Android.App.ActivityThread.ResolveActivity(this);
            if (info == null && string.Equals(Data?.Scheme, "mailto", StringComparison.OrdinalIgnoreCase))
                return new ComponentName("com.android.email", "com.android.email.activity.ComposeActivityEmail");
            return info == null ? null : new ComponentName(info.PackageName, info.Name);
        }

        public static Intent CreateChooser(Intent target, string title) =>
            new Intent(ActionChooser).PutExtra(ExtraIntent, target).PutExtra(ExtraTitle, title);

        public override string ToString()
        {
            var parts = new List<string>();
            if (Action != null) parts.Add("act=" + Action);
            if (categories.Count > 0) parts.Add("cat=[" + string.Join(",", categories) + "]");
            if (Data != null) parts.Add("dat=" + Data);
            if (Type != null) parts.Add("typ=" + Type);
            if (Flags != 0) parts.Add("flg=0x" + ((int)Flags).ToString("x"));
            if (Component != null) parts.Add("cmp=" + Component.FlattenToShortString());
            if (extras != null && !extras.IsEmpty) parts.Add("(has extras)");
            return "Intent { " + string.Join(" ", parts) + " }";
        }
    }

    [Register("android/content/ComponentName", DoNotGenerateAcw = true)]
    public sealed class ComponentName : Java.Lang.Object, IParcelable
    {
        public ComponentName(string pkg, string cls)
        {
            PackageName = pkg;
            ClassName = cls;
        }

        public ComponentName(Context pkg, Type cls) : this(pkg?.PackageName ?? Android.App.ActivityThread.PackageName, Android.App.ActivityThread.JavaClassName(cls))
        {
        }

        public string PackageName { get; }

        public string ClassName { get; }

        /// <summary>
        /// Gives the full class name; on Android a class inside the package comes back with the
        /// package prefix cut off, leaving a leading dot.
        /// </summary>
        public string ShortClassName => ClassName;

        public string FlattenToString() => PackageName + "/" + ClassName;

        /// <summary>
        /// Gives the same text as FlattenToString, while Android shortens the class part the way
        /// its ShortClassName does.
        /// </summary>
        public string FlattenToShortString() => FlattenToString();

        public override bool Equals(object obj) => obj is ComponentName other && other.PackageName == PackageName && other.ClassName == ClassName;

        public override int GetHashCode() => (PackageName + "/" + ClassName).GetHashCode();

        public override string ToString() => "ComponentInfo{" + FlattenToString() + "}";
    }
}
