/*
 * Contract for an event that owns lists of people and checks. People and checks are added as
 * objects but removed by Guid, and each addition or removal has its own notification event.
 */
using System;
using System.Collections.Generic;

namespace SplitTheBill.Domain.Interfaces
{
    public interface IEvent : IUpdatable, IDisposable
    {
        Guid Guid { get; }

        string Name { get; set; }

        DateTime Date { get; set; }

        List<IPerson> Persons { get; }

        List<ICheck> Checks { get; }

        void AddPerson(IPerson person);

        void AddCheck(ICheck check);

        void RemovePerson(Guid guid);

        void RemoveCheck(Guid guid);

        event Action<ICheck> CheckAdded;

        event Action<ICheck> CheckRemoved;

        event Action<IPerson> PersonAdded;

        event Action<IPerson> PersonRemoved;
    }
}
