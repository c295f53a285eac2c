/*
 * Shows tracking details for a single parcel, read once in the constructor from the static
 * TrackingDataBroker.TrackingData, which NavigateToSelectedItem fills before navigating here. Only
 * the first delivery item's events, summary and status are used. Each show flag hides its text
 * when it is blank, and the back command closes this view model.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.TrackTab
{
    public class TrackParcelViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly ITealiumManager _tealiumManager;

        private string _trackingNumber;
        private string _deliveryAddress;
        private bool _showDeliveryAddress;
        private IList<Event> _deliveryEvents;
        private string _trackingSummary;
        private bool _showTrackingSummary;
        
        public TrackParcelViewModel(IMvxNavigationService navigationService,
            ITealiumManager tealiumManager)
        {
            _navigationService = navigationService;
            _tealiumManager = tealiumManager;
            // The broker must already hold tracking data with a recipient address and at least one
            // delivery item when this view model is created.
            InitFromBroker(TrackingDataBroker.TrackingData);
        }

        private void InitFromBroker(TrackingData trackingData)
        {
            TrackingNumber = trackingData.TrackingReference;
            DeliveryAddress = trackingData.RecipientAddress.DisplayAddress;
            // Empty or whitespace-only text counts as absent and hides the section.
            ShowDeliveryAddress = !string.IsNullOrWhiteSpace(DeliveryAddress);
            DeliveryEvents = trackingData.DeliveryItems[0].Events;
            TrackingSummary = trackingData.DeliveryItems[0].SummaryMessage;
            ShowTrackingSummary = !string.IsNullOrWhiteSpace(TrackingSummary);

            // The event name embeds the status. For example, a status of Delivered is logged as
            // Parcel_History_Delivered with the tracking number as actionTrigger. A null or empty
            // status logs nothing.
            var status = trackingData?.DeliveryItems[0]?.Status;
            if (!string.IsNullOrEmpty(status))
            {
                _tealiumManager.TrackEvent(
                    $"Parcel_History_{status}",
                    new Dictionary<string, object>
                    {
                        { "actionTrigger", TrackingNumber },
                        { "actionEventName", $"Parcel_History_{status}" },
                    }
                );
            }
        }

        public IMvxAsyncCommand NavigateBackToTrackHomeCommand => new MvxAsyncCommand(NavigateBackToTrackHomeAsync); 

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
        
        public string TrackingSummary
        {
            get => _trackingSummary;
            set => SetProperty(ref _trackingSummary, value);
        }

        public bool ShowDeliveryAddress
        {
            get => _showDeliveryAddress;
            set => SetProperty(ref _showDeliveryAddress, value);
        }
        
        public bool ShowTrackingSummary
        {
            get => _showTrackingSummary;
            set => SetProperty(ref _showTrackingSummary, value);
        }

        public IList<Event> DeliveryEvents
        {
            get => _deliveryEvents;
            set => SetProperty(ref _deliveryEvents, value);
        }

        private Task NavigateBackToTrackHomeAsync()
        {
            return _navigationService.Close(this);            
        }
    }
}
