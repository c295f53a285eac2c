// Stand-in for MvvmCross's commands: sync, async and generic, with CanExecute. An async command
// refuses a second run while one is going on.
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace MvvmCross.Commands
{
    /// <summary>
    /// Commands run their delegate only while CanExecute holds. The async ones report CanExecute as
    /// false for the whole of a run, so a second run started meanwhile does nothing. Unlike
    /// MvvmCross's async commands, these take no cancellation token and have no option to allow
    /// concurrent runs.
    /// </summary>
    public interface IMvxCommand : ICommand
    {
        void Execute();
    }

    public interface IMvxCommand<in T> : IMvxCommand
    {
        void Execute(T parameter);
    }

    public interface IMvxAsyncCommand : IMvxCommand
    {
        Task ExecuteAsync(object parameter = null);
    }

    public interface IMvxAsyncCommand<in T> : IMvxCommand<T>
    {
        Task ExecuteAsync(T parameter);
    }

    public abstract class MvxCommandBase
    {
        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    public class MvxCommand : MvxCommandBase, IMvxCommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public MvxCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute() => _canExecute == null || _canExecute();
        public bool CanExecute(object parameter) => CanExecute();

        public void Execute()
        {
            if (CanExecute())
                _execute();
        }

        public void Execute(object parameter) => Execute();
    }

    public class MvxCommand<T> : MvxCommandBase, IMvxCommand<T>
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute(T parameter) => _canExecute == null || _canExecute(parameter);
        public bool CanExecute(object parameter) => CanExecute((T)parameter);

        public void Execute(T parameter)
        {
            if (CanExecute(parameter))
                _execute(parameter);
        }

        public void Execute(object parameter) => Execute((T)parameter);
        public void Execute() => Execute(default(T));
    }

    public abstract class MvxAsyncCommandBase : MvxCommandBase
    {
        private bool _isRunning;

        protected bool IsRunning => _isRunning;

        protected async Task RunAsync(Func<Task> execute)
        {
            _isRunning = true;
            RaiseCanExecuteChanged();
            try
            {
                await execute().ConfigureAwait(true);
            }
            finally
            {
                _isRunning = false;
                RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Execute does not wait; a failure is reported rather than lost.
        /// </summary>
        protected static async void FireAndForget(Func<Task> run)
        {
            try
            {
                await run().ConfigureAwait(true);
            }
            catch (Exception exception)
            {
                Console.Error.WriteLine($"Command failed: {exception}");
            }
        }
    }

    public class MvxAsyncCommand : MvxAsyncCommandBase, IMvxAsyncCommand
    {
        private readonly Func<Task> _execute;
        private readonly Func<bool> _canExecute;

        public MvxAsyncCommand(Func<Task> execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute() => !IsRunning && (_canExecute == null || _canExecute());
        public bool CanExecute(object parameter) => CanExecute();

        public Task ExecuteAsync(object parameter = null) => CanExecute() ? RunAsync(_execute) : Task.CompletedTask;

        public void Execute() => FireAndForget(() => ExecuteAsync());
        public void Execute(object parameter) => Execute();
    }

    public class MvxAsyncCommand<T> : MvxAsyncCommandBase, IMvxAsyncCommand<T>
    {
        private readonly Func<T, Task> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxAsyncCommand(Func<T, Task> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute(T parameter) => !IsRunning && (_canExecute == null || _canExecute(parameter));
        public bool CanExecute(object parameter) => CanExecute((T)parameter);

        public Task ExecuteAsync(T parameter) => CanExecute(parameter) ? RunAsync(() => _execute(parameter)) : Task.CompletedTask;

        public void Execute(T parameter) => FireAndForget(() => ExecuteAsync(parameter));
        public void Execute(object parameter) => Execute((T)parameter);
        public void Execute() => Execute(default(T));
    }
}
