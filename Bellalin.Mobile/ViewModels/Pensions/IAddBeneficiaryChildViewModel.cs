using System;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    public interface IAddBeneficiaryChildViewModel
    {
        event EventHandler<AddBeneficiaryEventType> UserEvent;

        void SetUp();
    }
}
