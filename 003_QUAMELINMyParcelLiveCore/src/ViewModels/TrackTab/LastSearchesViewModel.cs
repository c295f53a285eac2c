/*
 * Drives the tracking search screen: a text field that filters the saved list of past searches,
 * and a search action that looks up a tracking number. Each assignment to SearchString re-checks
 * its length and reloads the filtered history synchronously. A search first asks the RM tracking
 * service whether the text is one of its barcodes, which leads to the RM app popup or the
 * TrackSelveTor screen. Otherwise it fetches tracking data, stores it in TrackingDataBroker, saves
 * the number to history and opens the consignment list or the base-class parcel flow. A messenger
 * subscription and a foreground command both close a recorded RM downloader screen and show the
 * popup.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;

using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Exceptions;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Helpers;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.TrackTab
{
    public class LastSearchesViewModel : TrackParcelViewModelBase
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly ITrackingService _trackingService;
        private readonly ITealiumManager _tealiumManager;
        private string _searchString;
        private ObservableCollection<LastSearchItem> _items;
        private bool _showErrorMessage;
        private string _errorMessage;
        private bool _isTrackNumberValid;
        private IRMTrackingService _rmTrackingService;
        /// <summary>
        /// MvvmCross messenger subscriptions are weakly held by default, so this token must stay
        /// referenced for OnResumeHandler to keep receiving messages.
        /// </summary>
        private MvxSubscriptionToken _appResumedFromBackground;

        public LastSearchesViewModel(IMvxNavigationService navigationService,
                                     ITrackingService trackingService,
                                     IDialogService dialogService,
                                     IMvxMainThreadAsyncDispatcher dispatcher,
                                     IRMTrackingService rmTrackingService,
                                     IMvxMessenger messenger,
                                     ITealiumManager tealiumManager)
            : base(trackingService, navigationService, dialogService, dispatcher)
        {
            _navigationService = navigationService;
            _trackingService = trackingService;
            _rmTrackingService = rmTrackingService;
            // Each RefreshRMFlow message runs the same dismiss-and-popup step as
            // AppEnteredForegroundCommand.
            _appResumedFromBackground = messenger.Subscribe<RefreshRMFlow>(OnResumeHandler);
            _tealiumManager = tealiumManager;
        }

        public override void ViewAppearing()
        {
            // A leftover non-RM search is cleared on return, which also runs the setter's
            // validation and reload. An RM barcode is left in the field.
            if (!string.IsNullOrEmpty(SearchString) && !IsRMBarcode(SearchString))
            {
                SearchString = string.Empty; // clears text field only when the barcode is not from RM.
            }

            // Filters the history again here, so the list is current even when the field was not
            // cleared.
            PerformSearch();
            base.ViewAppearing();
        }

        public string SearchString
        {
            get => _searchString;
            set
            {
                // SetProperty raises a change notification only when the value differs, but the
                // validation and reload below run on every assignment.
                SetProperty(ref _searchString, value);

                ValidateTrackingNumber();

                PerformSearch();
            }
        }

        public bool IsTrackNumberValid
        {
            get => _isTrackNumberValid;
            set => SetProperty(ref _isTrackNumberValid, value);
        }

        public ObservableCollection<LastSearchItem> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        public bool ShowErrorMessage
        {
            get => _showErrorMessage;
            set => SetProperty(ref _showErrorMessage, value);
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            set => SetProperty(ref _errorMessage, value);
        }

        public IMvxAsyncCommand SearchCommand
        {
            get { return new MvvmCross.Commands.MvxAsyncCommand(SearchAsync); }
        }

        public IMvxAsyncCommand NavigateBackToTrackHomeCommand
        {
            get { return new MvvmCross.Commands.MvxAsyncCommand(NavigateBackToTrackHomeAsync); }
        }

        public IMvxAsyncCommand<LastSearchItem> NavigateToItemCommand
        {
            get { return new MvvmCross.Commands.MvxAsyncCommand<LastSearchItem>(NavigateToItemAsync); }
        }

        public IMvxAsyncCommand AppEnteredForegroundCommand
        {
            get { return new MvxAsyncCommand(AppEnteredForeground); }
        }

        private Task NavigateBackToTrackHomeAsync()
        {
            return _navigationService.Close(this);
        }

        private void ValidateTrackingNumber()
        {
            ShowErrorMessage = false;

            // Only the length is checked: 9 to 21 characters inclusive counts as valid, so a
            // 9-character entry passes and an 8-character one fails. ShowErrorMessage is reset
            // first, so an earlier lookup error disappears once the user types.
            if (_searchString.Length >= 9 &&
                _searchString.Length <= 21)
            {
                IsTrackNumberValid = true;
            }
            else
            {
                IsTrackNumberValid = false;
            }
        }

        private async Task SearchAsync()
        {
            // The button press is logged before the empty check, so an empty search still records
            // an event.
            _tealiumManager.TrackEvent(
                TealiumEventName.TrackSearchButtonEvent,
                TealiumTrackEventDictionary.TrackSearchButton);
            if (string.IsNullOrEmpty(_searchString))
            {
                return;
            }

            // An RM barcode does not go through the tracking service lookup.
            if (IsRMBarcode(_searchString))
            {
                await TrackRMBarcode();
            }
            else
            {
                try
                {
                    IsLoading = true;
                    // IsLoading is cleared here on success and again in each catch block, because
                    // an exception skips the next line.
                    var trackingData = await _trackingService.GetTrackingDataForAsync(SearchString).ConfigureAwait(false);
                    IsLoading = false;

                    TrackingDataBroker.TrackingData = trackingData;

                    // A result carrying Error text is still stored in the broker, but the message
                    // is shown inline rather than in a dialog, and the number is not added to
                    // history.
                    if (!string.IsNullOrWhiteSpace(trackingData?.Error))
                    {
                        ErrorMessage = trackingData.Error;
                        ShowErrorMessage = true;
                        return;
                    }

                    // Only numbers whose lookup came back without an error reach the history list.
                    await AddItemToList(SearchString);

                    // More than one delivery item opens ConsignmentListViewModel, which reads the
                    // items from the broker just set. One item, or zero, goes to the base-class
                    // parcel flow.
                    if (trackingData.DeliveryItems.Count > 1)
                    {
                        await OpenConsignmentAsync().ConfigureAwait(false);
                    }
                    else
                    {
                        await OpenParcelAsync(trackingData, SearchString).ConfigureAwait(false);
                    }
                }
                catch (UnauthorisedException exception)
                {
                    IsLoading = false;
                    await DialogService.ShowUnauthorisedErrorAsync(Dispatcher, exception.Message).ConfigureAwait(true);
                }
                catch (Exception)
                {
                    IsLoading = false;
                    await DialogService.ShowUnexpectedErrorAsync(Dispatcher).ConfigureAwait(true);
                }
            }
        }

        private async Task AddItemToList(string trackingNumber)
        {
            // Numbers are saved upper-cased, so "ab123" and "AB123" are stored as the same text.
            LastSearchItem lastSearch = new LastSearchItem(trackingNumber.ToUpper());
            await _trackingService.AddLastSearchedTrackingNumberAsync(lastSearch).ConfigureAwait(false);
        }

        private async Task NavigateToItemAsync(LastSearchItem item)
        {
            // Choosing a history entry passes it through AddItemToList again before navigating to
            // it.
            var selectedId = item.Id;

            try
            {
                await AddItemToList(selectedId);
            }
            catch (UnauthorisedException exception)
            {
                IsLoading = false;
                await DialogService.ShowUnauthorisedErrorAsync(Dispatcher, exception.Message).ConfigureAwait(true);
            }
            catch (Exception)
            {
                IsLoading = false;
                await DialogService.ShowUnexpectedErrorAsync(Dispatcher).ConfigureAwait(true);
            }

            await NavigateToSelectedItem(selectedId).ConfigureAwait(false);
        }

        private void PerformSearch()
        {
            // Any lookup error is cleared on every refresh, and a null SearchString is sent as an
            // empty filter.
            ErrorMessage = string.Empty;
            ShowErrorMessage = false;
            var items = _trackingService.GetLastSearchedItemsAsync(SearchString ?? string.Empty).GetAwaiter().GetResult(); // This is needed since it is called during property set
            // A new collection replaces the old one, so bindings see a single Items change rather
            // than per-item edits.
            Items = new ObservableCollection<LastSearchItem>(items);
        }

        private Task OpenConsignmentAsync()
        {
            // No parameter is passed, because the target reads its items from TrackingDataBroker
            // in its constructor.
            return _navigationService.Navigate<ConsignmentListViewModel>();
        }

        private bool IsRMBarcode(string trackingNumber)
        {
            return _rmTrackingService.Validate(trackingNumber);
        }

        private async Task TrackRMBarcode()
        {
            // With the RM app installed the popup is shown; without it, the TrackSelveTor screen
            // opens with the tracking number held by the RM service.
            if (_rmTrackingService.IsRMAppInstalled())
            {
                await _rmTrackingService.ShowPopup();
            }
            else
            {
                await _navigationService.Navigate<TrackSelveTorViewModel, string>(_rmTrackingService.TrackingNumber);
            }
        }

        private async Task AppEnteredForeground()
        {
            await DismissModalScreenAndShowPopup();
        }

        /// <summary>
        /// The method is async void because the messenger callback returns nothing.
        /// </summary>
        private async void OnResumeHandler(RefreshRMFlow message)
        {
            await DismissModalScreenAndShowPopup();
        }

        private async Task DismissModalScreenAndShowPopup()
        {
            // This acts only when a downloader screen has been recorded in RMTrackingDataBroker
            // and the RM app is installed. The flag is raised first, then that screen is closed,
            // then the popup is shown.
            if (RMTrackingDataBroker.RMDownloaderFlow != null && _rmTrackingService.IsRMAppInstalled())
            {
                RMTrackingDataBroker.WillDismissViewModel = true;
                await _navigationService.Close(RMTrackingDataBroker.RMDownloaderFlow).ConfigureAwait(true);
                await _rmTrackingService.ShowPopup().ConfigureAwait(true);
            }
        }
    }
}
