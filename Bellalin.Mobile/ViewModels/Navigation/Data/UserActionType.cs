namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    /// <summary>
    /// What a recommendation's action opens.
    /// </summary>
    public enum UserActionType
    {
        Web
    }
}
