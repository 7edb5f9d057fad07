/*
 * Flags and timestamps recording what the user has already done or seen: the MTA review prompt,
 * wellbeing registration, security onboarding and the MyDrive overlays. The first and second
 * overlay dates stay null until they are set.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace SolsaVia.Core.Models
{
    [ExcludeFromCodeCoverage]
    public class AppUserActivity
    {
        public bool AppReviewPromptMtaAccepted { get; set; }

        public bool RegisterWellbeingClicked { get; set; }

        public bool SecurityFeatureOnboardingCompleted { get; set; }

        public DateTime? DateOfFirstMyDriveOverlayShown { get; set; }

        public DateTime? DateOfSecondMyDriveOverlayShown { get; set; }

        public bool MyDriveOverlayShown { get; set; }
    }
}
