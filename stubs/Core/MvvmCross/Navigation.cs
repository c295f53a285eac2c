// Stand-in for MvvmCross's navigation service and view presenter contract: navigation builds the
// view model from the container, prepares it, starts its Initialize and hands it to the presenter.
using System;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Presenters
{
    /// <summary>
    /// Navigate builds the view model through IoCConstruct, calls Prepare and then Prepare with the
    /// parameter, starts Initialize without awaiting it and shows the instance. The cancellation
    /// token is never read, and the navigation events of MvvmCross's service are absent.
    /// </summary>
    public interface IMvxViewPresenter
    {
        Task<bool> Show(MvxViewModelRequest request);
        Task<bool> Close(IMvxViewModel viewModel);
    }
}

namespace MvvmCross.Navigation
{
    public interface IMvxNavigationService
    {
        Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel;

        Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>;

        Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default);
    }

    public class MvxNavigationService : IMvxNavigationService
    {
        private static IMvxViewPresenter Presenter => Mvx.IoCProvider.Resolve<IMvxViewPresenter>();

        public Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel
        {
            var viewModel = (IMvxViewModel)Mvx.IoCProvider.IoCConstruct(typeof(TViewModel));
            viewModel.Prepare();
            return Show(viewModel, presentationBundle);
        }

        public Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>
        {
            var viewModel = (TViewModel)Mvx.IoCProvider.IoCConstruct(typeof(TViewModel));
            viewModel.Prepare();
            viewModel.Prepare(param);
            return Show(viewModel, presentationBundle);
        }

        public Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default) =>
            Presenter.Close(viewModel);

        private static Task<bool> Show(IMvxViewModel viewModel, IMvxBundle presentationBundle)
        {
            viewModel.InitializeTask = InitializeAsync(viewModel);
            return Presenter.Show(new MvxViewModelInstanceRequest(viewModel) { PresentationValues = presentationBundle?.Data });
        }

        /// <summary>
        /// An exception from Initialize is reported and does not stop the navigation.
        /// </summary>
        private static async Task InitializeAsync(IMvxViewModel viewModel)
        {
            try
            {
                await viewModel.Initialize().ConfigureAwait(true);
            }
            catch (Exception exception)
            {
                Console.Error.WriteLine($"{viewModel.GetType().Name}.Initialize failed: {exception}");
            }
        }
    }
}
