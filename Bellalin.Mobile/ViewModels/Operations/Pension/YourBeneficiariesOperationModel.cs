/*
 * Carries the policy number, whether the native beneficiaries journey is allowed, and three async
 * callbacks. The manage-beneficiaries callback takes the secure policy number; the other two take
 * nothing.
 */
using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public class YourBeneficiariesOperationModel
    {
        public string PolicyNumber { get; set; }

        public bool AllowNativeBeneficiariesJourney { get; set; }

        // Takes the secure policy number.
        public Func<string, Task> YourBeneficiariesManageBeneficiariesAction { get; set; }

        public Func<Task> PowerOfDiscretionAction { get; set; }

        public Func<Task> WhatHappensAction { get; set; }
    }
}
