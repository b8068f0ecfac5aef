/*
 * Runs queued actions one at a time, in the order they were added, by chaining each onto the task
 * of the one before it. Any exception is logged through the crash logger and does not stop later
 * actions. Wait blocks until every action queued so far has finished.
 */
using System;
using System.Threading.Tasks;

namespace SplitTheBill.Infrastructure
{
    public class ActionDispatcher: IActionDispatcher
    {
        public static readonly IActionDispatcher Instance = new ActionDispatcher();

        /// <summary>
        /// Starts out completed, so the first queued action can run at once.
        /// </summary>
        private Task _lastTask = Task.FromResult(true);

        public void Add(System.Action action)
        {
            _lastTask = _lastTask.ContinueWith(task =>
                                                {
                                                    try
                                                        {
                                                            action();
                                                        }
                                                    catch (Exception exception)
                                                        {
                                                            // Logging needs
                                                            // ApplicationContext.InitializeCrashLogger to have
                                                            // run before any queued action fails.
                                                            ApplicationContext.Instance.CrashLogger.Log("ActionDispatcher has error:");
                                                            ApplicationContext.Instance.CrashLogger.Log(exception);
                                                        }
                                                    });
        }

        public void Wait()
        {
            _lastTask.Wait();
        }
    }
}
