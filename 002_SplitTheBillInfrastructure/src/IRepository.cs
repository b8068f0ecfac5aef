/*
 * Generic repository whose contents are reached only through its Items collection.
 */
namespace SplitTheBill.Infrastructure
{
    public interface IRepository<T>
    {
        IRepositoryItems<T> Items { get; }
    }
}
