/*
 * Keeps an observable list ordered from highest to lowest key, where the key comes from a selector
 * given at construction. The constructor loads the items already sorted, AddItem inserts a new
 * item at its sorted position, and UpdateItemIndexIfNeed moves an item whose key has changed.
 * Callers must call UpdateItemIndexIfNeed after changing any value the selector reads, because the
 * list does not reorder itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms.Internals;

namespace SplitTheBill.ViewModels.PCL.Collections
{
    public class SortedDescendingObservableCollection<TViewModel, TKey> : ObservableCollection<TViewModel>, ISortedDescendingObservableCollection<TViewModel>
    {
        private readonly Func<TViewModel, TKey> _descendingSelector;

        public SortedDescendingObservableCollection(IEnumerable<TViewModel> items, Func<TViewModel, TKey> descendingSelector)
        {
            _descendingSelector = descendingSelector;

            foreach (var position in items.OrderByDescending(descendingSelector))
            {
                Add(position);
            }
        }

        public void AddItem(TViewModel item)
        {
            // Finds the slot by sorting a copy of the current items plus the new one and taking
            // the new item's position there. For example, keys 9, 5, 2 with a new 7 give index 1.
            // LINQ sorting is stable, so a new item with an equal key lands after the existing
            // ones.
            var index = this.Select(model => model)
                            .Append(item)
                            .OrderByDescending(_descendingSelector)
                            .IndexOf(item);

            Insert(index, item);
        }

        public void UpdateItemIndexIfNeed(TViewModel item)
        {
            var sourceIndex = IndexOf(item);

            if (sourceIndex == -1)
            {
                // Maybe item was deleted..
                return;
            }

            // Recomputes the item's place by sorting a copy. The live list changes only through
            // MoveItem, which raises a single Move notification instead of a remove and an add.
            var needIndex = this.Select(model => model).OrderByDescending(_descendingSelector).IndexOf(item);

            if (sourceIndex != needIndex)
            {
                MoveItem(sourceIndex, needIndex);
            }
        }
    }
}
