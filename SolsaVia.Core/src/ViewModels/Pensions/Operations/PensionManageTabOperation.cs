/*
 * Builds the manage tab's single section of action rows and keeps a reference to the beneficiaries
 * row, so its extra text can change after the section is built. The beneficiaries count may arrive
 * before or after CreateElementSections. It is stored for the next build and, if the row already
 * exists, written into that row at once.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Pensions.Tabs;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using SolsaVia.Core.StringResources;
using static SolsaVia.Core.ViewModels.Pensions.Operations.PensionElements;
using PensionStrings = SolsaVia.Core.StringResources.PensionStrings;

namespace SolsaVia.Core.ViewModels.Pensions.Operations
{
    /// <summary>
    /// The pension screen's manage tab: one section of the screens that change or plan the
    /// pension. The beneficiaries row shows how many are nominated once that is known.
    /// </summary>
    public class PensionManageTabOperation : IPensionManageTabOperation
    {
        public const string SectionKey = "PensionManage";

        /// <summary>
        /// Null until sections are built, or when the model has no beneficiaries action.
        /// </summary>
        private ElementLargeActionViewModel _beneficiariesAction;
        private int? _beneficiariesCount;

        public IBaseViewModel ContainingViewModel { get; set; }

        public IList<ElementSectionViewModel> CreateElementSections(PensionManageTabOperationModel model)
        {
            // Uses the last stored count, so a rebuild keeps text from a count that arrived
            // earlier.
            _beneficiariesAction = Action(PensionStrings.YourBeneficiariesTitle, model.YourBeneficiariesAction, BeneficiariesText(_beneficiariesCount));
            return new List<ElementSectionViewModel>
            {
                Section(SectionKey, new ElementViewModel[]
                {
                    Action(PensionStrings.YourRetirementAgeTitle, model.RetirementAgeAction),
                    Action(PensionStrings.MakePaymentsTitle, model.MakePaymentsAction),
                    Action(ViewTitleStrings.TransferPensionFundTitle, model.TransferPensionFundAction),
                    _beneficiariesAction,
                    Action(PensionStrings.FutureOfYourPensionTitle, model.FutureOfYourPensionAction),
                    Action(PensionStrings.MoreFromYourPensionTitle, model.MoreFromYourPensionAction),
                    Action(PensionStrings.BookGuidanceCallTitle, model.BookGuidanceAction)
                })
            };
        }

        public void UpdateBeneficiariesAdditionalInfo(int? beneficiariesCount)
        {
            _beneficiariesCount = beneficiariesCount;
            if (_beneficiariesAction != null)
            {
                // Changes the displayed row in place instead of rebuilding the section.
                _beneficiariesAction.AdditionalInfoText = BeneficiariesText(beneficiariesCount);
            }
        }

        /// <summary>
        /// A null count leaves the row without extra text, and zero shows the none-nominated text.
        /// Any other count fills the format; for example, 3 gives the format filled with 3.
        /// </summary>
        private static string BeneficiariesText(int? count) =>
            count == null ? null
            : count == 0 ? PensionScreenStrings.NoBeneficiariesNominated
            : string.Format(PensionScreenStrings.BeneficiariesNominatedFormat, count);
    }
}
