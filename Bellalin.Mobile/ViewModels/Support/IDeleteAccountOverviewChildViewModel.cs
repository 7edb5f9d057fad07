/*
 * Lets a screen build the deletion overview and hear its button.
 */
using System;

namespace Bellalin.Mobile.ViewModels.Support
{
    public interface IDeleteAccountOverviewChildViewModel
    {
        event EventHandler DeleteAccountTapped;

        void SetUp();
    }
}
