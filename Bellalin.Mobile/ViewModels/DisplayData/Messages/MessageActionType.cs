/*
 * Kinds of message action, used to pick that action's command creator.
 */
using System;

namespace Bellalin.Mobile.ViewModels.DisplayData.Messages
{
    public enum MessageActionType
    {
        AppJourney,
        AppPhoneDialer,
        WebAuthenticated,
        WebDataExchange,
        WebUnauthenticated,
    }
}
