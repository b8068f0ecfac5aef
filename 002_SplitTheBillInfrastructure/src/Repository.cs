/*
 * Wraps the item collection that the factory makes for implementation type T, exposing it as TI.
 * The collection is created once, in the constructor.
 */
using SplitTheBill.Domain.Interfaces;

namespace SplitTheBill.Infrastructure
{
    internal class Repository<T, TI> : IRepository<TI>
        where T : IUpdatable, new()
        where TI : IUpdatable
    {
        public Repository(IRepositoryItemsFactory repositoryItemsFactory)
        {
            Items = repositoryItemsFactory.CreateItems<T, TI>();
        }

        public IRepositoryItems<TI> Items { get; }
    }
}
