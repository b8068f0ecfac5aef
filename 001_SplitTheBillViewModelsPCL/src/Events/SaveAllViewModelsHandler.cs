/*
 * Keeps one shared list of save view models that are still creating new items. SetSaveForAll tells
 * each of them to force-save, then empties the list, so each registration is signalled at most
 * once.
 */
using System.Collections.Generic;

namespace SplitTheBill.ViewModels.PCL.Events
{
    public class SaveAllViewModelsHandler
    {
        private readonly List<ISaveViewModel> _saveViewModels = new List<ISaveViewModel>();

        public static readonly SaveAllViewModelsHandler Instance = new SaveAllViewModelsHandler();

        public void SetSaveForAll()
        {
            foreach (var saveViewModel in _saveViewModels)
            {
                saveViewModel.SetForceSaveIfNeeded();
            }

            _saveViewModels.Clear();
        }

        public void Register(ISaveViewModel viewModel)
        {
            // View models that edit existing items are never kept, so a save never forces them.
            if (!viewModel.IsCreating)
                return;

            _saveViewModels.Add(viewModel);
        }

        public void Unregister(ISaveViewModel viewModel)
        {
            _saveViewModels.Remove(viewModel);
        }
    }
}
