// Stand-in for Android's main looper: the device's one main thread is the thread that called
// Forms.Init; work posted from any thread waits in a queue until RunUntilQuiet runs it there.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Android.OS
{
    public class Looper
    {
        private readonly ConcurrentQueue<Action> _queue = new ConcurrentQueue<Action>();

        public static Looper MainLooper { get; } = new Looper();

        /// <summary>
        /// Raised on the main thread each time the queue has run empty.
        /// </summary>
        public event Action Idle;

        public Thread Thread { get; private set; }

        public bool IsCurrentThread => Thread.CurrentThread == Thread;

        internal void Prepare()
        {
            Thread = Thread.CurrentThread;
            // The main thread may itself be a pool thread that blocks while it waits for quiet, so
            // the pool keeps enough threads ready for the app's background work.
            ThreadPool.GetMinThreads(out var workers, out var ports);
            ThreadPool.SetMinThreads(Math.Max(workers, 16), ports);
            SynchronizationContext.SetSynchronizationContext(new MainThreadSynchronizationContext());
        }

        public void Post(Action action)
        {
            _queue.Enqueue(action);
        }

        /// <summary>
        /// Runs queued work on the calling (main) thread until neither the queue nor the thread
        /// pool has had work waiting for a while.
        /// </summary>
        public void RunUntilQuiet()
        {
            var quietRounds = 0;
            while (quietRounds < 5)
            {
                if (_queue.TryDequeue(out var action))
                {
                    action();
                    quietRounds = 0;
                    continue;
                }
                Idle?.Invoke();
                if (!_queue.IsEmpty)
                {
                    continue;
                }
                Thread.Sleep(20);
                quietRounds = _queue.IsEmpty && ThreadPool.PendingWorkItemCount == 0 ? quietRounds + 1 : 0;
            }
        }

        private class MainThreadSynchronizationContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback callback, object state)
            {
                MainLooper.Post(() => callback(state));
            }

            public override void Send(SendOrPostCallback callback, object state)
            {
                if (MainLooper.IsCurrentThread)
                {
                    callback(state);
                    return;
                }
                using (var done = new ManualResetEventSlim())
                {
                    MainLooper.Post(() =>
                    {
                        callback(state);
                        done.Set();
                    });
                    done.Wait();
                }
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }
}
