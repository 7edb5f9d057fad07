namespace Bellalin.Mobile.Behaviors.StartUp
{
    /// <summary>
    /// The one prompt (if any) to show after login. The start-up behaviour and the home screen use
    /// different names for the same requirement, so those names are aliases of one value.
    /// </summary>
    public enum StartUpRequirement
    {
        None = 0,
        OpenDeepLink = 1,
        PromptForBiometrics = 2,
        RequestNotificationPermission = 3,
        DisplayDataProtectionRegulationStatement = 4,
        DisplayDataProtectionLockDoLogout = 5,
        DisplayDataProtectionLockDoRedirect = 6,
        DisplayDataProtectionRedirect = 7,
        PromptForReview = 8,
        PromptForAppUpdate = 9,
        PromptForMfa = 10,
        PromptForSecondMyDriveOverlayNotification = 11,
        WebJourneyDpaSuccess = 12,
        WebJourneyDpaFailureMissingUserId = 13,
        WebJourneyDpaFailureUnknownUserId = 14,

        DeepLinkWebJourney = OpenDeepLink,
        PushOnboarding = RequestNotificationPermission,
        DataProtection = DisplayDataProtectionRegulationStatement,
        ReviewPopup = PromptForReview,
        AppUpdate = PromptForAppUpdate,
        MyDriveIntroductionOverlay = PromptForSecondMyDriveOverlayNotification
    }
}
