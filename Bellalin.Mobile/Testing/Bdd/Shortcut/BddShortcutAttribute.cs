using System;

namespace Bellalin.Mobile.Testing.Bdd.Shortcut
{
    /// <summary>
    /// The name a test asks for a shortcut by.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class BddShortcutAttribute : Attribute
    {
        public BddShortcutAttribute(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) throw new ArgumentException("A shortcut needs a name", nameof(name));
            Name = name;
        }

        public string Name { get; }
    }
}
