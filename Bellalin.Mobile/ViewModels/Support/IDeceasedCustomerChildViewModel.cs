/*
 * Lets a screen set up the bereavement page and hear which action was tapped.
 */
using System;

namespace Bellalin.Mobile.ViewModels.Support
{
    public interface IDeceasedCustomerChildViewModel
    {
        event EventHandler<DeceasedCustomerEventType> OnUserEvent;

        void SetUp(string bellalinBaseUrl, string contentBaseUrl);
    }
}
