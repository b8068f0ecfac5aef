/*
 * Observable item collection. Beyond ICollection it raises property-changed, collection-changed
 * and per-item ItemUpdated notifications, and it adds AddIfNeed, keyed by a primary key, and
 * Invalidate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;
using SplitTheBill.Domain.Interfaces;

namespace SplitTheBill.Infrastructure
{
    public interface IRepositoryItems<T> : ICollection<T>, INotifyPropertyChanged, INotifyCollectionChanged
    {
        void AddIfNeed(T item, object primaryKey);

        void Invalidate();
        event Action<IUpdatable> ItemUpdated;
    }

    public interface IRepositoryItemsFactory
    {
        /// <summary>
        /// T needs a parameterless constructor, and TI is the element type of the returned
        /// collection; both implement IUpdatable.
        /// </summary>
        IRepositoryItems<TI> CreateItems<T, TI>() where T : IUpdatable, new() where TI : IUpdatable;
    }
}
