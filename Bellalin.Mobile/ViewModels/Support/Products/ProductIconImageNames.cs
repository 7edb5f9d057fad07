/*
 * Names of the icon images shown on product cards, one per product line, plus
 * ImageNameMinimumData.
 */
namespace Bellalin.Mobile.ViewModels.Support.Products
{
    /// <summary>
    /// Names of the product card icons (platform image resources).
    /// </summary>
    public static class ProductIconImageNames
    {
        /// <summary>
        /// These are const, so their values are compiled into every assembly that reads them;
        /// changing one needs those assemblies rebuilt to take effect.
        /// </summary>
        public const string ImageNameMotor = "icon_card_motor";
        public const string ImageNameMotorCycle = "icon_card_motorcycle";
        public const string ImageNameHome = "icon_card_home";
        public const string ImageNameTravel = "icon_card_travel";
        public const string ImageNameHealth = "icon_card_health";
        public const string ImageNameFamily = "icon_card_family";
        public const string ImageNameLife = "icon_card_life";
        public const string ImageNameFinancial = "icon_card_financial";
        public const string ImageNameBreakDown = "icon_card_breakdown";
        public const string ImageNamePet = "icon_card_pet";
        public const string ImageNameMinimumData = "icon_card_minimum_data";
    }
}
