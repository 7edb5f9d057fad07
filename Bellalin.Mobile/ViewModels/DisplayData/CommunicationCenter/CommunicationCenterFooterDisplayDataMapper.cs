/*
 * Builds the inbox footer item; each call returns a new instance whose Title is the fixed
 * retention note.
 */
namespace Bellalin.Mobile.ViewModels.DisplayData.CommunicationCenter
{
    /// <summary>
    /// The note under the inbox's messages.
    /// </summary>
    public class CommunicationCenterFooterDisplayDataMapper : ICommunicationCenterFooterDisplayDataMapper
    {
        public const string FooterText = "Messages are kept here for 12 months.";

        public CommunicationCenterFooterDisplayData GetDisplayData() => new CommunicationCenterFooterDisplayData { Title = FooterText };
    }
}
