/*
 * Holds the feedback view names for the product details and dashboard screens.
 */
namespace SolsaVia.Core.ViewModels
{
    public static class QualtricsConstants
    {
        public const string ProductDetailsFeedbackViewName = "ProductDetails";
        public const string DashboardFeedbackViewName = "DashboardView";
    }
}
