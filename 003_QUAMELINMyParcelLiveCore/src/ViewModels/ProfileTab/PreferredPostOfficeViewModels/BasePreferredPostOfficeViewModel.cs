/*
 * Drives a screen where the user picks a preferred post office from a list and saves it, while
 * subclasses decide how the choice is stored and where navigation goes. Initialize loads the
 * delivery address location, then the post office list into Items, then the saved post office,
 * whose name becomes PreviousSelectedPostOffice and is marked in the list through
 * SelectionChanged. Each later selection runs SelectionChanged, SetSelectedItem and ValidateForm
 * in turn, so Save is enabled only when the chosen name differs from the saved one. SaveAsync
 * hands the choice to SavePostOfficeAsync and calls NavigateNextAsync only when that succeeds.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Exceptions;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Helpers;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.PreferredPostOfficeViewModels
{
    public abstract class BasePreferredPostOfficeViewModel : MvxViewModel, INotifyPropertyChanged
    {
        protected readonly IMvxNavigationService NavigationService;
        protected readonly IAddressService AddressService;
        protected readonly IDialogService DialogService;

        private readonly IMvxMainThreadAsyncDispatcher _dispatcher;
        private readonly ITealiumManager _tealiumManager;

        /// <summary>
        /// Holds only the location name of the post office saved before the screen opened, since
        /// ValidateForm compares names alone.
        /// </summary>
        protected PostOfficeItem PreviousSelectedPostOffice;
        /// <summary>
        /// Set from Items after each matching selection, and stays null until some item's name
        /// matches.
        /// </summary>
        protected PostOfficeItem SelectedPostOffice;

        private PostOfficeItem _deliveryAddressPostOffice;
        private ObservableCollection<PostOfficeItem> _items;
        private bool _hasSelectionChanged;
        private bool _isSaveEnabled;
        private string _errorMessage;
        private bool _showErrorMessage;
        private bool _isLoading;
        private bool _mapItemsReady;

        protected BasePreferredPostOfficeViewModel(IMvxNavigationService navigationService, IAddressService addressService, IDialogService dialogService, IMvxMainThreadAsyncDispatcher dispatcher, ITealiumManager tealiumManager)
        {
            // Starts true so the view shows loading before Initialize has run.
            IsLoading = true;

            NavigationService = navigationService;
            AddressService = addressService;
            DialogService = dialogService;
            _dispatcher = dispatcher;
            _tealiumManager = tealiumManager;
        }

        public override async Task Initialize()
        {
            try
            {
                IsLoading = true;

                // The list must be loaded before the saved post office is marked, because
                // SelectionChanged returns at once while Items is null.
                await SetSelectedAddressLocationAsync().ConfigureAwait(true);

                await SetPostOfficeListAsync().ConfigureAwait(true);

                // This is set even when the list failed to load, on the UI thread, where the view
                // checks it when its map is ready.
                MapItemsReady = true;

                var postOfficeUi = await AddressService.GetPostOfficeDetailsAsync().ConfigureAwait(true);

                if (postOfficeUi != null && !string.IsNullOrWhiteSpace(postOfficeUi.LocationName))
                {
                    PreviousSelectedPostOffice = new PostOfficeItem(postOfficeUi.LocationName);

                    // Marks the saved office in the list. SelectedPostOffice then has the same
                    // name as PreviousSelectedPostOffice, so ValidateForm leaves Save disabled,
                    // though HasSelectionChanged is set true.
                    SelectionChanged(PreviousSelectedPostOffice);
                }

                IsLoading = false;
            }
            catch (UnauthorisedException unauthorisedException)
            {
                IsLoading = false;
                await DialogService.ShowUnauthorisedErrorAsync(_dispatcher, unauthorisedException.Message).ConfigureAwait(true);
            }
            catch (Exception)
            {
                IsLoading = false;
                await DialogService.ShowUnexpectedErrorAsync(_dispatcher).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Each read of these properties builds a new command object.
        /// </summary>
        public IMvxAsyncCommand NavigateBackCommand => new MvxAsyncCommand(NavigateBackAsync);

        public IMvxAsyncCommand SaveCommand => new MvxAsyncCommand(SaveAsync);

        public IMvxCommand<PostOfficeItem> SelectionChangedCommand => new MvxCommand<PostOfficeItem>(SelectionChanged);

        public bool MapItemsReady
        {
            get => _mapItemsReady;
            set => SetProperty(ref _mapItemsReady, value);
        }

        public PostOfficeItem DeliveryAddressPostOffice
        {
            get => _deliveryAddressPostOffice;
            set => SetProperty(ref _deliveryAddressPostOffice, value);
        }

        public bool IsSaveEnabled
        {
            get => _isSaveEnabled;
            set
            {
                // SetProperty raises only on a change, while OnPropertyChanged raises again every
                // time, so listeners are notified on every assignment, even of the same value; the
                // setters below follow the same pattern.
                SetProperty(ref _isSaveEnabled, value);
                OnPropertyChanged();
            }
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                SetProperty(ref _errorMessage, value);
                OnPropertyChanged();
            }
        }

        public bool ShowErrorMessage
        {
            get => _showErrorMessage;
            set
            {
                SetProperty(ref _showErrorMessage, value);
                OnPropertyChanged();
            }
        }

        public bool HasSelectionChanged
        {
            get => _hasSelectionChanged;
            set
            {
                SetProperty(ref _hasSelectionChanged, value);
                OnPropertyChanged();
            }
        }

        public ObservableCollection<PostOfficeItem> Items
        {
            get => _items;
            set
            {
                SetProperty(ref _items, value);
                OnPropertyChanged();
            }
        }

        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                SetProperty(ref _isLoading, value);
                OnPropertyChanged();
            }
        }

        private async Task SetPostOfficeListAsync()
        {
            try
            {
              var postOffices = await AddressService.GetPostOfficeListAsync().ConfigureAwait(false);
            
              Items = new MvxObservableCollection<PostOfficeItem>(postOffices);
            }
            catch (FatalException)
            {
                // Passed on to Initialize's handlers. Unauthorised and other failures are handled
                // here instead, which leaves Items null and lets Initialize carry on.
                throw;
            }
            catch (UnauthorisedException unauthorisedException)
            {
                await DialogService.ShowUnauthorisedErrorAsync(_dispatcher, unauthorisedException.Message).ConfigureAwait(true);
            }
            catch (Exception exception)
            {
                // The failure is shown on the screen rather than in a dialog, and ShowErrorMessage
                // stays false when the message is empty.
                ErrorMessage = exception.Message;
                ShowErrorMessage = !string.IsNullOrEmpty(ErrorMessage);
            }
        }

        private async Task SetSelectedAddressLocationAsync()
        {
            DeliveryAddressPostOffice = await AddressService.GetSelectedAddressLocationAsync().ConfigureAwait(false);
        }

        public void SelectionChanged(PostOfficeItem selectedItem)
        {
            if (Items == null)
            {
                return;
            }

            // Only the first selected item is cleared before the new one is looked up by
            // LocationName. When selectedItem is null or matches no item, nothing is left
            // selected, and SelectedPostOffice and IsSaveEnabled keep their earlier values.
            var currentItem = Items.FirstOrDefault(item => item.IsSelected);

            if (currentItem != null)
            {
                currentItem.IsSelected = false;
            }

            var item = Items.FirstOrDefault(item => item.LocationName == selectedItem?.LocationName);

            if (item != null)
            {
                item.IsSelected = true;
                HasSelectionChanged = true;
                SetSelectedItem();
            }
        }

        private void SetSelectedItem()
        {
            SelectedPostOffice = Items.FirstOrDefault(x => x.IsSelected);

            ValidateForm();
        }

        private void ValidateForm()
        {
            // For example, with "North" saved, picking "South" gives true, and picking "North"
            // again gives false. Two nulls compare equal, so no selection and no saved office also
            // give false.
            IsSaveEnabled = SelectedPostOffice?.LocationName != PreviousSelectedPostOffice?.LocationName;
        }

        private async Task SaveAsync()
        {
            try
            {
                // The event is tracked before the save, so it is recorded even when the save
                // fails.
                _tealiumManager.TrackEvent(TealiumEventName.EditPostOfficeSaveEvent, TealiumTrackEventDictionary.EditPostOfficeSaveButton);

                IsLoading = true;

                // With no selection, the address, name and postcode are all null. The last
                // argument is always true here.
                var postOfficeUi = new PostOfficeUi(SelectedPostOffice?.Address, SelectedPostOffice?.LocationName, SelectedPostOffice?.Postcode, true);
                await SavePostOfficeAsync(postOfficeUi).ConfigureAwait(false);

                IsLoading = false;
            }
            catch (UnauthorisedException unauthorisedException)
            {
                IsLoading = false;
                await DialogService.ShowUnauthorisedErrorAsync(_dispatcher, unauthorisedException.Message).ConfigureAwait(true);
                // These returns skip the navigation below, so the user stays on the screen after a
                // failure.
                return;
            }
            catch (Exception)
            {
                IsLoading = false;
                await DialogService.ShowUnexpectedErrorAsync(_dispatcher).ConfigureAwait(true);
                return;
            }

            // Reached only after a successful save, with IsLoading already false.
            await NavigateNextAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// Subclasses supply the destination after saving, the back action and the way the post
        /// office is stored.
        /// </summary>
        protected abstract Task NavigateNextAsync();

        protected abstract Task NavigateBackAsync();

        protected abstract Task SavePostOfficeAsync(PostOfficeUi postOffice);

        /// <summary>
        /// The base class's event, so a change made off the UI thread reaches the views on it.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged
        {
            add => base.PropertyChanged += value;
            remove => base.PropertyChanged -= value;
        }

        /// <summary>
        /// The caller's member name fills propertyName when none is given, so the setters above
        /// need not pass it.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName]string propertyName = null)
        {
            RaisePropertyChanged(propertyName);
        }
    }
}
