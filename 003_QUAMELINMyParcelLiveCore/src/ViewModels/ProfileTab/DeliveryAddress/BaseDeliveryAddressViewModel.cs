/*
 * Holds the street, city, postcode and driver-notes form shared by the delivery address screens.
 * Initialize prefills the fields from ProfileDataBroker, either with a postcode alone or with a
 * whole DeliveryAddressItem. ViewAppearing then loads the saved address from AddressService and
 * uses it only when no postcode was set yet. Whenever it fills the fields, it records comma-joined
 * snapshot strings that subclasses compare against to detect edits. Every field setter calls the
 * subclass Validate, so IsFormValid follows each keystroke. The next command copies changed values
 * into ProfileDataBroker and posts the address with CreateUserAddressAsync; it hands off to the
 * subclass NavigateNextAsync only when the server returns true.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.ViewModels;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Exceptions;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.Resources;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.DeliveryAddress
{
    public abstract class BaseDeliveryAddressViewModel : MvxViewModel
    {
        protected readonly IAddressService AddressService;
        protected readonly IMvxNavigationService NavigationService;
        protected readonly IDialogService DialogService;
        protected readonly IMvxMainThreadAsyncDispatcher Dispatcher;
        private readonly ITealiumManager _tealiumManager;

        /// <summary>
        /// Snapshot of the form as street,city,postcode,notes, compared with CreateAddressString to
        /// tell whether anything was edited; PreviousAddressOnly below is the same without the
        /// notes.
        /// </summary>
        protected string PreviousSelectedAddress;
        protected string PreviousAddressOnly;

        private string _city;
        private string _driverNotes;
        private bool _isFormValid;
        private string _postcode;
        private string _street;
        /// <summary>
        /// Errors keyed by property name; UpdateError writes into this dictionary in place rather
        /// than replacing it.
        /// </summary>
        private ObservableDictionary<string, string> _errors = new ObservableDictionary<string, string>();
        public abstract string SaveBtnTitle { get; protected set; }

        protected BaseDeliveryAddressViewModel(IAddressService addressService,
                                              IMvxNavigationService navigationService,
                                              IDialogService dialogService,
                                              IMvxMainThreadAsyncDispatcher dispatcher, 
                                              ITealiumManager tealiumManager)
        {
            AddressService = addressService;
            NavigationService = navigationService;
            DialogService = dialogService;
            Dispatcher = dispatcher;
            _tealiumManager = tealiumManager;
        }

        public override Task Initialize()
        {
            // With nothing in the broker all fields stay null, which is what lets ViewAppearing's
            // Postcode == null check fill them from the server.
            if (string.IsNullOrWhiteSpace(ProfileDataBroker.Postcode) && ProfileDataBroker.DeliveryAddressItem == null)
            {
                return Task.CompletedTask;
            }

            // The else branch only runs when DeliveryAddressItem is non-null, because the first if
            // already returned for the case where both are missing. DriverNotes is set last, so
            // its setter takes the snapshot with all four fields already loaded.
            if (!string.IsNullOrWhiteSpace(ProfileDataBroker.Postcode) && ProfileDataBroker.DeliveryAddressItem == null)
            {
                Postcode = ProfileDataBroker.Postcode;
            }
            else
            {
                Street = ProfileDataBroker.DeliveryAddressItem.StreetAddress;
                City = ProfileDataBroker.DeliveryAddressItem.City;
                Postcode = ProfileDataBroker.DeliveryAddressItem.Postcode;
                DriverNotes = ProfileDataBroker.DeliveryAddressItem.DriverNotes;
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// async void, so every failure must be handled here; the error dialogs are started but not
        /// awaited, and the method returns leaving the fields as they are.
        /// </summary>
        public override async void ViewAppearing()
        {
            AddressDto? savedUserAddress;
            try
            {
                savedUserAddress = await AddressService.GetAddressDetailsAsync().ConfigureAwait(true);
            }
            catch (UnauthorisedException ex)
            {
                DialogService.ShowUnauthorisedErrorAsync(Dispatcher, ex.Message).ConfigureAwait(true);
                return;
            }
            catch (Exception)
            {
                DialogService.ShowUnexpectedErrorAsync(Dispatcher).ConfigureAwait(true);
                return;
            }

            // Skipped when Initialize or the user has already set a postcode, so a postcode chosen
            // earlier is not overwritten. The snapshots are retaken after mapping, so the loaded
            // address counts as unchanged.
            if (savedUserAddress != null && Postcode == null)
            {
                MapFieldsToCachedAddress(savedUserAddress);
                PreviousSelectedAddress = CreateAddressString();
                PreviousAddressOnly = CreateAddressOnly();
            }
        }

        /// <summary>
        /// Each getter builds a new command instance on every read.
        /// </summary>
        public IMvxAsyncCommand CloseRegistrationCommand => new MvxAsyncCommand(CloseRegistrationAsync);

        public IMvxAsyncCommand NavigateBackCommand => new MvxAsyncCommand(NavigateBackAsync);

        public IMvxAsyncCommand NavigateNextCommand => new MvxAsyncCommand(SaveAndNavigateNextAsync);

        public ObservableDictionary<string, string> Errors
        {
            get => _errors;
            set
            {
                _errors = value;
                RaisePropertyChanged(() => Errors);
            }
        }

        public string City
        {
            get => _city;
            set
            {
                SetProperty(ref _city, value);
                Validate();
            }
        }

        public string DriverNotes
        {
            get => _driverNotes;
            set
            {
                // When no snapshot exists yet, the first notes assignment takes one. Validate runs
                // after that, so the edit subclass sees the loaded form as unchanged.
                SetProperty(ref _driverNotes, value);

                if (string.IsNullOrEmpty(PreviousSelectedAddress))
                {
                    PreviousSelectedAddress = CreateAddressString();
                    PreviousAddressOnly = CreateAddressOnly();
                }

                Validate();
            }
        }

        public string DriverNotesPlaceholder => Strings.DeliveryAddressNotesPlaceholder;

        public bool IsFormValid
        {
            get => _isFormValid;
            set => SetProperty(ref _isFormValid, value);
        }

        public string Postcode
        {
            get => _postcode;
            set
            {
                SetProperty(ref _postcode, value);
                Validate();
            }
        }

        public string Street
        {
            get => _street;
            set
            {
                SetProperty(ref _street, value);
                Validate();
            }
        }

        /// <summary>
        /// The placeholder text counts as empty notes, so a view that shows it in the field does
        /// not register as an edit. The backing fields are used untrimmed. Example: street "1 A
        /// St", city "B", postcode "C1", null notes gives "1 A St,B,C1,".
        /// </summary>
        protected string CreateAddressString()
        {
            var driverNotes = DriverNotes == null || DriverNotes == DriverNotesPlaceholder ? string.Empty : DriverNotes;
            return $"{_street}," +
                $"{_city}," +
                $"{_postcode}," +
                $"{driverNotes}";
        }

        protected string CreateAddressOnly()
        {
            return $"{_street}," +
                $"{_city}," +
                $"{_postcode}";
        }

        protected abstract Task NavigateBackAsync();
        protected abstract Task NavigateNextAsync();
        protected abstract void Validate();

        /// <summary>
        /// The order is: track the event, then build the DTO (which may clear placeholder notes),
        /// then copy values to the broker only if they differ from the snapshot, then call the
        /// server. The broker is updated before the server call, whatever its outcome. A false
        /// result stays on the page and records UpdateAddressError under ServerErrorName in Errors.
        /// </summary>
        private async Task SaveAndNavigateNextAsync()
        {
            _tealiumManager.TrackEvent(TealiumEventName.EditAddressSaveEvent, TealiumTrackEventDictionary.EditAddressSaveButton);

            var isSuccessfullyUpdated = false;

            var updatedAddress = BuildAddressDto();

            if (CreateAddressString() != PreviousSelectedAddress)
            {
                if (ProfileDataBroker.DeliveryAddressItem == null)
                {
                    ProfileDataBroker.DeliveryAddressItem = new DeliveryAddressItem();
                }

                ProfileDataBroker.DeliveryAddressItem.StreetAddress = Street;
                ProfileDataBroker.DeliveryAddressItem.City = City;
                ProfileDataBroker.DeliveryAddressItem.Postcode = Postcode;
                ProfileDataBroker.DeliveryAddressItem.DriverNotes = DriverNotes;
            }

            try
            {
                isSuccessfullyUpdated = await AddressService.CreateUserAddressAsync(updatedAddress).ConfigureAwait(true);
            }
            catch (UnauthorisedException ex)
            {
                await DialogService.ShowUnauthorisedErrorAsync(Dispatcher, ex.Message).ConfigureAwait(true);
                return;
            }
            catch (Exception e)
            {
                await DialogService.ShowUnexpectedErrorAsync(Dispatcher).ConfigureAwait(true);
                return;
            }
            
            if (isSuccessfullyUpdated)
            {
                await NavigateNextAsync().ConfigureAwait(true);
            }
            else
            {
                UpdateError(true, Strings.ServerErrorName, Strings.UpdateAddressError);
            }
        }

        private AddressDto BuildAddressDto()
        {
            // The backing field is cleared directly, so this does not raise property-changed or
            // run Validate.
            if (DriverNotes == DriverNotesPlaceholder)
            {
                _driverNotes = string.Empty;
            }

            // Street, city and postcode are trimmed before sending; the notes are sent as they
            // are.
            return new AddressDto(_street.Trim(), _city.Trim(), _postcode.Trim(), _driverNotes);
        }

        /// <summary>
        /// Adds or overwrites the message for propertyName when isInError is true; otherwise
        /// removes any existing entry. It is only called with true in this class.
        /// </summary>
        private void UpdateError(bool isInError, string propertyName, string errorMessage)
        {
            if (isInError)
            {
                Errors[propertyName] = errorMessage;
            }
            else if (Errors.ContainsKey(propertyName))
            {
                Errors.Remove(propertyName);
            }
        }

        private Task CloseRegistrationAsync()
        {
            return NavigationService.CloseRegistrationAsync();
        }

        // In the case of the user coming back to this page having selected to use the postcode from the previous
        // search postcode page, they will not get a call to MapFieldsToCachedAddress.
        private void MapFieldsToCachedAddress(AddressDto savedAddress)
        {
            // Each setter runs Validate. DriverNotes comes last, so its setter can take the
            // snapshot when none exists; ViewAppearing then retakes the snapshot with the same
            // values.
            Street = savedAddress.StreetAddress;
            City = savedAddress.City;
            Postcode = savedAddress.Postcode;
            DriverNotes = savedAddress.DriverNotes;
        }
    }
}
