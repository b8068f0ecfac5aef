/*
 * Storage contract for events and generic records. Reads return lists, and writes come as update,
 * insert, insert-or-replace, add and delete variants. EmptyCalculatorDatabase implements every
 * write as a no-op.
 */
using System.Collections.Generic;
using SplitTheBill.Domain;

namespace SplitTheBill.Infrastructure.Database
{
    public interface ICalculatorDatabase
    {
        List<Event> GetEvents();
        List<T> GetItems<T>() where T: new();

        int UpdateItemAsync<T>(T item);
        void UpdateWithChildren<T>(T item);

        void Insert<T>(T item);
        void InsertOrReplace<T>(T item);
        void InsertIfNeed<T>(T item, object primaryKey) where T : new();
        void InsertOrReplaceWithChildren<T>(T item);
        void AddItem<T>(T item);
        int AddItemAsync(Event item);

        /// <summary>
        /// recursive defaults to true, so callers that leave it out get the recursive form.
        /// </summary>
        void Delete(object objectToDelete, bool recursive = true);
    }
}
