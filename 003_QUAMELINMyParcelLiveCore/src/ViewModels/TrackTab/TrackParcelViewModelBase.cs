/*
 * Shared parcel-opening logic for track-tab view models. NavigateToSelectedItem fetches tracking
 * data for an id, stores it in TrackingDataBroker and routes on it. More than one delivery item
 * opens the consignment list. Otherwise OpenParcelAsync opens parcel history for a Delivered
 * parcel, the live map view when a map is available, or TrackParcelViewModel. IsLoading is raised
 * around the service calls, and unauthorised or other failures end in a dialog.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Application.Exceptions;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Helpers;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.TrackTab
{
    public class TrackParcelViewModelBase : MvxViewModel
    {
        protected ITrackingService TrackingService;
        protected IMvxNavigationService NavigationService;
        protected readonly IDialogService DialogService;
        protected readonly IMvxMainThreadAsyncDispatcher Dispatcher;
        
        private bool _isLoading;

        public TrackParcelViewModelBase(ITrackingService trackingService,
            IMvxNavigationService navigationService,
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher dispatcher)
        {
            TrackingService = trackingService;
            NavigationService = navigationService;
            DialogService = dialogService;
            Dispatcher = dispatcher;
        }

        /// <summary>
        /// Bound spinner flag, set around service calls here and also by derived classes.
        /// </summary>
        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        protected async Task OpenParcelAsync(TrackingData trackingData, string trackingNumber)
        {
            // The status is compared exactly and case-sensitively. This branch sits outside the
            // try, so when called from NavigateToSelectedItem its errors reach that method's catch
            // blocks. With no delivery items, the [0] index throws and ends in the
            // unexpected-error dialog there.
            if (trackingData.DeliveryItems[0].Status == "Delivered")
            {
                await NavigationService.Navigate<ParcelHistoryViewModel>()
                    .ConfigureAwait(true);
            }
            else
            {
                try
                {
                    IsLoading = true;
                    var parcelHasMap = await TrackingService.IsMapAvailableForAsync(trackingNumber).ConfigureAwait(false);
                    // Cleared right after the map check, so the spinner is not shown during the
                    // route-details fetch or navigation.
                    IsLoading = false;

                    if (parcelHasMap)
                    {
                        // Route details are stored in the broker before navigation, so they are in
                        // place when ParcelLiveViewModel is created.
                        TrackingDataBroker.RouteDetails = await TrackingService.GetRouteDetailsForAsync(trackingNumber).ConfigureAwait(false);
                        await NavigationService.Navigate<ParcelLiveViewModel>()
                            .ConfigureAwait(true);
                    }
                    else
                    {
                        await NavigationService.Navigate<TrackParcelViewModel>()
                            .ConfigureAwait(true);
                    }
                    
                }
                catch (UnauthorisedException e)
                {
                    IsLoading = false;
                    await DialogService.ShowUnauthorisedErrorAsync(Dispatcher, e.Message)
                        .ConfigureAwait(true);
                }
                catch (Exception)
                {
                    IsLoading = false;
                    await DialogService.ShowUnexpectedErrorAsync(Dispatcher)
                        .ConfigureAwait(true);
                }
            }
        }

        protected async Task NavigateToSelectedItem(string itemId)
        {
            try
            {
                IsLoading = true;
                // Awaited without ConfigureAwait, so execution resumes on the captured context.
                var trackingData = await GetTrackingData(itemId);
                IsLoading = false;
                // Stored before branching so whichever view model opens next can read it.
                // TrackParcelViewModel's constructor depends on it.
                TrackingDataBroker.TrackingData = trackingData;

                // Example: two delivery items open the consignment list. One item goes to
                // OpenParcelAsync with itemId as the tracking number.
                if (trackingData.DeliveryItems.Count > 1)
                {
                    await OpenConsignmentAsync()
                        .ConfigureAwait(false);
                }
                else
                {
                    await OpenParcelAsync(trackingData, itemId)
                        .ConfigureAwait(false);
                }
            }
            catch (UnauthorisedException e)
            {
                IsLoading = false;
                await DialogService.ShowUnauthorisedErrorAsync(Dispatcher, e.Message)
                    .ConfigureAwait(true);
            }
            catch (Exception)
            {
                IsLoading = false;
                await DialogService.ShowUnexpectedErrorAsync(Dispatcher)
                    .ConfigureAwait(true);
            }
        }

        private Task<TrackingData> GetTrackingData(string trackingNumber)
        {
            return TrackingService.GetTrackingDataForAsync(trackingNumber);
        }

        private Task OpenConsignmentAsync()
        {
            return NavigationService.Navigate<ConsignmentListViewModel>();
        }
    }
}
