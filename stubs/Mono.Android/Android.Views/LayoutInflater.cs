// Stand-in of android.view.LayoutInflater (host stand-in, plain): builds view trees from the app's
// layout XML (Resources/layout/<name>.xml embedded in the app assembly).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Java.Interop;

namespace Android.Views
{
    [Register("android/view/LayoutInflater", DoNotGenerateAcw = true)]
    public class LayoutInflater : Java.Lang.Object
    {
        static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

        protected LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        /// <summary>The inflater of a context.</summary>
        public static LayoutInflater From(Context context) => new LayoutInflater(context ?? throw new ArgumentNullException(nameof(context)));

        /// <summary>
        /// Like From, this makes a new inflater on each call. Android returns the one the context
        /// holds as a system service.
        /// </summary>
        public static LayoutInflater FromContext(Context context) => From(context);

        public virtual LayoutInflater CloneInContext(Context newContext) => new LayoutInflater(newContext);

        /// <summary>Makes the view of a &lt;fragment&gt; (or FragmentContainerView with
        /// android:name) element: set by whoever runs fragments (stand-in only). Arguments: the
        /// context, the element's attributes (android:name / class, android:id, android:tag), the
        /// parent. Without it the element becomes an empty FrameLayout with the element's id.</summary>
        public static Func<Context, XmlAttributeSet, ViewGroup, View> FragmentViewFactory { get; set; }

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var document = ResourceLookup.LoadXml(resource, "layout");
            return Inflate(document.Root, root, attachToRoot);
        }

