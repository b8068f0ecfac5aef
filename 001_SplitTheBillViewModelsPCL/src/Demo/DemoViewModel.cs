/*
 * Pairs a demo name with a factory for its view model. Instance is built once at construction,
 * while Edit calls the factory again on each call.
 */
using System;
using SplitTheBill.ViewModels.Navigation;

namespace SplitTheBill.ViewModels.PCL.Demo
{
    class DemoViewModel : IDemoViewModel
    {
        private readonly Func<IViewModel> _createViewModelFunc;

        public DemoViewModel(string name, Func<IViewModel> createViewModelFunc)
        {
            Name = name;
            _createViewModelFunc = createViewModelFunc;

            // Runs the factory during construction, so an exception from the factory makes
            // construction fail.
            Instance = Edit();
        }

        public IViewModel Edit()
        {
            return _createViewModelFunc.Invoke();
        }

        public IViewModel Instance { get; }

        public string Name { get; }
    }
}
