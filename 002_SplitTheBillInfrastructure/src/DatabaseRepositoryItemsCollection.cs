/*
 * Keeps an in-memory observable list of domain items in step with the database. List changes
 * happen at once on the caller's thread, while each matching insert, update or delete is queued on
 * the shared ActionDispatcher and runs later, in order. Items in the list have their Updated event
 * wired to OnUpdated, which queues a write and re-raises the item as ItemUpdated. Invalidate and
 * Dispose wait for queued writes first, so a reload sees every write queued before it. Items are
 * cast between the interface and implementation types, so each one must really be a
 * TImplementation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure.Database;

namespace SplitTheBill.Infrastructure
{
    public class DatabaseRepositoryItemsCollection<TImplementation, TInterface> : ICollection<TInterface>, IRepositoryItems<TInterface>
        where TImplementation : IUpdatable, new()
        where TInterface : IUpdatable
    {
        private readonly ICalculatorDatabase                _database;
        private readonly ObservableCollection<TInterface>   _observableCollection;
        /// <summary>
        /// Raised on whatever thread raised the item's Updated event, before the queued write has
        /// run.
        /// </summary>
        public event Action<IUpdatable>                     ItemUpdated;
        private readonly IActionDispatcher                  _actionDispatcher = ActionDispatcher.Instance;

        public DatabaseRepositoryItemsCollection(ICalculatorDatabase database)
        {
            _database = database;
            _observableCollection = new ObservableCollection<TInterface>();
        }

        /// <summary>
        /// The given items are subscribed and listed, but nothing is written to the database for
        /// them.
        /// </summary>
        public DatabaseRepositoryItemsCollection(IEnumerable<TInterface> items, ICalculatorDatabase database)
        {
            _actionDispatcher = ActionDispatcher.Instance;
            _database = database;
            _observableCollection = new ObservableCollection<TInterface>(items);
            foreach (var item in _observableCollection)
            {
                item.Updated += OnUpdated;
            }
        }

        /// <summary>
        /// Queues an insert-or-replace of the item together with its children. A null item is
        /// skipped when the action runs.
        /// </summary>
        public void Save(IUpdatable item)
        {
            _actionDispatcher.Add(() => {
                if (item != null)
                {
                    _database.InsertOrReplaceWithChildren((TImplementation)item);
                }
            });
        }

        /// <summary>
        /// Runs at once on the caller's thread instead of going through the dispatcher.
        /// </summary>
        public void SaveAll()
        {
            foreach (var item in _observableCollection)
            {
                _database.InsertOrReplaceWithChildren((TImplementation)(IUpdatable)item);
            }
        }

        /// <summary>
        /// The insert is queued, but the item joins the list at once; an item already in the list
        /// is left as it is. A null item fails at the Updated subscription after the write has
        /// been queued.
        /// </summary>
        public void AddIfNeed(TInterface item, object primaryKey)
        {
            // Membership uses the items' Equals, as ObservableCollection.Contains does.
            if (item != null && _observableCollection.Contains(item))
            {
                return;
            }
            _actionDispatcher.Add(() => {
                if (item != null)
                {
                    _database.InsertIfNeed((TImplementation)(IUpdatable)item, primaryKey);
                }
            });
            item.Updated += OnUpdated;
            _observableCollection.Add(item);
        }

        public void Invalidate()
        {
            // Waiting first lets the reload read every queued write. Clear unsubscribes the old
            // items, so they stop queuing updates.
            _actionDispatcher.Wait();
            Clear();
            foreach (var item in _database.GetItems<TImplementation>())
            {
                _observableCollection.Add((TInterface)(object)item);
                item.Updated += OnUpdated;
            }
        }

        public IEnumerator<TInterface>                       GetEnumerator()            => _observableCollection.GetEnumerator();
        IEnumerator IEnumerable.                             GetEnumerator()            => GetEnumerator();
        public event PropertyChangedEventHandler             PropertyChanged;
        public event NotifyCollectionChangedEventHandler     CollectionChanged
        {
            // Handlers attach straight to the inner collection, so they see its Add and Remove
            // events and the single Reset that Clear raises.
            add      => _observableCollection.CollectionChanged += value;
            remove   => _observableCollection.CollectionChanged -= value;
        }

        public void Add(TInterface item)
        {
            _actionDispatcher.Add(() => {
                if (item != null)
                {
                    _database.Insert((TImplementation)(IUpdatable)item);
                }
            });
            // A null item is neither subscribed nor listed, and the queued insert skips it too.
            if (item != null)
            {
                item.Updated += OnUpdated;
                _observableCollection.Add(item);
            }
        }

        private void OnUpdated(IUpdatable item)
        {
            _actionDispatcher.Add(() => {
                if (item != null)
                {
                    _database.UpdateItemAsync((TImplementation)item);
                }
            });
            // Listeners hear about the change right away, before the queued update reaches the
            // database.
            RaiseItemUpdated(item);
        }

        public void Clear()
        {
            foreach (var item in _observableCollection)
            {
                item.Updated -= OnUpdated;
            }
            _observableCollection.Clear();
        }

        public bool             Contains(TInterface item)       => _observableCollection.Contains(item);
        public void             CopyTo(TInterface[] array, int arrayIndex)  => _observableCollection.CopyTo(array, arrayIndex);

        /// <summary>
        /// Returns whether the item was in the list. The delete is queued either way, with true as
        /// its second argument.
        /// </summary>
        public bool Remove(TInterface item)
        {
            if (item != null)
            {
                item.Updated -= OnUpdated;
            }
            _actionDispatcher.Add(() => {
                if (item != null)
                {
                    _database.Delete((TImplementation)(IUpdatable)item, true);
                }
            });
            return _observableCollection.Remove(item);
        }

        public int              Count                           => _observableCollection.Count;
        /// <summary>
        /// Never assigned, so it is always false.
        /// </summary>
        public bool             IsReadOnly                      { get ; }

        /// <summary>
        /// Waits for queued writes and unsubscribes every item, but leaves the list itself as it
        /// is.
        /// </summary>
        public void Dispose()
        {
            _actionDispatcher.Wait();
            foreach (var item in _observableCollection)
            {
                item.Updated -= OnUpdated;
            }
        }

        private void RaiseItemUpdated(IUpdatable item)
        {
            ItemUpdated?.Invoke(item);
        }
    }
}
