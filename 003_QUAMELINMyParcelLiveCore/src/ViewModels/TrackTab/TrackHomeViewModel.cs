/*
 * Drives the Track tab home screen. It loads the signed-in user's automatch items into a
 * collection built by the incremental-collection factory, exposes search, register, FAQ and
 * refresh commands, and opens a tapped item through the base class's NavigateToSelectedItem.
 * GetAllAutoMatchItemsAsync is the loader behind every collection: it decides whether the list
 * shows, sets the last-update caption and clears IsRefreshing on each branch. Each new collection
 * gets its own CollectionChanged handler so bindings re-read MatchedItems when items arrive.
 * Spinner messages from the messenger drive the inherited IsLoading flag, and analytics calls go
 * through the Tealium manager.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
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
using QUAMELIN.MyParcelLive.Core.Configuration;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.Plugins.InfiniteScroll;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.ViewModels.MoreTabViewModels;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.TrackTab
{
    public class TrackHomeViewModel : TrackParcelViewModelBase
    {
        private readonly IApplicationService _applicationService;
        private readonly IDialogService _dialogService;
        private readonly IMvxMessenger _messenger;
        private readonly IIncrementalCollectionFactory _incrementalCollectionFactory;
        private readonly IMvxMainThreadAsyncDispatcher _dispatcher;
        private readonly ITealiumManager _tealiumManager;

        private bool _isRefreshing;
        private bool _isAnonymousUser;
        private ObservableCollection<AutoMatchItem> _matchedItems;
        private bool _isAutomatchListVisible;
        private bool _canShowAutomatchingList;
        private string _lastAutomatchUpdate;
        /// <summary>
        /// Kept for the view model's lifetime because an MvvmCross messenger subscription stays
        /// active only while its token is referenced.
        /// </summary>
        private MvxSubscriptionToken _spinnerHandler;
        private bool _isTabClickEvent;

        public TrackHomeViewModel(ITrackingService trackingService,
            IApplicationService applicationService,
            IMvxNavigationService navigationService,
            IMvxMessenger messenger,
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher dispatcher,
            IIncrementalCollectionFactory incrementalCollectionFactory,
            ITealiumManager tealiumManager) : base(trackingService, navigationService, dialogService, dispatcher)
        {
            _applicationService = applicationService;
            _dialogService = dialogService;
            _messenger = messenger;
            _incrementalCollectionFactory = incrementalCollectionFactory;
            _dispatcher = dispatcher;

            IsAutomatchListVisible = false;
            // Computed here and again in ViewAppearing, so a sign-in or sign-out made elsewhere is
            // picked up when the screen reappears.
            IsAnonymousUser = !_applicationService.IsUserLoggedIn();

            // Reading MatchedItems here runs the lazy getter, so the first collection and its
            // loader are created during construction. The handler re-raises MatchedItems whenever
            // the collection changes so bound views refresh.
            MatchedItems.CollectionChanged += (s, e) => RaisePropertyChanged(() => MatchedItems);
            // SubscribeOnMainThread delivers ShowSpinnerMessage on the UI thread, so
            // SpinnerVisibilityHandler can set bound properties directly.
            _spinnerHandler = messenger.SubscribeOnMainThread<ShowSpinnerMessage>(SpinnerVisibilityHandler);
            this._tealiumManager = tealiumManager;
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();

            IsAnonymousUser = !_applicationService.IsUserLoggedIn();
            // On iOS this replaces MatchedItems on every appearance, so the automatch list reloads
            // each time the screen is shown. Other platforms keep the collection from construction
            // or from the last refresh.
            RetrieveAutomatchingItemsIfIOS();
        }

        public IMvxAsyncCommand FindTrackingNumberCommand => new MvxAsyncCommand(FindTrackingNumberAsync);

        public IMvxAsyncCommand RegisterCommand => new MvxAsyncCommand(RegisterAsync);

        public IMvxAsyncCommand NavigateToSearchCommand => new MvxAsyncCommand(NavigateToSearchAsync);

        public IMvxAsyncCommand<AutoMatchItem> NavigateToParcelCommand => new MvxAsyncCommand<AutoMatchItem>(NavigateToParcelAsync);

        public IMvxAsyncCommand RefreshCommand => new MvxAsyncCommand(ExecuteRefreshCommand);

        public IMvxCommand TrackViewCommand => new MvxCommand(ExecuteTrackViewCommand);

        public ObservableCollection<AutoMatchItem> MatchedItems
        {
            // Created lazily on first read. The factory is handed GetAllAutoMatchItemsAsync as the
            // loader that supplies the items.
            get => _matchedItems ?? (_matchedItems = _incrementalCollectionFactory.GetCollection(GetAllAutoMatchItemsAsync));
            set => SetProperty(ref _matchedItems, value);
        }

        public bool IsAnonymousUser
        {
            get => _isAnonymousUser;
            set => SetProperty(ref _isAnonymousUser, value);
        }

        public bool IsAutomatchListVisible 
        {
            get => _isAutomatchListVisible;
            set => SetProperty(ref _isAutomatchListVisible, value);
        }

        public bool CanShowAutomatchingList
        {
            get => _canShowAutomatchingList;
            set => SetProperty(ref _canShowAutomatchingList, value);
        }

        public string LastAutomatchUpdate
        {
            get => _lastAutomatchUpdate;
            set => SetProperty(ref _lastAutomatchUpdate, value);
        }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        private async Task ExecuteRefreshCommand()
        {
            IsRefreshing = true;
            // The cached automatch data is cleared first so the new collection's loader fetches
            // fresh items instead of stale ones. IsRefreshing is set back to false inside the
            // loader.
            await TrackingService.DeleteAllAutomatchingData().ConfigureAwait(false);
            _matchedItems = null;
            // The setter raises a MatchedItems change so bound lists switch to the new collection.
            // The fresh collection has no handler yet, hence the subscription on the next line.
            MatchedItems = _incrementalCollectionFactory.GetCollection(GetAllAutoMatchItemsAsync);
            MatchedItems.CollectionChanged += (s, e) => RaisePropertyChanged(() => MatchedItems);
        }

        private void RetrieveAutomatchingItemsIfIOS()
        {
            if (AppConfig.Platform == PlatformOS.iOS)
            {
                // Set before the collection is built. GetAllAutoMatchItemsAsync clears it on every
                // branch once loading ends.
                IsRefreshing = true;
                MatchedItems = _incrementalCollectionFactory.GetCollection(GetAllAutoMatchItemsAsync);
                MatchedItems.CollectionChanged += (s, e) => RaisePropertyChanged(() => MatchedItems);
            }
        }

        private async Task NavigateToParcelAsync(AutoMatchItem selectedItem)
        {
            // The item's Id is passed on as the tracking number that the base class fetches
            // tracking data for.
            await NavigateToSelectedItem(selectedItem.Id).ConfigureAwait(false);
        }

        private Task FindTrackingNumberAsync()
        {
            // Switches the tab to MyInfo first, then returns the FAQ navigation task, so the
            // command completes when navigation does.
            _messenger.Publish(new ChangeTabMessage(this, Tab.MyInfo));
            return NavigationService.Navigate<FAQ1ViewModel>();   
        }

        private Task NavigateToSearchAsync()
        {
            _tealiumManager.TrackEvent(TealiumEventName.TrackNumberPromptEvent, TealiumTrackEventDictionary.TrackNumberPrompt);
            return NavigationService.Navigate<LastSearchesViewModel>();
        }

        private Task RegisterAsync()
        {
            // Only publishes the tab change to Tab.Future and logs the analytics event. No
            // navigation starts here, so the returned task is already complete.
            _messenger.Publish(new ChangeTabMessage(this, Tab.Future));
            _tealiumManager.TrackEvent(TealiumEventName.TrackRegisterButtonEvent, TealiumTrackEventDictionary.TrackRegisterButton);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Loader for every MatchedItems collection. It checks eligibility, then fetches items. A
        /// non-empty result sets the caption, shows the list and is returned. A null or empty
        /// result hides the list and falls through to the empty collection at the end. Every
        /// branch, including both catches, sets IsRefreshing to false so the refresh indicator
        /// stops.
        /// </summary>
        private async Task<ObservableCollection<AutoMatchItem>> GetAllAutoMatchItemsAsync()
        {
            try
            {
                // Stored on the bound property so the view can react to eligibility, not only used
                // for the check below.
                CanShowAutomatchingList = await CanShowAutoMatchItemsAsync().ConfigureAwait(false);

                if (!CanShowAutomatchingList)
                {
                    IsRefreshing = false;
                    return new ObservableCollection<AutoMatchItem>();
                }

                var items = await TrackingService.GetAutoMatchItemsAsync().ConfigureAwait(false);

                // Example: two returned items give a visible list of two, with the caption taken
                // from the first item. Zero items or null hide the list and yield an empty
                // collection.
                if (items != null && items.Count > 0)
                {
                    SetLastAutomatchUpdate(items);

                    IsAutomatchListVisible = true;
                    IsRefreshing = false;

                    return new ObservableCollection<AutoMatchItem>(items);
                }
                else
                {
                    IsAutomatchListVisible = false;
                    IsRefreshing = false;
                }
            }
            catch (UnauthorisedException ex)
            {
                // An unauthorised failure shows its message in a dialog, leaves
                // IsAutomatchListVisible unchanged and reaches the empty collection returned at
                // the end of the method.
                IsRefreshing = false;
                await _dialogService.ShowUnauthorisedErrorAsync(_dispatcher, ex.Message)
                    .ConfigureAwait(true);
            }
            catch (Exception)
            {
                // Any other failure shows an empty list and the unexpected-error dialog.
                IsRefreshing = false;
                await _dialogService.ShowUnexpectedErrorAsync(_dispatcher)
                    .ConfigureAwait(true);
                return new ObservableCollection<AutoMatchItem>();
            }

            return new ObservableCollection<AutoMatchItem>();
        }

        private void SetLastAutomatchUpdate(IEnumerable<AutoMatchItem> items)
        {
            // Only the first item's CachedOn is used, parsed exactly with the UniversalSortable
            // pattern. If parsing fails, the caption keeps its previous value.
            if (DateTime.TryParseExact(items.First().CachedOn, DateTimeHelper.UniversalSortable, null, System.Globalization.DateTimeStyles.None, out DateTime cachedOn))
            {
                // The parsed stamp is treated as UTC and shown in the device's local time zone.
                var time = TimeZoneInfo.ConvertTimeFromUtc(cachedOn, TimeZoneInfo.Local);
                // The pattern gives the day without a leading zero, an abbreviated month, a
                // four-digit year and 24-hour time. For example, five past nine in the morning
                // renders as 9:05.
                var timeToString = $"{Strings.AutoMatchLastUpdateTitle} {time:d MMM yyyy H:mm}";
                var cultureInfo = new System.Globalization.CultureInfo("en-GB", false);
                var textInfo = cultureInfo.TextInfo;
                // ToTitleCase with en-GB capitalises the first letter of each word and lowercases
                // the rest, leaving words already in all capitals unchanged.
                LastAutomatchUpdate = textInfo.ToTitleCase(timeToString);
            }
        }

        private async Task<bool> CanShowAutoMatchItemsAsync()
        {
            // A signed-out user is never eligible, and the tracking service is not called for
            // them. A signed-in user's eligibility comes from the service.
            var isUserSignedIn = _applicationService.IsUserLoggedIn();

            if (isUserSignedIn)
            {
                isUserSignedIn = await TrackingService.CanShowAutoMatchItemsAsync().ConfigureAwait(false);
            }

            return isUserSignedIn;
        }

        private void SpinnerVisibilityHandler(ShowSpinnerMessage message)
        {
            // Copies the message content into the inherited IsLoading flag, so a published
            // ShowSpinnerMessage shows or hides this screen's spinner.
            IsLoading = message.Content;
        }

        private void ExecuteTrackViewCommand() 
        {
            // Only iOS logs anything here; on other platforms the command does nothing.
            if (AppConfig.Platform == PlatformOS.iOS)
            {
                // Login state is read from ProfileDataBroker here, not from _applicationService as
                // elsewhere in this class.
                if (ProfileDataBroker.ISUserLoggedIn)
                {
                    _tealiumManager.TrackView("Track", TeliumTrackViewDictionary.TrackLoggedInUser);
                }
                else
                {
                    _tealiumManager.TrackView("Track", TeliumTrackViewDictionary.TrackGuest);
                }
                
                // _isTabClickEvent starts false, so the first call logs only the view. From the
                // second call on, each call also logs the track-button event. Example: three calls
                // give three view logs and two button events.
                if (_isTabClickEvent)
                {
                    _tealiumManager.TrackEvent(TealiumEventName.TealiumTrackButtonEvent, TealiumTrackEventDictionary.TealiumTrackButton);
                }

                _isTabClickEvent = true;
            }
        }
    }
}
