// Stand-in for Android's main looper: one UI thread with a message queue, as a SynchronizationContext.
// Whoever plays the device pumps it; work posted from other threads (HTTP replies) waits in the queue.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Android.Host
{
    public sealed class UiThread : SynchronizationContext
    {
        /// <summary>
        /// Counts the app's HTTP requests in flight, from the events HttpClient reports.
        /// </summary>
        private sealed class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            public static int InFlight;

            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                    listener.Subscribe(this);
            }

            public void OnNext(KeyValuePair<string, object> value)
            {
                if (value.Key == "System.Net.Http.HttpRequestOut.Start")
                    Interlocked.Increment(ref InFlight);
                else if (value.Key == "System.Net.Http.HttpRequestOut.Stop")
                    Interlocked.Decrement(ref InFlight);
            }

            public void OnCompleted()
            {
            }

            public void OnError(Exception error)
            {
            }
        }

        static UiThread()
        {
            DiagnosticListener.AllListeners.Subscribe(new HttpWatch());
        }

        private readonly Queue<(SendOrPostCallback Callback, object State)> _queue = new Queue<(SendOrPostCallback, object)>();
        private int _operations;
        private long _lastActivity = Environment.TickCount64;

        public static UiThread Current { get; private set; }

        public Thread Thread { get; private set; }

        /// <summary>
        /// Makes the calling thread the UI thread.
        /// </summary>
        public static UiThread Install()
        {
            Current = new UiThread { Thread = Thread.CurrentThread };
            SetSynchronizationContext(Current);
            return Current;
        }

        public bool IsOnUiThread => Thread.CurrentThread == Thread;

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (_queue)
            {
                _queue.Enqueue((d, state));
                Monitor.PulseAll(_queue);
            }
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsOnUiThread)
            {
                d(state);
                return;
            }
            using var done = new ManualResetEventSlim();
            Post(_ => { try { d(state); } finally { done.Set(); } }, null);
            done.Wait();
        }

        // async void methods started on this thread count as work in progress until they end.
        public override void OperationStarted() => Interlocked.Increment(ref _operations);

        public override void OperationCompleted() => Interlocked.Decrement(ref _operations);

        public override SynchronizationContext CreateCopy() => this;

        /// <summary>
        /// Runs queued work until the app is idle: the queue is empty, no HTTP request is in flight,
        /// the thread pool has settled, and no async work started on this thread is still running,
        /// or nothing has happened for quietMs (work waiting on the user, such as an open dialog). Exceptions thrown by the app's code on this thread
        /// propagate, as they would crash the app. Tells whether any work ran.
        /// </summary>
        public bool RunUntilIdle(int timeoutMs = 20000, int quietMs = 400)
        {
            var ran = false;
            var watch = Stopwatch.StartNew();
            var poolCompleted = ThreadPool.CompletedWorkItemCount;
            var poolActivity = Environment.TickCount64;
            while (watch.ElapsedMilliseconds < timeoutMs)
            {
                (SendOrPostCallback Callback, object State) item;
                lock (_queue)
                {
                    if (_queue.Count == 0)
                    {
                        var now = Environment.TickCount64;
                        if (ThreadPool.CompletedWorkItemCount != poolCompleted || ThreadPool.PendingWorkItemCount > 0)
                        {
                            poolCompleted = ThreadPool.CompletedWorkItemCount;
                            poolActivity = now;
                        }
                        var quiet = now - Interlocked.Read(ref _lastActivity);
                        var poolQuiet = now - poolActivity;
                        if (Volatile.Read(ref HttpWatch.InFlight) <= 0 && poolQuiet >= 30
                            && ((Volatile.Read(ref _operations) <= 0 && quiet >= 30) || quiet >= quietMs))
                            return ran;
                        Monitor.Wait(_queue, 5);
                        continue;
                    }
                    item = _queue.Dequeue();
                }
                item.Callback(item.State);
                ran = true;
                Interlocked.Exchange(ref _lastActivity, Environment.TickCount64);
            }
            return ran;
        }
    }
}
