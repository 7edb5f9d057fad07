/*
 * The offer's two outcomes: turn biometrics on, or not now.
 */
using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    public class SetupBiometricsOperationModel
    {
        public Func<Task> AcceptBiometrics { get; set; }

        public Func<Task> DeclineBiometrics { get; set; }
    }
}
