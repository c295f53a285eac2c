/*
 * On launch, asks the application service whether onboarding is still due and navigates to
 * OnboardingViewModel or MainViewModel to match. The service arrives through constructor injection
 * from the container.
 */
using System.Threading.Tasks;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.ViewModels;

namespace QUAMELIN.MyParcelLive.Core.AppSetup
{
    /// <summary>
    /// Opens the onboarding slides while one is still unseen, otherwise the tab screen.
    /// </summary>
    public class AppStart : MvxAppStart
    {
        private readonly IApplicationService _applicationService;

        public AppStart(IMvxApplication application, IMvxNavigationService navigationService, IApplicationService applicationService)
            : base(application, navigationService)
        {
            _applicationService = applicationService;
        }

        protected override Task NavigateToFirstViewModel(object hint = null)
        {
            // The check is synchronous and runs on every launch. The hint parameter is not used,
            // so the first screen depends only on this answer.
            return _applicationService.ShouldDisplayOnboarding()
                ? NavigationService.Navigate<OnboardingViewModel>()
                : NavigationService.Navigate<MainViewModel>();
        }
    }
}
