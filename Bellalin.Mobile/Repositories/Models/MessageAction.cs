using Bellalin.Mobile.ViewModels.DisplayData.Messages;
using SQLite;

namespace Bellalin.Mobile.Repositories.Models
{
    /// <summary>
    /// A call to action of a <see cref="Message"/> (a row of the local database).
    /// </summary>
    public class MessageAction
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        [Indexed]
        public string MessageId { get; set; }

        public string Label { get; set; }

        public MessageActionType ActionType { get; set; }

        /// <summary>
        /// A web address, or the phone number for <see cref="MessageActionType.AppPhoneDialer"/>.
        /// </summary>
        public string ActionUri { get; set; }

        public string Tag { get; set; }

        /// <summary>
        /// The view model opened by an <see cref="MessageActionType.AppJourney"/> action.
        /// </summary>
        public string ViewModelName { get; set; }

        /// <summary>
        /// JSON object of string values passed to that view model.
        /// </summary>
        public string NavigationData { get; set; }

        public string DexSchemaName { get; set; }

        public string DexSchemaVersion { get; set; }

        public string DexPayload { get; set; }
    }
}
