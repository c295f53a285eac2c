/*
 * Edits an existing delivery address on top of BaseDeliveryAddressViewModel. Save stays disabled
 * until street, city and postcode are non-blank and the form differs from the loaded snapshot.
 * Back asks for confirmation through a popup when there are unsaved edits. After the base class
 * has saved, a change to the address itself (not just the notes) triggers a confirmation dialog.
 * On OK, that path clears the additional address and then closes the page.
 */
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Navigation;
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Exceptions;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.Resources;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.DeliveryAddress
{
    public class EditDeliveryAddressViewModel : BaseDeliveryAddressViewModel
    {
        /// <summary>
        /// Kept here as well because the base class's tracking field is private.
        /// </summary>
        private readonly ITealiumManager _tealiumManager;

        public override string SaveBtnTitle { get; protected set; } = Strings.Save;

        public EditDeliveryAddressViewModel(IAddressService addressService,
                                           IMvxNavigationService navigationService,
                                           IDialogService dialogService,
                                           IMvxMainThreadAsyncDispatcher dispatcher,
                                           ITealiumManager tealiumManager) : base(addressService, navigationService, dialogService, dispatcher, tealiumManager)
        {
            _tealiumManager = tealiumManager;
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            _tealiumManager.TrackView("EditAddress", TeliumTrackViewDictionary.EditAddress);
        }

        /// <summary>
        /// The check compares the full string, including notes, so an edit to the notes alone also
        /// raises the discard popup. A null snapshot is treated as an empty string.
        /// </summary>
        protected override async Task NavigateBackAsync()
        {
            var updatedAddressString = CreateAddressString();
            if (!(PreviousSelectedAddress ?? string.Empty).Equals(updatedAddressString))
            {
                await NavigationService.ClosePageWithPopupAsync(DialogService, this).ConfigureAwait(true);
                return;
            }

            await NavigationService.Close(this).ConfigureAwait(true);
        }

        /// <summary>
        /// The check compares only street, city and postcode. If just the notes changed, the page
        /// closes straight away. If the user does not confirm the dialog, nothing further runs and
        /// the page stays open.
        /// </summary>
        protected override async Task NavigateNextAsync()
        {
            var updatedAddressString = CreateAddressOnly();
            if (!(PreviousAddressOnly ?? string.Empty).Equals(updatedAddressString))
            {
                await Dispatcher.ExecuteOnMainThreadAsync(async () =>
                {
                    var isConfirmed = await DialogService.ShowAsync(Strings.EditAddressModalTitle,
                                                                    Strings.EditAddressModalMessage,
                                                                    Strings.Ok).ConfigureAwait(true);
                    if (isConfirmed == true)
                    {
                        try
                        {
                            // The additional address is cleared only after the user confirms a
                            // changed address; if this fails, the page stays open with an error
                            // dialog.
                            await AddressService.SetNullAdditionalAddressAsync().ConfigureAwait(false);
                            
                        }
                        catch (UnauthorisedException ex)
                        {
                            await DialogService.ShowUnauthorisedErrorAsync(Dispatcher, ex.Message).ConfigureAwait(true);
                            return;
                        }
                        catch (System.Exception)
                        {
                            await DialogService.ShowUnexpectedErrorAsync(Dispatcher).ConfigureAwait(false);
                            return;
                        }
                        
                        await NavigationService.Close(this).ConfigureAwait(true);
                    }
                }, true).ConfigureAwait(true);
            }
            else
            {
                await NavigationService.Close(this).ConfigureAwait(true);
            }
        }

        protected override void Validate()
        {
            IsFormValid = !string.IsNullOrWhiteSpace(City)
                          && !string.IsNullOrWhiteSpace(Street)
                          && !string.IsNullOrWhiteSpace(Postcode);

            // Returning here leaves the form invalid, so the snapshot comparison is reached only
            // when all three fields are filled.
            if (!IsFormValid)
            {
                return;
            }

            var updatedAddressString = CreateAddressString();
            // Example: with the snapshot "1 A St,B,C1,", changing only the notes to "gate" gives
            // "1 A St,B,C1,gate", which differs from the snapshot, so saving is enabled.
            IsFormValid = !string.IsNullOrEmpty(updatedAddressString) && !(updatedAddressString.Equals(PreviousSelectedAddress));
        }
    }
}
