/*
 * Safe-place page for changing an existing choice: saving goes to the server first, and only on
 * success is the choice tracked, cached locally and the page closed. Leaving with unsaved changes
 * goes through a popup, while leaving unchanged closes straight away.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Navigation;
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.Persistence.Models.Mappers;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.SafePlaceViewModels
{
    public class EditSafePlaceViewModel : BaseSafePlaceViewModel
    {
        /// <summary>
        /// Kept here too because the base class keeps its own tracker private.
        /// </summary>
        private readonly ITealiumManager _tealiumManager;
        
        public EditSafePlaceViewModel(
            IMvxNavigationService navigationService,
            IAddressService addressService,
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher dispatcher,
            ITealiumManager tealiumManager)
            : base(navigationService, addressService, dialogService, dispatcher, tealiumManager)
        {
            _tealiumManager = tealiumManager;
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            // The page view is tracked each time the page appears.
            _tealiumManager.TrackView("EditSafePlace",
                TeliumTrackViewDictionary.EditSafePlace);
        }

        protected override async Task NavigateBackAsync()
        {
            // The same difference test the base uses for Save, without its need for a chosen
            // option.
            if (SelectedItem?.ItemName != PreviousSelectedSafePlace?.ItemName ||
                !string.Equals(PreviousDriverNotes, Notes))
            {
                // With changes present, closing goes through ClosePageWithPopupAsync with the
                // dialog service instead of closing directly.
                await NavigationService.ClosePageWithPopupAsync(DialogService, this)
                                       .ConfigureAwait(true);
            }
            else
            {
                await NavigationService.Close(this).ConfigureAwait(true);
            }
        }

        protected override async Task SaveSafePlaceAsync(SafePlace safePlace)
        {
            // The cache is updated and the edit tracked only when the server save reports success;
            // a false result throws, so SaveAsync shows the error dialog and the page stays open.
            var saveStatus = await AddressService.SaveSafePlaceAsync(SafePlaceMapper.ToTable(safePlace))
                                                .ConfigureAwait(false);
            if (saveStatus)
            {
                // The chosen location is sent as the action trigger of the edit event.
                _tealiumManager.TrackEvent("Edit_Safe_Place",
                    new Dictionary<string, object>
                    {
                        {
                            "actionTrigger",
                            safePlace.SafePlaceLocation
                        },
                        {
                            "actionEventName",
                            "Edit_Safe_Place"
                        }
                    });
                await AddressService.CacheSafePlaceAsync(safePlace).ConfigureAwait(false);
            }
            else
            {
                throw new System.InvalidOperationException("The server did not save the safe place.");
            }
        }

        protected override Task NavigateNextAsync()
        {
            // After a save that threw nothing the edit page simply closes itself.
            return NavigationService.Close(this);
        }
    }
}
