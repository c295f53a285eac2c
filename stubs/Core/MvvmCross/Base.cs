// Stand-in for MvvmCross's main-thread dispatcher: runs actions on the UI thread's
// SynchronizationContext, inline when already there or when there is no UI thread.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MvvmCross.Base
{
    /// <summary>
    /// Runs actions on a given SynchronizationContext: inline when already on it or when the
    /// context is null, otherwise posted there and awaited. MvvmCross's
    /// MvxMainThreadAsyncDispatcher is abstract and each platform supplies the thread switch, while
    /// this one is concrete.
    /// </summary>
    public interface IMvxMainThreadAsyncDispatcher
    {
        Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true);
        Task ExecuteOnMainThreadAsync(Func<Task> action, bool maskExceptions = true);
    }

    public interface IMvxMainThreadDispatcher
    {
        bool IsOnMainThread { get; }
    }

    public class MvxMainThreadAsyncDispatcher : IMvxMainThreadAsyncDispatcher, IMvxMainThreadDispatcher
    {
        private readonly SynchronizationContext _context;

        public MvxMainThreadAsyncDispatcher(SynchronizationContext context)
        {
            _context = context;
        }

        public bool IsOnMainThread => _context == null || SynchronizationContext.Current == _context;

        public Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true) =>
            ExecuteOnMainThreadAsync(() =>
            {
                action();
                return Task.CompletedTask;
            }, maskExceptions);

        public async Task ExecuteOnMainThreadAsync(Func<Task> action, bool maskExceptions = true)
        {
            if (IsOnMainThread)
            {
                await RunAsync(action, maskExceptions).ConfigureAwait(true);
                return;
            }

            var completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            _context.Post(async _ =>
            {
                try
                {
                    await RunAsync(action, maskExceptions).ConfigureAwait(true);
                    completion.SetResult(true);
                }
                catch (Exception exception)
                {
                    completion.SetException(exception);
                }
            }, null);
            await completion.Task.ConfigureAwait(false);
        }

        private static async Task RunAsync(Func<Task> action, bool maskExceptions)
        {
            try
            {
                await action().ConfigureAwait(true);
            }
            catch (Exception exception) when (maskExceptions)
            {
                Console.Error.WriteLine($"Exception masked on the main thread: {exception}");
            }
        }
    }
}
