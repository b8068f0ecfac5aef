/*
 * A no-op ICalculatorDatabase: every write method does nothing, methods returning int return 0,
 * and reads come from one private event list that no member here fills.
 */
using System.Collections.Generic;
using SplitTheBill.Domain;
using System.Linq;

namespace SplitTheBill.Infrastructure.Database
{
    public class EmptyCalculatorDatabase : ICalculatorDatabase
    {
        private readonly List<Event> _events = new List<Event>();

        public List<Event> GetEvents()
        {
            // Returns the field itself, not a copy, so events a caller adds show up in later
            // GetEvents and GetItems calls.
            return _events;
        }

        public List<T> GetItems<T>() where T : new()
        {
            // Casts each held event to T, so an empty list gives an empty result and an element
            // that is not a T makes Cast throw.
            return _events.Cast<T>().ToList();
        }

        public int UpdateItemAsync<T>(T item)
        {
            return 0;
        }

        public void UpdateWithChildren<T>(T item)
        {
        }

        public void Insert<T>(T item)
        {
        }

        public void InsertOrReplace<T>(T item)
        {
        }

        public void InsertIfNeed<T>(T item, object primaryKey) where T : new()
        {
        }

        public void InsertOrReplaceWithChildren<T>(T item)
        {
        }

        public void AddItem<T>(T item)
        {
        }

        public int AddItemAsync(Event item)
        {
            return 0;
        }

        public void Delete(object objectToDelete, bool recursive = true)
        {
        }

        public void Dispose()
        {
        }
    }
}
