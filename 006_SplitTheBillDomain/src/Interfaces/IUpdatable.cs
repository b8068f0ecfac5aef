/*
 * Shared change notification for domain objects; Updated hands listeners an IUpdatable.
 */
using System;

namespace SplitTheBill.Domain.Interfaces
{
    public interface IUpdatable
    {
        event Action<IUpdatable> Updated;
    }
}
