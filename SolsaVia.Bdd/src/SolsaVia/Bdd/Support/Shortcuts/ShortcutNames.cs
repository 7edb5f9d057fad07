/*
 * Holds the display names that tie each shortcut class, through its BddShortcut attribute, to the
 * name a scenario uses.
 */
namespace SolsaVia.Bdd.Support.Shortcuts
{
    public static class ShortcutNames
    {
        // values must match shortcut custom name 
        public const string RegisteredUser = "Registered User";
        public const string OnboardedUser = "Onboarded User";

        public const string DeregisterUser = "Deregister User";

        public const string NonSecurityOnboardedUser = "Non Security Onboarded User";
    }
}
