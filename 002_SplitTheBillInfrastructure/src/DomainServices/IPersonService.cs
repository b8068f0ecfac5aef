/*
 * Person operations: add if needed, add to an event, remove from an event.
 */
using SplitTheBill.Domain.Interfaces;

namespace SplitTheBill.Infrastructure.DomainServices
{
    public interface IPersonService
    {
        void AddPersonIfNeed(IPerson person);
        void AddPersonToEvent(IEvent @event, IPerson person);
        void Remove(IEvent @event, IPerson person);
    }
}
