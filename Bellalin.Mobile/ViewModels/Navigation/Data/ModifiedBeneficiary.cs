using System;

namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    public class ModifiedBeneficiary
    {
    }
}
