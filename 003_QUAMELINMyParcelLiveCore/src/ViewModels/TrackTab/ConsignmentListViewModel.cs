/*
 * Shows the delivery items of a multi-item tracking result and lets the user pick one to track.
 * The constructor reads the shared TrackingDataBroker.TrackingData once, so the broker must
 * already hold a result when this view model is built, as LastSearchesViewModel arranges before
 * navigating here. Picking an item logs an analytics event, fetches fresh tracking data for that
 * item, writes it into the broker and passes it to the base-class OpenParcelAsync overload. A
 * failed lookup shows a dialog and stops there.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Navigation;

using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Exceptions;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.TrackTab
{
    public class ConsignmentListViewModel : TrackParcelViewModelBase
    {
        private IList<DeliveryItem> _deliveryItems;
        private readonly ITealiumManager _tealiumManager;

        public ConsignmentListViewModel(
            ITrackingService trackingService,
            IMvxNavigationService navigationService,
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher dispatcher,
            ITealiumManager tealiumManager)
            : base(trackingService, navigationService, dialogService, dispatcher)
        {
            // The list comes from whatever result the broker holds at construction; later writes
            // to the broker do not refresh it.
            InitFromBroker(TrackingDataBroker.TrackingData);
            _tealiumManager = tealiumManager;
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            // The same view name is logged with one of two analytics dictionaries, chosen by
            // whether a user is signed in.
            if (ProfileDataBroker.ISUserLoggedIn)
            {
                _tealiumManager.TrackView("SelectParcelToTrack", TeliumTrackViewDictionary.SelectParcelToTrackLoggedInUser);
            }
            else
            {
                _tealiumManager.TrackView("SelectParcelToTrack", TeliumTrackViewDictionary.SelectParcelToTrackGuest);
            }
        }

        private void InitFromBroker(TrackingData trackingData)
        {
            DeliveryItems = trackingData.DeliveryItems;
        }

        public IMvxAsyncCommand NavigateBackToTrackHomeCommand
        {
            // A new command object is built on each read of this property.
            get { return new MvvmCross.Commands.MvxAsyncCommand(NavigateBackToTrackHomeAsync); }
        }

        public IMvxAsyncCommand<DeliveryItem> OpenParcelCommand
        {
            get { return new MvvmCross.Commands.MvxAsyncCommand<DeliveryItem>(OpenParcelAsync); }
        }

        public IList<DeliveryItem> DeliveryItems
        {
            get => _deliveryItems;
            set => SetProperty(ref _deliveryItems, value);
        }

        private async Task OpenParcelAsync(DeliveryItem deliveryItem)
        {
            // The item's ItemId serves as the tracking number for both the analytics payload and
            // the new lookup.
            var trackingNumber = deliveryItem.ItemId;
            var eventPayload = new Dictionary<string, object>()
            {
                {"actionTrigger", trackingNumber},
                {"actionEventName", "Select_Parcel_to_Track"},
            };
            _tealiumManager.TrackEvent("Select_Parcel_to_Track", eventPayload);
            try
            {
                // The screens opened next read the broker, so the multi-item result held there is
                // replaced by this single item's data.
                TrackingDataBroker.TrackingData = await TrackingService.GetTrackingDataForAsync(trackingNumber).ConfigureAwait(false);
            }
            catch (UnauthorisedException exception)
            {
                // Both error paths return before the broker is written or any navigation happens,
                // so the broker keeps its earlier result and the list stays open.
                await DialogService.ShowUnauthorisedErrorAsync(Dispatcher, exception.Message).ConfigureAwait(true);
                return;
            }
            catch (Exception)
            {
                await DialogService.ShowUnexpectedErrorAsync(Dispatcher).ConfigureAwait(true);
                return;
            }

            // The two-argument overload from TrackParcelViewModelBase receives the fresh data and
            // the item's number.
            await OpenParcelAsync(TrackingDataBroker.TrackingData, trackingNumber).ConfigureAwait(false);
        }

        private Task NavigateBackToTrackHomeAsync()
        {
            return NavigationService.Close(this);
        }
    }
}
