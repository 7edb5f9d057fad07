/*
 * The kinds of recommendation detail page, as read from Detail.Type.
 */
namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    public enum DetailType
    {
        NewBusiness,
        EligibilityCriteria
    }
}
