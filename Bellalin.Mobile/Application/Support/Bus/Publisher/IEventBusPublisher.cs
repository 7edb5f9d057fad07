/*
 * Hands an event to the bus, where IEventBus subscriptions receive it.
 */
namespace Bellalin.Mobile.Application.Support.Bus.Publisher
{
    public interface IEventBusPublisher
    {
        void PublishEvent<TEvent>(TEvent evt);
    }
}
