/*
 * Base for editor view models with save and close commands. Save runs the chained save actions and
 * pops the page. Close on a new item asks whether to save, discard or stay, unless another
 * editor's save has already set force save. Closing the page without either command saves
 * implicitly through OnClosePage. Every save tells all other registered new-item editors to
 * force-save, so nested creation pages are kept together.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using SplitTheBill.Infrastructure;
using SplitTheBill.ViewModels.PCL.Core;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.LocalizedStrings;
using Command = Xamarin.Forms.Command;

namespace SplitTheBill.ViewModels.PCL.Events
{
    public abstract class SaveViewModel : ObservableObject, ISaveViewModel
    {
        private bool _isDiscardedChanges;
        private bool _isAlreadySavedOrClosed;
        private bool _isForceSave;
        private bool _isCreating;
        /// <summary>
        /// The callbacks start as no-ops, so OnSave and OnDiscardChanges can chain onto them
        /// without null checks.
        /// </summary>
        private Action _saveAction = () => { };
        private Action _discardChangesAction = () => { };

        protected SaveViewModel(bool isCreating)
        {
            _isCreating = isCreating;
            SaveCommand = new OneTimeCommand(OnSaveCommandExecuted);
            CloseCommand = new OneTimeCommand(OnCloseCommandExecuted);

            // The handler keeps this view model only while IsCreating is true.
            SaveAllViewModelsHandler.Instance.Register(this);
        }

        private async void OnCloseCommandExecuted()
        {
            // This is set before any awaiting, so if the page disappears during the dialog,
            // OnClosePage skips its implicit save.
            _isAlreadySavedOrClosed = true;
            // Another editor's save has already marked this one, so it saves without asking.
            if (IsForceSave)
            {
                InternalSave();
                await Close();
                return;
            }

            // Editing an existing item closes without prompting and without running the save
            // actions.
            if (IsCreating)
            {
                if (await HasChanges())
                {
                    switch (await NeedSafeChanges())
                    {
                        // Cancel keeps the page open, so leaving it later saves implicitly again.
                        case AlertDialogResult.Cancel:
                            _isAlreadySavedOrClosed = false;
                            return;

                        case AlertDialogResult.Yes:
                            InternalSave();
                            break;

                        case AlertDialogResult.No:
                            OnDeleteChangesCommand();
                            break;

                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
                else
                {
                    // A new item that HasChanges reports as unchanged is discarded, and
                    // BeforeClosePage is skipped.
                    OnDeleteChangesCommand();
                }
            }

            await Close();
        }

        public bool IsCreating
        {
            get => _isCreating;
            private set => SetProperty(ref _isCreating, value);
        }

        public ICommand SaveCommand { get; }
        public ICommand CloseCommand { get; }

        public bool IsForceSave
        {
            get => _isForceSave;
            private set => SetProperty(ref _isForceSave, value);
        }

        public void SetForceSaveIfNeeded()
        {
            // Only editors still creating switch to force save; turning off IsCreating also stops
            // them from prompting later.
            if (IsCreating)
            {
                IsForceSave = true;
                IsCreating = false;
            }
        }

        public void OnClosePage()
        {
            // This runs when the page goes away without the save or close commands, and then
            // counts as a save.
            if (_isAlreadySavedOrClosed)
                return;
            InternalSave();

            SaveAllViewModelsHandler.Instance.Unregister(this);

            IsForceSave = false;
            IsCreating = false;
        }

        private async void OnSaveCommandExecuted()
        {
            InternalSave();
            await Close();
        }

        private void InternalSave()
        {
            _isAlreadySavedOrClosed = true;
            // IsCreating is cleared before the save actions and SetSaveForAll, so this instance
            // ignores the force-save signal if it is still registered.
            IsCreating = false;
            OnSaveCommand();
            SaveAllViewModelsHandler.Instance.SetSaveForAll();
        }

        protected virtual Task<bool> HasChanges()
        {
            // By default an editor always counts as changed, so a new item prompts before it
            // closes.
            return Task.FromResult(true);
        }

        private Task<AlertDialogResult> NeedSafeChanges()
        {
            return ApplicationContext.Instance.AlertDialogService.ShowDialogAsync(Resource.YouMadeAchanges, Resource.DoYouWantToSaveThis, Resource.Yes, Resource.No, Resource.Cancel);
        }

        private async Task Close()
        {
            // Unregistering first means later saves in other editors no longer reach this one.
            SaveAllViewModelsHandler.Instance.Unregister(this);
            try
            {
                // After a discard the closing hook is skipped, and the page is popped directly.
                if (!_isDiscardedChanges)
                    await BeforeClosePage();
            }
            catch (TaskCanceledException)
            {
                // The page was left while the hook waited, so there is nothing to pop.
                return;
            }
            await NavigationService.Instance.PopAsync();
        }

        protected virtual Task BeforeClosePage()
        {
            return Task.CompletedTask;
        }

        private void OnSaveCommand()
        {
            _saveAction();
        }

        private void OnDeleteChangesCommand()
        {
            _isDiscardedChanges = true;
            _discardChangesAction();
        }

        public SaveViewModel OnSave(Action saveAction)
        {
            var previous = _saveAction;
            // Earlier actions run first; for example, OnSave(a).OnSave(b) runs a, then b.
            _saveAction = () =>
                          {
                              previous();
                              saveAction();
                          };
            return this;
        }

        /// <summary>
        /// Discard actions chain the same way and return this so calls can be chained fluently.
        /// </summary>
        public SaveViewModel OnDiscardChanges(Action discardAction)
        {
            var previous = _discardChangesAction;
            _discardChangesAction = () =>
                                    {
                                        previous();
                                        discardAction();
                                    };
            return this;
        }
    }
}
