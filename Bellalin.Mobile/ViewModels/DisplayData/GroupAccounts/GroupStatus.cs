/*
 * Status values for a group; NotSet comes first, so it is the default.
 */
using System;

namespace Bellalin.Mobile.ViewModels.DisplayData.GroupAccounts
{
    public enum GroupStatus
    {
        NotSet,
        Pending,
    }
}
