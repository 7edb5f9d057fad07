using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.ViewModels.Operations.Renew
{
    public class RenewYourPolicyOperationModel
    {
        public RenewYourPolicyOperationModel(string securePolicyNumber,
                                             Func<string, Task> beginRenewalAction,
                                             Func<string, string, Task> automatedDecisionOnlineAction,
                                             Func<string, Task> renewalDocumentsAction)
        {
            SecurePolicyNumber = securePolicyNumber;
            BeginRenewalAction = beginRenewalAction;
            AutomatedDecisionOnlineAction = automatedDecisionOnlineAction;
            RenewalDocumentsAction = renewalDocumentsAction;
        }

        public string SecurePolicyNumber { get; }

        // Takes the secure policy number.
        public Func<string, Task> BeginRenewalAction { get; }

        // Takes the url to open and the analytics tag format for the policy.
        public Func<string, string, Task> AutomatedDecisionOnlineAction { get; }

        // Takes the analytics tag format for the policy.
        public Func<string, Task> RenewalDocumentsAction { get; }
    }
}
