/*
 * Mirrors a repository's model items as view models, creating one through the supplied factory for
 * each model and following the repository's collection-change notifications. Added models get new
 * view models appended at the end. Removed models have their matching view models found through
 * the equality delegate and disposed. A reset disposes and clears everything, while replace and
 * move changes are ignored. Dispose unsubscribes from the repository and disposes the view models;
 * until it is called, the repository's event keeps this collection reachable.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SplitTheBill.Infrastructure;
using SplitTheBill.ViewModels.PCL.Extensions;
using Xamarin.Forms;

namespace SplitTheBill.ViewModels.PCL.Collections
{
    public class ViewModelCollection<TModel, TViewModel> : ObservableCollection<TViewModel>, IViewModelCollection<TViewModel>
    {
        private readonly IRepositoryItems<TModel> _repositoryItems;

        private readonly Func<TModel, TViewModel> _createViewModelFunc;
        /// <summary>
        /// Decides whether a view model belongs to a model. It is the only link used on removal,
        /// since view models are not stored by model.
        /// </summary>
        private readonly Func<TModel, TViewModel, bool> _equaler;

        public ViewModelCollection(IRepositoryItems<TModel> repositoryItems, Func<TModel, TViewModel> createViewModelFunc, Func<TModel, TViewModel, bool> equaler)
        {
            _repositoryItems = repositoryItems;
            _createViewModelFunc = createViewModelFunc;
            _equaler = equaler;
            // The initial view models are created synchronously in repository order. Later
            // additions are appended at the end, not at the model's index.
            _repositoryItems.CollectionChanged += OnRepositoryItemsCollectionChanged;
            AddItemsInternal(repositoryItems);
        }

        private void AddItemsInternal(IEnumerable<TModel> newItems)
        {
            foreach (var item in newItems)
            {
                Add(_createViewModelFunc(item));
            }
        }

        private void OnRepositoryItemsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Every change is queued to the UI thread and applied asynchronously. e.NewItems and
            // e.OldItems are read only when the queued action runs.
            Device.BeginInvokeOnMainThread(() =>
            {
                switch (e.Action)
                {
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                        AddItemsInternal(e.NewItems.Cast<TModel>());
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                        foreach (TModel oldItem in e.OldItems)
                        {
                            OnRemove(oldItem);
                        }
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                        // Disposes every view model before clearing, since a reset event carries
                        // no list of old items.
                        this.ForEach(vm =>
                        {
                            vm.DisposeIfDisposable();
                        });
                        Clear();
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            });
        }

        private void OnRemove(TModel item)
        {
            // ToArray takes a snapshot so removing items does not break the enumeration. Every
            // view model the delegate matches is removed, not just the first.
            foreach (var vm in this.Where(vm => _equaler(item, vm)).ToArray())
            {
                Remove(vm);
                vm.DisposeIfDisposable();
            }
        }

        /// <summary>
        /// Only unsubscribes and disposes; the disposed view models stay in the list.
        /// </summary>
        public void Dispose()
        {
            _repositoryItems.CollectionChanged -= OnRepositoryItemsCollectionChanged;
            this.ForEach(vm =>
            {
                vm.DisposeIfDisposable();
            });
        }
    }
}
