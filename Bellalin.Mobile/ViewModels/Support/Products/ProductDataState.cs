namespace Bellalin.Mobile.ViewModels.Support.Products
{
    /// <summary>
    /// How complete a product's data is. The screens name the complete state differently
    /// (ValidData, All, Success, OK, Available, Active, SufficientData); these are one value.
    /// </summary>
    public enum ProductDataState
    {
        // The data is missing what the screen needs.
        Invalid = 0,

        // The product's details could not be retrieved.
        ApiError = 1,

        // Some of the data is there, enough for part of the screen.
        Partial = 2,

        ValidData = 3,

        All = ValidData,
        Success = ValidData,
        OK = ValidData,
        Available = ValidData,
        Active = ValidData,
        SufficientData = ValidData
    }
}
