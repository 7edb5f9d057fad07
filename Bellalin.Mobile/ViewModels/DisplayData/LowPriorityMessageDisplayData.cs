namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// A message shown in the quieter style used for low priority notices.
    /// </summary>
    public class LowPriorityMessageDisplayData : MessageDisplayData
    {
    }
}
