/*
 * Says which fund allocation action happened; the parameterless constructor leaves Type at CallUs,
 * the enum's zero value, until it is set.
 */
using System;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    public class SinglePaymentFundAllocationEventArgs : EventArgs
    {
        public SinglePaymentFundAllocationEventArgs(SinglePaymentFundAllocationEventType type)
        {
            Type = type;
        }

        public SinglePaymentFundAllocationEventArgs()
        {
        }

        public SinglePaymentFundAllocationEventType Type { get; set; }
    }
}
