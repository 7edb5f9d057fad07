// Stand-in of android.util.AttributeSet (host stand-in, plain): the attributes of one layout XML element.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.Util
{
    [Register("android/util/AttributeSet", "", "Android.Util.IAttributeSetInvoker")]
    public interface IAttributeSet : IJavaObject
    {
        int AttributeCount { get; }
        string ClassAttribute { get; }
        string IdAttribute { get; }
        string PositionDescription { get; }
        int StyleAttribute { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string namespaceURI, string name);
        int GetAttributeResourceValue(string namespaceURI, string attribute, int defaultValue);
        int GetAttributeIntValue(string namespaceURI, string attribute, int defaultValue);
        bool GetAttributeBooleanValue(string namespaceURI, string attribute, bool defaultValue);
        float GetAttributeFloatValue(string namespaceURI, string attribute, float defaultValue);
        int IdAttributeResourceValue(int defaultValue);
    }

    /// <summary>The attribute set of a layout element as the stand-in inflater reads it. Names
    /// are local names; a null or empty namespace matches any namespace (android:, app:, tools:
    /// attributes alike), so <c>GetAttributeValue(null, "text")</c> finds android:text.</summary>
    [Register("android/util/XmlAttributeSet", DoNotGenerateAcw = true)]
    public sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        public const string AndroidNamespace = "http://schemas.android.com/apk/res/android";
        public const string AppNamespace = "http://schemas.android.com/apk/res-auto";
        readonly List<XAttribute> attributes;

        public XmlAttributeSet(XElement element)
        {
            Element = element;
            attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToList();
        }

        /// <summary>The layout element (stand-in only).</summary>
        public XElement Element { get; }

        public int AttributeCount => attributes.Count;

        public string ClassAttribute => (string)Element.Attribute("class");

        public string IdAttribute => Get(AndroidNamespace, "id");

        /// <summary>
        /// This gives the element name, where Android reports the line, as in "Binary XML file line
        /// #n".
        /// </summary>
        public string PositionDescription => "element <" + Element.Name.LocalName + ">";

        public int StyleAttribute => ResourceLookup.ResolveReference((string)Element.Attribute("style"));

        public string GetAttributeName(int index) => attributes[index].Name.LocalName;

        public string GetAttributeValue(int index) => attributes[index].Value;

        public string GetAttributeValue(string namespaceURI, string name) => Get(namespaceURI, name);

        public int GetAttributeResourceValue(string namespaceURI, string attribute, int defaultValue)
        {
            var value = Get(namespaceURI, attribute);
            if (value == null || !value.StartsWith("@"))
                return defaultValue;
            var id = ResourceLookup.ResolveReference(value);
            return id == 0 ? defaultValue : id;
        }

        /// <summary>
        /// Only 0x hex and decimal text are read here. Android also accepts #-prefixed hex, so
        /// "#ff0000" gives defaultValue here.
        /// </summary>
        public int GetAttributeIntValue(string namespaceURI, string attribute, int defaultValue)
        {
            var value = Get(namespaceURI, attribute);
            if (value == null)
                return defaultValue;
            if (value.StartsWith("0x", StringComparison.OrdinalIgnoreCase) && int.TryParse(value.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out var hex))
                return hex;
            return int.TryParse(value, out var number) ? number : defaultValue;
        }

        /// <summary>
        /// bool.TryParse accepts true and false in any case but not "1". Android reads "1" as true;
        /// here it gives defaultValue.
        /// </summary>
        public bool GetAttributeBooleanValue(string namespaceURI, string attribute, bool defaultValue)
        {
            var value = Get(namespaceURI, attribute);
            return value == null ? defaultValue : bool.TryParse(value, out var flag) ? flag : defaultValue;
        }

        public float GetAttributeFloatValue(string namespaceURI, string attribute, float defaultValue)
        {
            var value = Get(namespaceURI, attribute);
            return value != null && float.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var number) ? number : defaultValue;
        }

        public int IdAttributeResourceValue(int defaultValue)
        {
            var id = IdAttribute;
            return id == null ? defaultValue : ResourceLookup.ResolveReference(id);
        }

        string Get(string namespaceURI, string name)
        {
            XAttribute found = null;
            if (!string.IsNullOrEmpty(namespaceURI))
                found = attributes.FirstOrDefault(a => a.Name.LocalName == name && a.Name.NamespaceName == namespaceURI);
            found = found ?? attributes.FirstOrDefault(a => a.Name.LocalName == name && a.Name.NamespaceName == AndroidNamespace)
                ?? attributes.FirstOrDefault(a => a.Name.LocalName == name);
            return found?.Value;
        }

        // --- stand-in helpers for the views' constructors ---

        /// <summary>The android: attribute's raw value (any namespace as fallback).</summary>
        public string Android(string name) => Get(AndroidNamespace, name);

        /// <summary>An android: text attribute with @string/ references resolved.</summary>
        public string Text(string name)
        {
            var value = Get(AndroidNamespace, name);
            return value == null ? null : ResourceLookup.ResolveText(value);
        }
    }
}
