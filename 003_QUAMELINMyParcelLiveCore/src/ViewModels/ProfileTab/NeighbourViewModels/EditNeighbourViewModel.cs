/*
 * Edits the neighbour on top of BaseNeighbourViewModel. The choice is sent to the server through
 * NeighbourMapper.ToTable and cached locally only on success. The page closes after a successful
 * save. Going back with a changed selection first asks for confirmation through a popup.
 */
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Navigation;
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.Persistence.Models.Mappers;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.NeighbourViewModels
{
    public class EditNeighbourViewModel : BaseNeighbourViewModel
    {
        /// <summary>
        /// Kept here as well because the base class's tracking field is private.
        /// </summary>
        private readonly ITealiumManager _tealiumManager;

        public EditNeighbourViewModel(IMvxNavigationService navigationService,
            IAddressService addressService,
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher dispatcher,
            ITealiumManager tealiumManager) : base(navigationService, addressService, dialogService, dispatcher, tealiumManager)
        {
            _tealiumManager = tealiumManager;
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            _tealiumManager.TrackView("EditNeighbour", TeliumTrackViewDictionary.EditNeighbour);
        }
        
        protected override async Task NavigateBackAsync()
        {
            // Uses the same name comparison as ValidateForm, so the popup appears exactly when
            // saving would be enabled.
            if (SelectedItem?.ItemName != PreviousSelectedNeighbour?.ItemName)
            {
                await NavigationService.ClosePageWithPopupAsync(DialogService, this).ConfigureAwait(true);
                return;
            }

            await NavigationService.Close(this).ConfigureAwait(true);
        }

        protected override async Task SaveNeighbourAsync(Neighbour neighbour)
        {
            var result = await AddressService.SaveNeighbourAsync(NeighbourMapper.ToTable(neighbour)).ConfigureAwait(false);
            // The local cache is updated only when the server reports success; a false result
            // throws, so SaveAsync shows the error dialog and the page stays open.
            if (result)
            {
                await AddressService.CacheNeighbourAsync(neighbour).ConfigureAwait(false);
            }
            else
            {
                throw new System.InvalidOperationException("The server did not save the neighbour.");
            }
        }

        /// <summary>
        /// Called by SaveAsync only after SaveNeighbourAsync has completed without throwing.
        /// </summary>
        protected override Task NavigateNextAsync()
        {
            return NavigationService.Close(this);
        }
    }
}
