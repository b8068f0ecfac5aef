/*
 * Two ICommand implementations, one typed and one untyped, that throttle Execute. A call is
 * dropped if fewer than the interval's milliseconds have passed since the last recorded time. An
 * accepted call queues the action on the main thread with Device.BeginInvokeOnMainThread. Execute
 * therefore returns before the action runs. CanExecute only forwards to the supplied predicate,
 * and CanExecuteChanged fires only when RaiseCanExecuteChanged is called.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace SplitTheBill.ViewModels.PCL.Events
{
    public class OneTimeCommand<T> : ICommand
        where T : class
    {
        private readonly Func<T, bool> _canExecute;
        private readonly Action<T> _execute;
        private readonly int _timeIntervalInMilliSeconds;
        private readonly object _lockObject = new object();
        private bool _isExecuting;
        private DateTime _lastExecuted;

        public OneTimeCommand(Action<T> execute, int timeIntervalInMilliSeconds = 500)
        {
            _execute = execute;
            _canExecute = obj => true;

            _timeIntervalInMilliSeconds = timeIntervalInMilliSeconds;

            InitLastExecuted();
        }

        public OneTimeCommand(Action<T> execute, Func<T, bool> canExecute, int timeIntervalInMilliSeconds = 500)
        {
            _execute = execute;
            _canExecute = canExecute;

            _timeIntervalInMilliSeconds = timeIntervalInMilliSeconds;

            InitLastExecuted();
        }

        public bool CanExecute(object parameter)
        {
            // The `as T` cast passes null to the predicate for a null parameter or one of another
            // type.
            return _canExecute(parameter as T);
        }

        public void Execute(object parameter)
        {
            // For example, with a 500 ms interval and a last time of 1000 ms, a call at 1300 is
            // dropped because 1500 > 1300, while a call at 1600 runs.
            if (_isExecuting || _lastExecuted.AddMilliseconds(_timeIntervalInMilliSeconds) > DateTime.UtcNow)
                return;

            _lastExecuted = DateTime.UtcNow;
            _isExecuting = true;
            // Only the action's queuing happens here; the action itself runs later on the UI
            // thread.
            Device.BeginInvokeOnMainThread(() => { _execute(parameter as T); });
            _isExecuting = false;
            // The time is stamped again after queuing, so the throttle window counts from this
            // point.
            _lastExecuted = DateTime.UtcNow;
        }

        public event EventHandler CanExecuteChanged;

        private void InitLastExecuted()
        {
            // Starting twice the interval in the past lets the first call run at once; with 500 ms
            // it begins 1000 ms back.
            _lastExecuted = DateTime.UtcNow.AddMilliseconds(-_timeIntervalInMilliSeconds * 2);
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class OneTimeCommand : ICommand
    {
        private readonly Func<object, bool> _canExecute;
        private readonly Action<object> _execute;
        private readonly int _timeIntervalInMilliSeconds;
        private readonly object _lockObject = new object();
        private bool _isExecuting;
        private DateTime _lastExecuted;

        public OneTimeCommand(Action execute, int timeIntervalInMilliSeconds = 500)
        {
            // Parameterless actions are wrapped, and the command parameter is ignored.
            _execute = obj => execute();
            _canExecute = obj => true;

            _timeIntervalInMilliSeconds = timeIntervalInMilliSeconds;

            InitLastExecuted();
        }

        public OneTimeCommand(Action execute, Func<bool> canExecute, int timeIntervalInMilliSeconds = 500)
        {
            _execute = obj => execute();
            _canExecute = obj => canExecute();

            _timeIntervalInMilliSeconds = timeIntervalInMilliSeconds;

            InitLastExecuted();
        }

        public OneTimeCommand(Action<object> execute, Func<object, bool> canExecute, int timeIntervalInMilliSeconds = 500)
        {
            _execute = execute;
            _canExecute = canExecute;

            _timeIntervalInMilliSeconds = timeIntervalInMilliSeconds;

            InitLastExecuted();
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            if (_isExecuting || _lastExecuted.AddMilliseconds(_timeIntervalInMilliSeconds) > DateTime.UtcNow)
                return;

            _lastExecuted = DateTime.UtcNow;
            _isExecuting = true;
            // As in the typed version, the action is only queued, and the throttle time is
            // refreshed after it.
            Device.BeginInvokeOnMainThread(() => { _execute(parameter); });
            _isExecuting = false;
            _lastExecuted = DateTime.UtcNow;
        }

        public event EventHandler CanExecuteChanged;

        private void InitLastExecuted()
        {
            _lastExecuted = DateTime.UtcNow.AddMilliseconds(-_timeIntervalInMilliSeconds * 2);
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
