using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Resources.Profile;

namespace Bellalin.Mobile.ViewModels.Profile
{
    /// <summary>
    /// The address change went through: says so and leads back to the profile.
    /// </summary>
    public class UpdateAddressSuccessChildViewModel : ElementSectionsChildViewModel, IUpdateAddressSuccessChildViewModel
    {
        public void SetUp(Func<Task> onBackToProfile)
        {
            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("Result",
                    new ElementTextViewModel(UpdateAddressSuccessStrings.Title, ElementTextStyle.Title),
                    new ElementTextViewModel(UpdateAddressSuccessStrings.Description, ElementTextStyle.Default),
                    CreateAction(UpdateAddressSuccessStrings.BackToProfile, onBackToProfile, "BackToProfile"))
            };
        }
    }

    /// <summary>
    /// The insurer refused the address change or could not be reached: says so and leads back to
    /// the profile.
    /// </summary>
    public class UpdateAddressFailureChildViewModel : ElementSectionsChildViewModel, IUpdateAddressFailureChildViewModel
    {
        public void SetUp(Func<Task> onBackToProfile)
        {
            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("Result",
                    new ElementTextViewModel(UpdateAddressFailureStrings.UpdateAddressFailure, ElementTextStyle.Title),
                    new ElementTextViewModel(UpdateAddressFailureStrings.Description, ElementTextStyle.Default),
                    CreateAction(UpdateAddressFailureStrings.BackToProfile, onBackToProfile, "BackToProfile"))
            };
        }
    }
}
