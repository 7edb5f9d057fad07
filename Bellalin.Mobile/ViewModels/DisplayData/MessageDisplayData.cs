namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// A plain message item, for example "some of your products can't be shown here".
    /// </summary>
    public class MessageDisplayData : BaseTappableDisplayData
    {
        public string Message { get; set; }
    }
}
