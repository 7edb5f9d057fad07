/*
 * The kinds of section a display data screen can hold.
 */
using System;

namespace Bellalin.Mobile.ViewModels.DisplayData.Section
{
    public enum DisplayDataSectionType
    {
        Fixed,
        Header,
        PopularProducts,
        Products,
        SelectInsuranceOffers,
    }
}
