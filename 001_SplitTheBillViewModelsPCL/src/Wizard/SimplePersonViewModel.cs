/*
 * Wraps one person for a list row: Name reads and writes the model directly, the model's Updated
 * event refreshes all bindings, and the delete command hands this row to the owner's callback.
 * Dispose detaches from Updated so the person no longer holds a reference to the row.
 */
using System;
using System.Windows.Input;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.ViewModels.PCL.Core;
using SplitTheBill.ViewModels.PCL.Events;

namespace SplitTheBill.ViewModels.PCL.Wizard
{
    public class SimplePersonViewModel : ObservableObject, ISimplePersonViewModel, IDisposable
    {
        private readonly IPerson _person;

        public SimplePersonViewModel(IPerson person, Action<ISimplePersonViewModel> deletePerson)
        {
            _person = person;
            DeletePersonCommand = new OneTimeCommand(() => deletePerson.Invoke(this), 500);
            _person.Updated += OnUpdated;
        }

        private void OnUpdated(IUpdatable item)
        {
            RaiseAllPropertiesChanged();
        }

        public Guid Guid => _person.Guid;

        public string Name
        {
            get { return _person.Name; }
            set
            {
                // Equal names return early, so no change notification is raised.
                if (_person.Name == value)
                    return;
                _person.Name = value;
                RaisePropertyChangedEvent();
            }
        }

        public ICommand DeletePersonCommand { get; }

        public IPerson GetModel()
        {
            return _person;
        }

        public void Dispose()
        {
            _person.Updated -= OnUpdated;
        }
    }
}
