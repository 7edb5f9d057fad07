namespace SolsaVia.Core.ViewModels.Products.Detail.CallToAction
{
    /// <summary>
    /// Represents an actionable object related to a product definition.
    /// </summary>
    public enum ProductDetailActionType
    {
        /// <summary>
        /// Used only as a default for recovery in cases where the action type was null.
        /// </summary>
        Unknown,

        /// <summary>
        /// Generates a Make a Claim action.
        /// </summary>
        MakeAClaim,

        /// <summary>
        /// Generates a View Documents action.
        /// </summary>
        ViewDocuments,

        /// <summary>
        /// Generates a Change Policy Details action.
        /// </summary>
        ChangePolicyDetails,

        /// <summary>
        /// Generates a View Policy Details action.
        /// </summary>
        ViewPolicyDetails,

        /// <summary>
        /// Generates a View Faq action.
        /// </summary>
        Faq,

        /// <summary>
        /// Generates a call to the help line for the product.
        /// </summary>
        HelpNumber
    }
}
