/*
 * Signals a failed test shortcut: a shortcut name used twice or not known, an app container that
 * is not set up, or a result that cannot be verified.
 */
using System;

namespace Bellalin.Mobile.Testing.Bdd.Shortcut
{
    public class BddShortcutException : Exception
    {
        public BddShortcutException(string message)
            : base(message)
        {
        }

        public BddShortcutException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
