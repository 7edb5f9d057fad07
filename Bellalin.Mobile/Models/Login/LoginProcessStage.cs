/*
 * Members are listed alphabetically, so a lower value need not mean an earlier stage.
 */
using System;

namespace Bellalin.Mobile.Models.Login
{
    public enum LoginProcessStage
    {
        BiometricLoginProcessing,
        DownloadingCustomerDetails,
        LoggingIn,
        LoginProcessing,
        RefreshingAccessToken,
        StartingLogin,
        SubmittingMfaResponse,
    }
}
