/*
 * Shows a parcel that is out for delivery: its tracking number, address, expected time slot,
 * driver name, event list, and two map points for the last stop and the customer. It copies
 * everything once in the constructor from TrackingDataBroker.TrackingData and
 * TrackingDataBroker.RouteDetails, using only the first route and the first delivery item.
 * Building the view model also logs an analytics event whose name comes from the parcel status.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.TrackTab
{
    public class ParcelLiveViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly ITealiumManager _tealiumManager;
        private string _trackingNumber;
        private string _deliveryAddress;
        private bool _showDeliveryAddress;
        private string _expectedDeliveryTime;
        private string _deliveryDriver;
        private bool _showDeliveryDriver;
        private IList<Event> _deliveryEvents;
        private Location _customerLocation;
        private Location _lastStopLocation;

        public ParcelLiveViewModel(IMvxNavigationService navigationService, ITealiumManager tealiumManager)
        {
            _navigationService = navigationService;
            _tealiumManager = tealiumManager;
            InitFromBroker(TrackingDataBroker.TrackingData, TrackingDataBroker.RouteDetails);
        }

        /// <summary>
        /// The broker must hold route details with at least one route, and tracking data with at
        /// least one delivery item, before construction.
        /// </summary>
        private void InitFromBroker(TrackingData trackingData, RouteDetails routeDetails)
        {
            // Routes[0] supplies the slot, driver and both locations; any further routes are
            // ignored.
            var route = routeDetails.Routes[0];

            TrackingNumber = trackingData.TrackingReference;
            DeliveryAddress = trackingData.RecipientAddress.DisplayAddress;
            ShowDeliveryAddress = !string.IsNullOrWhiteSpace(DeliveryAddress);
            // Joins start and end as text: "10:00" and "11:00" give "10:00 - 11:00", and a null
            // end gives "10:00 - ".
            ExpectedDeliveryTime = route.SlotStartTime + " - " + route.SlotEndTime;
            // No driver name yet, or a name of only spaces, hides the driver row.
            DeliveryDriver = routeDetails.Routes[0].DriverName?.Trim();
            ShowDeliveryDriver = !string.IsNullOrWhiteSpace(DeliveryDriver);
            DeliveryEvents = trackingData.DeliveryItems[0].Events;

            // New Location objects are built from the route's latitude and longitude instead of
            // keeping the route's own objects.
            LastStopLocation = new Location(
                route.LastStopLocation.Latitude,
                route.LastStopLocation.Longitude);

            CustomerLocation = new Location(
                route.CustomerLocation.Latitude,
                route.CustomerLocation.Longitude);
            // The event name is the status appended to "Parcel_History_", so a status of
            // "Delivered" gives "Parcel_History_Delivered". A null or empty status sends no event.
            // Because this runs in the constructor, it fires once per view model instance rather
            // than on each appearance.
            var trackingStatus = trackingData?.DeliveryItems[0]?.Status;
            if (!string.IsNullOrEmpty(trackingStatus))
            {
                var eventName = "Parcel_History_" + trackingStatus;
                var eventPayload = new Dictionary<string, object>()
                {
                    {"actionTrigger", TrackingNumber},
                    {"actionEventName", eventName},
                };
                _tealiumManager.TrackEvent(eventName, eventPayload);
            }
        }

        public IMvxAsyncCommand NavigateBackToTrackHomeCommand
        {
            get { return new MvvmCross.Commands.MvxAsyncCommand(NavigateBackToTrackHomeAsync); }
        }

        public string TrackingNumber
        {
            get => _trackingNumber;
            set => SetProperty(ref _trackingNumber, value);
        }

        public string DeliveryAddress
        {
            get => _deliveryAddress;
            set => SetProperty(ref _deliveryAddress, value);
        }

        public bool ShowDeliveryAddress
        {
            get => _showDeliveryAddress;
            set => SetProperty(ref _showDeliveryAddress, value);
        }

        public string ExpectedDeliveryTime
        {
            get => _expectedDeliveryTime;
            set => SetProperty(ref _expectedDeliveryTime, value);
        }

        public string DeliveryDriver
        {
            get => _deliveryDriver;
            set => SetProperty(ref _deliveryDriver, value);
        }

        public bool ShowDeliveryDriver
        {
            get => _showDeliveryDriver;
            set => SetProperty(ref _showDeliveryDriver, value);
        }

        public IList<Event> DeliveryEvents
        {
            get => _deliveryEvents;
            set => SetProperty(ref _deliveryEvents, value);
        }

        /// <summary>
        /// This property and LastStopLocation are set only in the constructor, so the map points do
        /// not move while the screen stays open.
        /// </summary>
        public Location CustomerLocation
        {
            get => _customerLocation;
            set => SetProperty(ref _customerLocation, value);
        }

        public Location LastStopLocation
        {
            get => _lastStopLocation;
            set => SetProperty(ref _lastStopLocation, value);
        }

        /// <summary>
        /// Closes this screen, which returns the user to the screen underneath it.
        /// </summary>
        private Task NavigateBackToTrackHomeAsync()
        {
            return _navigationService.Close(this);
        }
    }
}