        /// <summary>Inflates a layout's root element (stand-in only: the XML form of Inflate).</summary>
        public View Inflate(XElement element, ViewGroup root, bool attachToRoot)
        {
            // Misuse here throws InvalidOperationException, where Android throws InflateException.
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                    throw new InvalidOperationException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                InflateChildren(element, root, Context);
                return root;
            }
            var view = CreateViewFromElement(element, root, Context);
            if (root != null && !attachToRoot)
                view.LayoutParameters = root.GenerateLayoutParams(new XmlAttributeSet(element));
            if (view is ViewGroup group)
                InflateChildren(element, group, Context);
            view.OnFinishInflate();
            if (root != null && attachToRoot)
            {
                root.AddView(view, root.GenerateLayoutParams(new XmlAttributeSet(element)));
                return root;
            }
            return view;
        }

        void InflateChildren(XElement element, ViewGroup parent, Context context)
        {
            foreach (var child in element.Elements())
            {
                var name = child.Name.LocalName;
                // A requestFocus element is skipped here. Android gives its parent focus once
                // inflation ends.
                if (name == "requestFocus")
                    continue;
                if (name == "tag")
                {
                    var key = ResourceLookup.ResolveReference((string)child.Attribute(XName.Get("id", XmlAttributeSet.AndroidNamespace)));
                    if (key != 0)
                        parent.SetTag(key, new Java.Lang.String((string)child.Attribute(XName.Get("value", XmlAttributeSet.AndroidNamespace)) ?? string.Empty));
                    continue;
                }
                if (name == "include")
                {
                    Include(child, parent, context);
                    continue;
                }
                if (name == "merge")
                    throw new InvalidOperationException("<merge /> must be the root element");
                var view = CreateViewFromElement(child, parent, context);
                var attrs = new XmlAttributeSet(child);
                var parameters = parent.GenerateLayoutParams(attrs);
                if (view is ViewGroup group && !IsFragment(child))
                    InflateChildren(child, group, context);
                view.OnFinishInflate();
                parent.AddView(view, parameters);
            }
        }

        void Include(XElement include, ViewGroup parent, Context context)
        {
            var layout = (string)include.Attribute("layout");
            var resource = ResourceLookup.ResolveReference(layout);
            if (resource == 0)
                throw new InvalidOperationException("You must specify a valid layout reference. The layout ID " + layout + " is not valid.");
            var document = ResourceLookup.LoadXml(resource, "layout");
            var root = document.Root;
            if (root.Name.LocalName == "merge")
            {
                InflateChildren(root, parent, context);
                return;
            }
            var view = CreateViewFromElement(root, parent, context);
            var includeAttrs = new XmlAttributeSet(include);
            ViewGroup.LayoutParams parameters;
            var includeWidth = includeAttrs.Android("layout_width");
            var includeHeight = includeAttrs.Android("layout_height");
            parameters = includeWidth != null && includeHeight != null
                ? parent.GenerateLayoutParams(includeAttrs)
                : parent.GenerateLayoutParams(new XmlAttributeSet(root));
            if (view is ViewGroup group)
                InflateChildren(root, group, context);
            var id = includeAttrs.Android("id");
            if (id != null)
                view.Id = ResourceLookup.ResolveReference(id);
            switch (includeAttrs.Android("visibility"))
            {
                case "gone": view.Visibility = ViewStates.Gone; break;
                case "invisible": view.Visibility = ViewStates.Invisible; break;
                case "visible": view.Visibility = ViewStates.Visible; break;
            }
            view.OnFinishInflate();
            parent.AddView(view, parameters);
        }

        static bool IsFragment(XElement element) =>
            element.Name.LocalName == "fragment" || element.Name.LocalName == "androidx.fragment.app.FragmentContainerView" && element.Attribute(XName.Get("name", XmlAttributeSet.AndroidNamespace)) != null;

        /// <summary>Creates the view of one element through its (Context, IAttributeSet)
        /// constructor.</summary>
        protected virtual View CreateViewFromElement(XElement element, ViewGroup parent, Context context)
        {
            // An android:theme attribute does not wrap the context here, as it does in Android's
            // inflater.
            var attrs = new XmlAttributeSet(element);
            if (IsFragment(element))
            {
                var factory = FragmentViewFactory;
                if (factory != null)
                    return factory(context, attrs, parent);
                return new Android.Widget.FrameLayout(context, attrs);
            }
            var name = element.Name.LocalName;
            // Android also maps a blink element to its blinking layout. Here blink has no view
            // type and throws.
            if (name == "view")
                name = attrs.ClassAttribute ?? throw new InvalidOperationException("<view> without class at " + Line(element));
            var type = FindViewType(name) ?? throw new InvalidOperationException($"Error inflating class {name} at {Line(element)}: no such view type");
            return CreateView(type, context, attrs, element);
        }

        static string Line(XElement element) =>
            element is System.Xml.IXmlLineInfo info && info.HasLineInfo() ? "line " + info.LineNumber : "element <" + element.Name.LocalName + ">";

        /// <summary>
        /// Android uses only the (Context, AttributeSet) constructor. This also tries the three-
        /// and four-argument forms, in that order, with 0 for the style arguments.
        /// </summary>
        static View CreateView(Type type, Context context, IAttributeSet attrs, XElement element)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var shapes = new[]
            {
                (new[] { typeof(Context), typeof(IAttributeSet) }, new object[] { context, attrs }),
                (new[] { typeof(Context), typeof(IAttributeSet), typeof(int) }, new object[] { context, attrs, 0 }),
                (new[] { typeof(Context), typeof(IAttributeSet), typeof(int), typeof(int) }, new object[] { context, attrs, 0, 0 }),
            };
            foreach (var (parameters, arguments) in shapes)
            {
                var constructor = type.GetConstructor(flags, null, parameters, null);
                if (constructor == null)
                    continue;
                try
                {
                    return (View)constructor.Invoke(arguments);
                }
                catch (TargetInvocationException e)
                {
                    throw new InvalidOperationException($"Binary XML {Line(element)}: Error inflating class {type.FullName}", e.InnerException);
                }
            }
            throw new InvalidOperationException($"Binary XML {Line(element)}: Error inflating class {type.FullName}: no (Context, IAttributeSet) constructor");
        }

        /// <summary>The view type of an element name: an Android widget name (TextView,
        /// LinearLayout, WebView...), a Java class name (androidx.recyclerview.widget.RecyclerView,
        /// com.google.android.material.button.MaterialButton) or a full managed type name (also
        /// with a lower-case namespace, as Xamarin allows).</summary>
        public static Type FindViewType(string name)
        {
            // Misses are cached as null, so a view type from an assembly loaded later is never
            // found under that name. Android caches only constructors it has found.
            lock (typeCache)
                if (typeCache.TryGetValue(name, out var cached))
                    return cached;
            Type found = null;
            if (name.IndexOf('.') < 0)
            {
                // Short names try widget, view, then webkit. Android's phone inflater tries
                // widget, webkit and app before view, so a name in android.app is not found here.
                foreach (var prefix in new[] { "android/widget/", "android/view/", "android/webkit/" })
                {
                    found = ViewTypeOf(TypeManager.GetManagedTypes(prefix + name));
                    if (found != null)
                        break;
                }
            }
            else
            {
                found = ViewTypeOf(TypeManager.GetManagedTypes(name.Replace('.', '/')));
                if (found == null)
                {
                    var assemblies = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).ToList();
                    found = assemblies.Select(a => a.GetType(name, false)).FirstOrDefault(t => t != null && typeof(View).IsAssignableFrom(t));
                    if (found == null)
                    {
                        var dot = name.LastIndexOf('.');
                        var ns = name.Substring(0, dot);
                        var simple = name.Substring(dot + 1);
                        foreach (var assembly in assemblies)
                        {
                            Type[] types;
                            try
                            {
                                types = assembly.GetTypes();
                            }
                            catch (ReflectionTypeLoadException e)
                            {
                                types = e.Types.Where(t => t != null).ToArray();
                            }
                            found = types.FirstOrDefault(t => t.Name == simple && string.Equals(t.Namespace, ns, StringComparison.OrdinalIgnoreCase) && typeof(View).IsAssignableFrom(t));
                            if (found != null)
                                break;
                        }
                    }
                }
            }
            lock (typeCache)
                typeCache[name] = found;
            return found;
        }

        static Type ViewTypeOf(IEnumerable<Type> types) =>
            types.FirstOrDefault(t => !t.IsInterface && !t.IsAbstract && typeof(View).IsAssignableFrom(t));
    }
}
