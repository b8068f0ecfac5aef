/*
 * Check operations: add one if needed, attach it to an event, remove it from an event, add a
 * person to it.
 */
using SplitTheBill.Domain.Interfaces;

namespace SplitTheBill.Infrastructure.DomainServices
{
    public interface ICheckService
    {
        void AddIfNeed(ICheck check);

        void AddCheckToEvent(IEvent @event, ICheck check);

        void Remove(IEvent @event, ICheck check);

        void AddPersonToCheck(ICheck check, IPerson person);
    }
}
