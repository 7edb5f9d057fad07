/*
 * Carries the action the not-now link runs when notifications are declined.
 */
using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.ViewModels.Operations.Notifications
{
    public class PushOnboardingOperationModel
    {
        public Func<Task> DontAllowNotifications { get; set; }
    }
}
