/*
 * Contract for adding an event and for removing one.
 */
using SplitTheBill.Domain.Interfaces;

namespace SplitTheBill.Infrastructure.DomainServices
{
    public interface IEventService
    {
        void Add(IEvent @event);
        void Remove(IEvent @event);
    }
}
