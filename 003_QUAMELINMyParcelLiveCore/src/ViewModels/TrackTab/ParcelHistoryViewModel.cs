/*
 * Shows the delivered state of one parcel: its tracking number, delivery address, the date of the
 * first event, an optional signature image and the event list. All values are copied once in the
 * constructor from TrackingDataBroker.TrackingData. The broker must therefore hold a result whose
 * first delivery item has at least one event before this screen is created. Each time the view
 * appears, it records a page view split by sign-in state and a delivered event carrying the
 * tracking number.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.TrackTab
{
    public class ParcelHistoryViewModel : MvxViewModel
    {
        /// <summary>
        /// A signature field equal to this text is treated as no signature rather than decoded.
        /// </summary>
        private const string ErrorMessage = "Unable to retrieve signature data";
        private readonly IMvxNavigationService _navigationService;
        private readonly ITealiumManager _tealiumManager;
        private string _trackingNumber;
        private string _deliveryAddress;
        private bool _showDeliveryAddress;
        private string _deliveryDate;
        /// <summary>
        /// Holds the decoded signature bytes, or null when there was none or it could not be
        /// decoded.
        /// </summary>
        private byte[] _signature;
        private bool _showSignature;
        private IList<Event> _deliveryEvents;

        public ParcelHistoryViewModel(IMvxNavigationService navigationService, ITealiumManager tealiumManager)
        {
            _navigationService = navigationService;
            _tealiumManager = tealiumManager;
            InitFromBroker(TrackingDataBroker.TrackingData);
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();
            if (ProfileDataBroker.ISUserLoggedIn)
            {
                _tealiumManager.TrackView(
                    "ParcelHistory",
                    TeliumTrackViewDictionary.ParcelHistoryLoggedInUser);
            }
            else
            {
                _tealiumManager.TrackView(
                    "ParcelHistory",
                    TeliumTrackViewDictionary.ParcelHistoryGuest);
            }
            // This runs on every appearance, so returning to the screen logs the delivered event
            // again.
            _tealiumManager.TrackEvent(
                "Parcel_History_Delivered",
                new Dictionary<string, object>()
                {
                        {"actionTrigger", TrackingNumber},
                        {"actionEventName", "Parcel_History_Delivered"},
                });
        }

        private void InitFromBroker(TrackingData trackingData)
        {
            TrackingNumber = trackingData.TrackingReference;
            DeliveryAddress = trackingData.RecipientAddress.DisplayAddress;
            ShowDeliveryAddress = !string.IsNullOrWhiteSpace(DeliveryAddress);
            // Events[0] of the first delivery item supplies the shown date, so the order of Events
            // decides which date appears.
            DeliveryDate = trackingData.DeliveryItems[0].Events[0].EventFullDate;
            Signature = ExtractSignature(trackingData);
            // An empty decoded array hides the signature just as null does.
            ShowSignature = Signature != null && Signature.Length > 0;
            DeliveryEvents = trackingData.DeliveryItems[0].Events;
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

        public IList<Event> DeliveryEvents
        {
            get => _deliveryEvents;
            set => SetProperty(ref _deliveryEvents, value);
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

        public string DeliveryDate
        {
            get => _deliveryDate;
            set => SetProperty(ref _deliveryDate, value);
        }

        public byte[] Signature
        {
            get => _signature;
            set => SetProperty(ref _signature, value);
        }

        public bool ShowSignature
        {
            get => _showSignature;
            set => SetProperty(ref _showSignature, value);
        }

        /// <summary>
        /// Blank text and the error text both give null, and anything else is Base64-decoded. The
        /// catch returns null for any failure, such as malformed Base64 or a missing delivery item,
        /// so the screen still loads without a signature.
        /// </summary>
        private static byte[] ExtractSignature(TrackingData trackingData)
        {
            try
            {
                var signatureBase64 = trackingData.DeliveryItems[0].Signature;
                return !string.IsNullOrWhiteSpace(signatureBase64) && !signatureBase64.Equals(ErrorMessage)
                    ? Convert.FromBase64String(signatureBase64)
                    : null;
            }
            catch
            {
                return null;
            }
        }

        private Task NavigateBackToTrackHomeAsync()
        {
            return _navigationService.Close(this);
        }
    }
}
