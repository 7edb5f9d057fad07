/*
 * Which bereavement page action the user tapped.
 */
using System;

namespace Bellalin.Mobile.ViewModels.Support
{
    public enum DeceasedCustomerEventType
    {
        CallUsReason0Selected,
        CallUsReason1Selected,
        LinkSelected,
    }
}
