using System;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    public interface IPensionEmvChildViewModel
    {
        event EventHandler PopupShown;

        event EventHandler PensionIllustrationShown;

        void SetUp(string securePolicyNumber);
    }
}
