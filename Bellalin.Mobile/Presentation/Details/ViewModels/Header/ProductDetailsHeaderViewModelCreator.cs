/*
 * Builds a detail screen's header from a title, an image name and a policy validity state. Create
 * works out the severity once through IsRenewable and uses it for the status image, while
 * GetStatusText picks the localized text on its own. The two mappings are independent:
 * RenewableSoon gets the RenewalDueSoon text with a normal severity and image, while
 * ExpiredWithinRenewalWindow gets the Expired text with a positive severity.
 */
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Support.Products.Details.Status;

namespace Bellalin.Mobile.Presentation.Details.ViewModels.Header
{
    /// <summary>
    /// The header of a policy's detail screen: its status follows the policy's validity state; a
    /// policy that can be renewed shows a positive status, every other state a normal one.
    /// </summary>
    public class ProductDetailsHeaderViewModelCreator : IProductDetailsHeaderViewModelCreator
    {
        /// <summary>
        /// Image names for the header status; the positive one is used exactly when the severity is
        /// positive.
        /// </summary>
        public const string NormalStatusImage = "details_header_status_normal";
        public const string PositiveStatusImage = "details_header_status_positive";

        public DetailsHeaderViewModel Create(string title, string imageName, PolicyValidityState validityState)
        {
            // Severity is computed once, so the image below and StatusSeverity always agree.
            var severity = IsRenewable(validityState) ? StatusSeverity.Positive : StatusSeverity.Normal;
            return new DetailsHeaderViewModel
            {
                Title = title,
                ImageName = imageName,
                StatusText = GetStatusText(validityState),
                StatusImage = severity == StatusSeverity.Positive ? PositiveStatusImage : NormalStatusImage,
                StatusSeverity = severity
            };
        }

        /// <summary>
        /// Lists six renewable states; RenewableSoon is not among them, so it yields a normal
        /// header.
        /// </summary>
        public static bool IsRenewable(PolicyValidityState state) =>
            state == PolicyValidityState.RenewableNow
            || state == PolicyValidityState.RenewableToday
            || state == PolicyValidityState.RenewableWithinOneMonth
            || state == PolicyValidityState.RenewableWithinTenDays
            || state == PolicyValidityState.RenewableWithinThreeMonths
            || state == PolicyValidityState.ExpiredWithinRenewalWindow;

        /// <summary>
        /// Each string getter reads ProductDetailsHeaderStrings.Culture at call time, so the text
        /// follows the current culture.
        /// </summary>
        private static string GetStatusText(PolicyValidityState state)
        {
            switch (state)
            {
                case PolicyValidityState.Active:
                    return ProductDetailsHeaderStrings.Active;
                case PolicyValidityState.ExpiringSoon:
                    return ProductDetailsHeaderStrings.ExpiringSoon;
                case PolicyValidityState.ExpiringToday:
                    return ProductDetailsHeaderStrings.ExpiringToday;
                // This state also counts as renewable in IsRenewable, so the Expired text appears
                // beside a positive status.
                case PolicyValidityState.ExpiredWithinRenewalWindow:
                    return ProductDetailsHeaderStrings.Expired;
                case PolicyValidityState.RenewableSoon:
                    return ProductDetailsHeaderStrings.RenewalDueSoon;
                case PolicyValidityState.RenewableToday:
                    return ProductDetailsHeaderStrings.RenewToday;
                case PolicyValidityState.RenewableNow:
                // These four renewable states share one text.
                case PolicyValidityState.RenewableWithinOneMonth:
                case PolicyValidityState.RenewableWithinTenDays:
                case PolicyValidityState.RenewableWithinThreeMonths:
                    return ProductDetailsHeaderStrings.ReadyToRenew;
                default:
                    // An outstanding query with the insurer (ErrorInStart, PendingANewQuote, ...).
                    return ProductDetailsHeaderStrings.ActionNeeded;
            }
        }
    }
}
