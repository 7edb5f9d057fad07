/*
 * Picks the command creator for a message action by the action's type.
 */
namespace Bellalin.Mobile.ViewModels.DisplayData.Messages
{
    public interface ICommunicationCenterMessageActionCommandCreatorFactory
    {
        IMessageActionCommandCreator GetMessageActionCommandCreator(MessageActionType messageActionType);
    }
}
