/*
 * Chooses a preferred post office and keeps it only in the local cache, with no server call.
 * Finishing and going back both return to AdditionalAddressViewModel.
 */
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Helpers;
using MvvmCross.Base;
using MvvmCross.Navigation;
using System.Threading.Tasks;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.PreferredPostOfficeViewModels
{
    public class PreferredPostOfficeViewModel : BasePreferredPostOfficeViewModel
    {

        public PreferredPostOfficeViewModel(IMvxNavigationService navigationService,
            IAddressService addressService,
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher dispatcher,
            ITealiumManager tealiumManager) :
            base(navigationService, addressService, dialogService, dispatcher, tealiumManager)
        {
        }

        protected override Task NavigateNextAsync()
        {
            return NavigationService.NavigateBackToAsync<AdditionalAddressViewModel>(this);
        }

        protected override Task NavigateBackAsync()
        {
            // Unlike the edit screen, going back asks for no confirmation even when the selection
            // has changed, and it lands on the same screen as finishing.
            return NavigationService.NavigateBackToAsync<AdditionalAddressViewModel>(this);
        }

        protected override Task SavePostOfficeAsync(PostOfficeUi postOffice)
        {
            // Returns the cache task directly, so a failure surfaces to whoever awaits it.
            return AddressService.CachePostOfficeAsync(postOffice);
        }
    }
}
