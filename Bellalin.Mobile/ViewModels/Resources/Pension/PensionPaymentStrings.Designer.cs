namespace Bellalin.Mobile.ViewModels.Resources.Pension {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class PensionPaymentStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal PensionPaymentStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Bellalin.Mobile.ViewModels.Resources.Pension.PensionPaymentStrings", typeof(PensionPaymentStrings).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string Ok {
            get { return ResourceManager.GetString("Ok", resourceCulture); }
        }

        public static string SinglePaymentHeader {
            get { return ResourceManager.GetString("SinglePaymentHeader", resourceCulture); }
        }

        public static string SinglePaymentOnlineBody {
            get { return ResourceManager.GetString("SinglePaymentOnlineBody", resourceCulture); }
        }

        public static string SinglePaymentInAppBody {
            get { return ResourceManager.GetString("SinglePaymentInAppBody", resourceCulture); }
        }

        public static string SinglePaymentMyMoneyBody {
            get { return ResourceManager.GetString("SinglePaymentMyMoneyBody", resourceCulture); }
        }

        public static string SinglePaymentUnisureBody {
            get { return ResourceManager.GetString("SinglePaymentUnisureBody", resourceCulture); }
        }

        public static string PaymentTypesNotAccepted {
            get { return ResourceManager.GetString("PaymentTypesNotAccepted", resourceCulture); }
        }

        public static string PaymentTypesNotAcceptedMessage {
            get { return ResourceManager.GetString("PaymentTypesNotAcceptedMessage", resourceCulture); }
        }

        public static string YourPensionAndRetirement {
            get { return ResourceManager.GetString("YourPensionAndRetirement", resourceCulture); }
        }

        public static string NeedHelp {
            get { return ResourceManager.GetString("NeedHelp", resourceCulture); }
        }

        public static string Amount {
            get { return ResourceManager.GetString("Amount", resourceCulture); }
        }

        public static string AmountRangeFormat {
            get { return ResourceManager.GetString("AmountRangeFormat", resourceCulture); }
        }

        public static string Choose {
            get { return ResourceManager.GetString("Choose", resourceCulture); }
        }

        public static string EmploymentStatus {
            get { return ResourceManager.GetString("EmploymentStatus", resourceCulture); }
        }

        public static string EmploymentStatuses {
            get { return ResourceManager.GetString("EmploymentStatuses", resourceCulture); }
        }

        public static string FundSource {
            get { return ResourceManager.GetString("FundSource", resourceCulture); }
        }

        public static string FundSources {
            get { return ResourceManager.GetString("FundSources", resourceCulture); }
        }

        public static string DetailsHeader {
            get { return ResourceManager.GetString("DetailsHeader", resourceCulture); }
        }

        public static string TaxReliefAdded {
            get { return ResourceManager.GetString("TaxReliefAdded", resourceCulture); }
        }

        public static string Next {
            get { return ResourceManager.GetString("Next", resourceCulture); }
        }

        public static string AmountRequired {
            get { return ResourceManager.GetString("AmountRequired", resourceCulture); }
        }

        public static string DetailsMissingTitle {
            get { return ResourceManager.GetString("DetailsMissingTitle", resourceCulture); }
        }

        public static string DetailsMissingMessage {
            get { return ResourceManager.GetString("DetailsMissingMessage", resourceCulture); }
        }

        public static string AllocationHeader {
            get { return ResourceManager.GetString("AllocationHeader", resourceCulture); }
        }

        public static string ManagedAllocation {
            get { return ResourceManager.GetString("ManagedAllocation", resourceCulture); }
        }

        public static string ChooseYourOwnAllocation {
            get { return ResourceManager.GetString("ChooseYourOwnAllocation", resourceCulture); }
        }

        public static string EditAllocation {
            get { return ResourceManager.GetString("EditAllocation", resourceCulture); }
        }

        public static string AllocationNotHundredFormat {
            get { return ResourceManager.GetString("AllocationNotHundredFormat", resourceCulture); }
        }

        public static string EditAllocationHeader {
            get { return ResourceManager.GetString("EditAllocationHeader", resourceCulture); }
        }

        public static string ConfirmAllocation {
            get { return ResourceManager.GetString("ConfirmAllocation", resourceCulture); }
        }

        public static string ShareInvalid {
            get { return ResourceManager.GetString("ShareInvalid", resourceCulture); }
        }

        public static string SubmitHeader {
            get { return ResourceManager.GetString("SubmitHeader", resourceCulture); }
        }

        public static string YouPay {
            get { return ResourceManager.GetString("YouPay", resourceCulture); }
        }

        public static string TaxRelief {
            get { return ResourceManager.GetString("TaxRelief", resourceCulture); }
        }

        public static string TotalPaidIn {
            get { return ResourceManager.GetString("TotalPaidIn", resourceCulture); }
        }

        public static string PayByCard {
            get { return ResourceManager.GetString("PayByCard", resourceCulture); }
        }

        public static string PayByBankTransfer {
            get { return ResourceManager.GetString("PayByBankTransfer", resourceCulture); }
        }

        public static string RequestFailed {
            get { return ResourceManager.GetString("RequestFailed", resourceCulture); }
        }

        public static string BacsHeader {
            get { return ResourceManager.GetString("BacsHeader", resourceCulture); }
        }

        public static string BacsBodyFormat {
            get { return ResourceManager.GetString("BacsBodyFormat", resourceCulture); }
        }

        public static string AccountName {
            get { return ResourceManager.GetString("AccountName", resourceCulture); }
        }

        public static string SortCode {
            get { return ResourceManager.GetString("SortCode", resourceCulture); }
        }

        public static string AccountNumber {
            get { return ResourceManager.GetString("AccountNumber", resourceCulture); }
        }

        public static string PaymentReference {
            get { return ResourceManager.GetString("PaymentReference", resourceCulture); }
        }

        public static string Done {
            get { return ResourceManager.GetString("Done", resourceCulture); }
        }

        public static string CardHeader {
            get { return ResourceManager.GetString("CardHeader", resourceCulture); }
        }

        public static string CardBodyFormat {
            get { return ResourceManager.GetString("CardBodyFormat", resourceCulture); }
        }

        public static string PayNow {
            get { return ResourceManager.GetString("PayNow", resourceCulture); }
        }

        public static string CardDeclined {
            get { return ResourceManager.GetString("CardDeclined", resourceCulture); }
        }

        public static string CompleteHeader {
            get { return ResourceManager.GetString("CompleteHeader", resourceCulture); }
        }

        public static string CompleteCardFormat {
            get { return ResourceManager.GetString("CompleteCardFormat", resourceCulture); }
        }

        public static string CompleteBacsFormat {
            get { return ResourceManager.GetString("CompleteBacsFormat", resourceCulture); }
        }

        public static string CompleteTaxReliefFormat {
            get { return ResourceManager.GetString("CompleteTaxReliefFormat", resourceCulture); }
        }
    }
}
