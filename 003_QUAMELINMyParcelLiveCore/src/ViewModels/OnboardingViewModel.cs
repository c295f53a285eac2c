/*
 * Backs the onboarding slides. Its close command sets a loading state, records through the
 * application service that onboarding was seen, and navigates to MainViewModel with a one-entry
 * bundle built from the close key and value in OnboardingDetails.
 */
#region

using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;

#endregion

namespace QUAMELIN.MyParcelLive.Core.ViewModels
{
    public class OnboardingViewModel : MvxViewModel
    {
        private readonly IApplicationService _appService;
        private readonly IMvxNavigationService _navigationService;

        private bool _isLoading;
        #region Constructors

        public OnboardingViewModel(IApplicationService appService, IMvxNavigationService navigationService)
        {
            _appService = appService;
            _navigationService = navigationService;
        }

        #endregion

        #region UI components

        /// <summary>
        /// A new command instance is created on each read of this property; it awaits
        /// CloseOnboardingAsync.
        /// </summary>
        public IMvxAsyncCommand CloseOnboardingCommand => new MvxAsyncCommand(async () => await CloseOnboardingAsync());
        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        #endregion

        #region Private methods


        private Task CloseOnboardingAsync()
        {
            // IsLoading is set before the navigation starts and is never reset in this class.
            IsLoading = true;
            _appService.MarkOnboardingAsSeen();
            var bundle = new MvxBundle(new System.Collections.Generic.Dictionary<string, string>() { { OnboardingDetails.CloseOnboardingSlidesKey, OnboardingDetails.CloseOnboardingSlidesValue } });
            return _navigationService.Navigate<MainViewModel>(bundle);
        }

        

        #endregion
    }
}
