namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    /// <summary>
    /// The journey a two-step verification screen is part of. The upper-case names are the
    /// completion screen's names for the same journeys (LOGIN_ACTIVATION is Login, and so on), and
    /// the help page's SettingsActivation, DpaUnlockActivation and LoginCodeVerificationNoDevice are
    /// Settings, DpaUnlock and Login: one journey keeps one value from screen to screen. The settings
    /// screen starts its activation (which also gives the codes a new number) as ChangePhoneNumber:
    /// the settings journey, whose verify screen goes back to the settings start screen.
    /// </summary>
    public enum MfaJourneyType
    {
        Login = 0,
        Settings = 1,
        DpaUnlock = 2,
        Deactivation = 3,
        ResetPassword = 5,

        // Activation help reached from the login activation journey's help entry.
        Activation = 6,

        LOGIN_ACTIVATION = Login,
        SETTINGS_ACTIVATION = Settings,
        DPA_UNLOCK_ACTIVATION = DpaUnlock,
        SETTINGS_DEACTIVATION = Deactivation,

        SettingsActivation = Settings,
        DpaUnlockActivation = DpaUnlock,
        LoginCodeVerificationNoDevice = Login,
        ChangePhoneNumber = Settings
    }
}
