namespace Bellalin.Mobile.ViewModels.Resources.Pension {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class PensionScreenStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal PensionScreenStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Bellalin.Mobile.ViewModels.Resources.Pension.PensionScreenStrings", typeof(PensionScreenStrings).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string WhatIsThis {
            get { return ResourceManager.GetString("WhatIsThis", resourceCulture); }
        }

        public static string YourRegularPaymentsHeader {
            get { return ResourceManager.GetString("YourRegularPaymentsHeader", resourceCulture); }
        }

        public static string PaymentNet {
            get { return ResourceManager.GetString("PaymentNet", resourceCulture); }
        }

        public static string NoRegularPayments {
            get { return ResourceManager.GetString("NoRegularPayments", resourceCulture); }
        }

        public static string PaymentValueFormat {
            get { return ResourceManager.GetString("PaymentValueFormat", resourceCulture); }
        }

        public static string NoBeneficiariesNominated {
            get { return ResourceManager.GetString("NoBeneficiariesNominated", resourceCulture); }
        }

        public static string BeneficiariesNominatedFormat {
            get { return ResourceManager.GetString("BeneficiariesNominatedFormat", resourceCulture); }
        }

        public static string EmvGrowthRatesTitle {
            get { return ResourceManager.GetString("EmvGrowthRatesTitle", resourceCulture); }
        }

        public static string EmvGrowthRatesFormat {
            get { return ResourceManager.GetString("EmvGrowthRatesFormat", resourceCulture); }
        }

        public static string HowFundsIntro {
            get { return ResourceManager.GetString("HowFundsIntro", resourceCulture); }
        }

        public static string HowFundsManaged {
            get { return ResourceManager.GetString("HowFundsManaged", resourceCulture); }
        }

        public static string HowFundsChooseYourOwn {
            get { return ResourceManager.GetString("HowFundsChooseYourOwn", resourceCulture); }
        }

        public static string FundUnitsHeld {
            get { return ResourceManager.GetString("FundUnitsHeld", resourceCulture); }
        }

        public static string FundUnitsHeldInfo {
            get { return ResourceManager.GetString("FundUnitsHeldInfo", resourceCulture); }
        }

        public static string FundUnitPrice {
            get { return ResourceManager.GetString("FundUnitPrice", resourceCulture); }
        }

        public static string FundUnitPriceInfo {
            get { return ResourceManager.GetString("FundUnitPriceInfo", resourceCulture); }
        }

        public static string FundAllocation {
            get { return ResourceManager.GetString("FundAllocation", resourceCulture); }
        }

        public static string FundAllocationInfo {
            get { return ResourceManager.GetString("FundAllocationInfo", resourceCulture); }
        }

        public static string PercentageFormat {
            get { return ResourceManager.GetString("PercentageFormat", resourceCulture); }
        }

        public static string ChangeYourInvestments {
            get { return ResourceManager.GetString("ChangeYourInvestments", resourceCulture); }
        }

        public static string TransferInHeader {
            get { return ResourceManager.GetString("TransferInHeader", resourceCulture); }
        }

        public static string TransferInBody {
            get { return ResourceManager.GetString("TransferInBody", resourceCulture); }
        }

        public static string TransferInCheck {
            get { return ResourceManager.GetString("TransferInCheck", resourceCulture); }
        }

        public static string TransferInAction {
            get { return ResourceManager.GetString("TransferInAction", resourceCulture); }
        }

        public static string TransferInLearnMore {
            get { return ResourceManager.GetString("TransferInLearnMore", resourceCulture); }
        }

        public static string SnapshotBack {
            get { return ResourceManager.GetString("SnapshotBack", resourceCulture); }
        }

        public static string SnapshotIntroductionTitle {
            get { return ResourceManager.GetString("SnapshotIntroductionTitle", resourceCulture); }
        }

        public static string SnapshotIntroductionBodyFormat {
            get { return ResourceManager.GetString("SnapshotIntroductionBodyFormat", resourceCulture); }
        }

        public static string SnapshotOverviewTitle {
            get { return ResourceManager.GetString("SnapshotOverviewTitle", resourceCulture); }
        }

        public static string SnapshotOverviewValueFormat {
            get { return ResourceManager.GetString("SnapshotOverviewValueFormat", resourceCulture); }
        }

        public static string SnapshotOverviewUpFormat {
            get { return ResourceManager.GetString("SnapshotOverviewUpFormat", resourceCulture); }
        }

        public static string SnapshotOverviewDownFormat {
            get { return ResourceManager.GetString("SnapshotOverviewDownFormat", resourceCulture); }
        }

        public static string SnapshotContributionsTitle {
            get { return ResourceManager.GetString("SnapshotContributionsTitle", resourceCulture); }
        }

        public static string SnapshotContributionsPeriodFormat {
            get { return ResourceManager.GetString("SnapshotContributionsPeriodFormat", resourceCulture); }
        }

        public static string SnapshotYouPaidIn {
            get { return ResourceManager.GetString("SnapshotYouPaidIn", resourceCulture); }
        }

        public static string SnapshotEmployerPaidIn {
            get { return ResourceManager.GetString("SnapshotEmployerPaidIn", resourceCulture); }
        }

        public static string SnapshotTaxReliefAdded {
            get { return ResourceManager.GetString("SnapshotTaxReliefAdded", resourceCulture); }
        }

        public static string SnapshotTotalPaidIn {
            get { return ResourceManager.GetString("SnapshotTotalPaidIn", resourceCulture); }
        }

        public static string SnapshotFundsTitle {
            get { return ResourceManager.GetString("SnapshotFundsTitle", resourceCulture); }
        }

        public static string SnapshotFundsBody {
            get { return ResourceManager.GetString("SnapshotFundsBody", resourceCulture); }
        }

        public static string SnapshotInvestmentsTitle {
            get { return ResourceManager.GetString("SnapshotInvestmentsTitle", resourceCulture); }
        }

        public static string SnapshotInvestmentsGrewFormat {
            get { return ResourceManager.GetString("SnapshotInvestmentsGrewFormat", resourceCulture); }
        }

        public static string SnapshotInvestmentsFellFormat {
            get { return ResourceManager.GetString("SnapshotInvestmentsFellFormat", resourceCulture); }
        }

        public static string SnapshotRetirementAgeTitle {
            get { return ResourceManager.GetString("SnapshotRetirementAgeTitle", resourceCulture); }
        }

        public static string SnapshotRetirementAgeFormat {
            get { return ResourceManager.GetString("SnapshotRetirementAgeFormat", resourceCulture); }
        }

        public static string SnapshotNoRetirementAge {
            get { return ResourceManager.GetString("SnapshotNoRetirementAge", resourceCulture); }
        }

        public static string SnapshotRetirementFundTitle {
            get { return ResourceManager.GetString("SnapshotRetirementFundTitle", resourceCulture); }
        }

        public static string SnapshotRetirementFundFormat {
            get { return ResourceManager.GetString("SnapshotRetirementFundFormat", resourceCulture); }
        }

        public static string SnapshotRetirementIncomeTitle {
            get { return ResourceManager.GetString("SnapshotRetirementIncomeTitle", resourceCulture); }
        }

        public static string SnapshotRetirementIncomeFormat {
            get { return ResourceManager.GetString("SnapshotRetirementIncomeFormat", resourceCulture); }
        }

        public static string SnapshotNoProjection {
            get { return ResourceManager.GetString("SnapshotNoProjection", resourceCulture); }
        }

        public static string SnapshotHowCalculated {
            get { return ResourceManager.GetString("SnapshotHowCalculated", resourceCulture); }
        }

        public static string SnapshotHowCalculatedBody {
            get { return ResourceManager.GetString("SnapshotHowCalculatedBody", resourceCulture); }
        }

        public static string SnapshotAdviceTitle {
            get { return ResourceManager.GetString("SnapshotAdviceTitle", resourceCulture); }
        }

        public static string SnapshotAdviceBody {
            get { return ResourceManager.GetString("SnapshotAdviceBody", resourceCulture); }
        }

        public static string SnapshotAdviceTrustBody {
            get { return ResourceManager.GetString("SnapshotAdviceTrustBody", resourceCulture); }
        }

        public static string SnapshotExploreMoreTitle {
            get { return ResourceManager.GetString("SnapshotExploreMoreTitle", resourceCulture); }
        }

        public static string SnapshotInvestmentLoss {
            get { return ResourceManager.GetString("SnapshotInvestmentLoss", resourceCulture); }
        }

        public static string SnapshotPensionDetails {
            get { return ResourceManager.GetString("SnapshotPensionDetails", resourceCulture); }
        }

        public static string SnapshotReviewDifferentPension {
            get { return ResourceManager.GetString("SnapshotReviewDifferentPension", resourceCulture); }
        }
    }
}
