/*
 * A bindable collection with collection and property change notifications, plus AddItem for
 * inserting an item and UpdateItemIndexIfNeed for updating an existing item's index.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace SplitTheBill.ViewModels.PCL.Collections
{
    public interface ISortedDescendingObservableCollection<TViewModel> :
        ICollection<TViewModel>,
        INotifyCollectionChanged,
        INotifyPropertyChanged
    {
        void AddItem(TViewModel item);
        void UpdateItemIndexIfNeed(TViewModel item);
    }
}
