/*
 * Backs a single screen whose only action closes it and returns to whatever screen opened it.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System.Threading.Tasks;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.MoreTabViewModels
{
    public class LastPostingDatesViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;

        public LastPostingDatesViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public IMvxAsyncCommand NavigateBackToMarketingCommand => new MvxAsyncCommand(NavigateBackToMarketingAsync);
        
        /// <summary>
        /// Closes this view model, which pops it from navigation rather than opening a new screen.
        /// </summary>
        private Task NavigateBackToMarketingAsync()
        {
            return _navigationService.Close(this);
        }
    }
}
