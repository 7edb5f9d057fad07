namespace Bellalin.Mobile.Models.Products
{
    /// <summary>
    /// A policy or account the customer holds. ProductType is the insurer's type name (for example
    /// "Motor", "Home", "Pension", "LifeProtection").
    /// </summary>
    public class Product
    {
        private const string AlpsProtectionProductType = "LifeProtection";

        public string PolicyNumber { get; set; }

        public string SecurePolicyNumber { get; set; }

        public string SecureMemberNumber { get; set; }

        public string DisplayName { get; set; }

        public string ProductType { get; set; }

        public string ProductSubType { get; set; }

        /// <summary>
        /// Set for workplace products, which are shown apart from personal ones.
        /// </summary>
        public string EmployerName { get; set; }

        /// <summary>
        /// False while the product's details are still being fetched after the customer summary.
        /// </summary>
        public bool IsLoadingCompleted { get; set; }

        /// <summary>
        /// The data-protection level a customer must have reached to see this product's details.
        /// </summary>
        public int DpaLevel { get; set; }

        public bool IsDpaLocked(int customerDpaLevel) => customerDpaLevel < DpaLevel;

        public bool IsAlpsProtectionProduct() =>
            string.Equals(ProductType, AlpsProtectionProductType, System.StringComparison.OrdinalIgnoreCase);
    }
}
