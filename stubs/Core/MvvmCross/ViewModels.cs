// Stand-in for MvvmCross's view model types: property-changed plumbing raised on the main thread,
// the view model lifecycle, bundles, observable collections, the application and its start.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.IoC;
using MvvmCross.Navigation;

namespace MvvmCross.ViewModels
{
    /// <summary>
    /// Property changes are raised inline when no dispatcher is registered or the caller is on the
    /// main thread; otherwise they are posted there. Navigation sets InitializeTask, and
    /// MvxAppStart marks itself started before it navigates to its first view model.
    /// </summary>
    public abstract class MvxNotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;

            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        public Task RaisePropertyChanged<T>(Expression<Func<T>> property) =>
            RaisePropertyChanged(((MemberExpression)property.Body).Member.Name);

        public Task RaisePropertyChanged([CallerMemberName] string whichProperty = "") =>
            RaisePropertyChanged(new PropertyChangedEventArgs(whichProperty));

        /// <summary>
        /// Raised at once on the main thread; from another thread it is posted to the main thread.
        /// </summary>
        public virtual Task RaisePropertyChanged(PropertyChangedEventArgs changedArgs)
        {
            IMvxMainThreadDispatcher dispatcher = null;
            Mvx.IoCProvider?.TryResolve(out dispatcher);
            if (dispatcher == null || dispatcher.IsOnMainThread)
            {
                PropertyChanged?.Invoke(this, changedArgs);
                return Task.CompletedTask;
            }

            return ((IMvxMainThreadAsyncDispatcher)dispatcher).ExecuteOnMainThreadAsync(() => PropertyChanged?.Invoke(this, changedArgs));
        }
    }

    public interface IMvxViewModel : INotifyPropertyChanged
    {
        void ViewAppearing();
        void ViewAppeared();
        void ViewDisappeared();
        void Prepare();
        Task Initialize();
        Task InitializeTask { get; set; }
    }

    public interface IMvxViewModel<in TParameter> : IMvxViewModel
    {
        void Prepare(TParameter parameter);
    }

    /// <summary>
    /// The lifecycle here is only appearing, appeared, disappeared, Prepare and Initialize, whereas
    /// MvvmCross also has ViewCreated, ViewDisappearing, ViewDestroy and state saving.
    /// </summary>
    public abstract class MvxViewModel : MvxNotifyPropertyChanged, IMvxViewModel
    {
        public virtual void ViewAppearing() { }
        public virtual void ViewAppeared() { }
        public virtual void ViewDisappeared() { }
        public virtual void Prepare() { }
        public virtual Task Initialize() => Task.CompletedTask;

        /// <summary>
        /// The running Initialize; navigation starts it and does not wait for it.
        /// </summary>
        public Task InitializeTask { get; set; }
    }

    public abstract class MvxViewModel<TParameter> : MvxViewModel, IMvxViewModel<TParameter>
    {
        public abstract void Prepare(TParameter parameter);
    }

    public interface IMvxBundle
    {
        IDictionary<string, string> Data { get; }
    }

    public class MvxBundle : IMvxBundle
    {
        public MvxBundle(IDictionary<string, string> data = null)
        {
            Data = data ?? new Dictionary<string, string>();
        }

        public IDictionary<string, string> Data { get; }
    }

    /// <summary>
    /// Unlike MvvmCross's collection, this one has no range methods such as AddRange or
    /// ReplaceWith.
    /// </summary>
    public class MvxObservableCollection<T> : ObservableCollection<T>
    {
        public MvxObservableCollection()
        {
        }

        public MvxObservableCollection(IEnumerable<T> items) : base(items)
        {
        }
    }

    public class MvxViewModelRequest
    {
        public Type ViewModelType { get; set; }
        public IDictionary<string, string> PresentationValues { get; set; }
    }

    public class MvxViewModelInstanceRequest : MvxViewModelRequest
    {
        public MvxViewModelInstanceRequest(IMvxViewModel viewModel)
        {
            ViewModelInstance = viewModel;
            ViewModelType = viewModel.GetType();
        }

        public IMvxViewModel ViewModelInstance { get; }
    }

    public interface IMvxApplication
    {
        void Initialize();
    }

    public abstract class MvxApplication : IMvxApplication
    {
        public virtual void Initialize()
        {
        }

        protected void RegisterCustomAppStart<TMvxAppStart>() where TMvxAppStart : class, IMvxAppStart =>
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IMvxAppStart, TMvxAppStart>();
    }

    public interface IMvxAppStart
    {
        Task StartAsync(object hint = null);
        bool IsStarted { get; }
    }

    public abstract class MvxAppStart : IMvxAppStart
    {
        protected readonly IMvxApplication Application;
        protected readonly IMvxNavigationService NavigationService;

        protected MvxAppStart(IMvxApplication application, IMvxNavigationService navigationService)
        {
            Application = application;
            NavigationService = navigationService;
        }

        public bool IsStarted { get; private set; }

        public Task StartAsync(object hint = null)
        {
            IsStarted = true;
            return NavigateToFirstViewModel(hint);
        }

        protected abstract Task NavigateToFirstViewModel(object hint = null);
    }
}
