/*
 * Drives the track tab's screens end to end through TestApp: each test starts a fresh app, reaches
 * a screen through commands, and checks what it shows for a given tracking number or signed-in
 * user. SearchAsync is the shared path for most tests, and the test then awaits whichever screen
 * the search navigated to. Navigation lands in app.Shown, dialogs in app.Dialogs and opened links
 * in app.Opened, so the assertions read those lists. Some tests change static state such as
 * AppConfig.ApiBaseUrl and TrackingDataBroker.RouteDetails, which the next StartAsync or data load
 * replaces.
 */
using System.Linq;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Configuration;
using QUAMELIN.MyParcelLive.Core.Plugins.InfiniteScroll;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.ViewModels;
using QUAMELIN.MyParcelLive.Core.ViewModels.MoreTabViewModels;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;
using QUAMELIN.MyParcelLive.Core.ViewModels.TrackTab;
using Xunit;

namespace MyParcelLive.Tests.Core
{
    /// <summary>
    /// The track tab's jobs against the parcels of the API stand-in's data file.
    /// </summary>
    public class TrackJobsTests
    {
        /// <summary>
        /// Creates the token before the track home opens, then reaches search through the home's
        /// command rather than opening it directly; the search screen is returned so tests can read
        /// its error state or search again.
        /// </summary>
        private static async Task<(TestApp App, LastSearchesViewModel Search)> SearchAsync(string trackingNumber)
        {
            var app = await TestApp.StartAsync();
            var main = await app.OpenAsync<MainViewModel>();
            main.IsUserLoggedIn();
            await main.CreateTokenAsync();
            var home = await app.OpenAsync<TrackHomeViewModel>();
            await home.NavigateToSearchCommand.ExecuteAsync();
            var search = await app.ScreenAsync<LastSearchesViewModel>();
            search.SearchString = trackingNumber;
            await search.SearchCommand.ExecuteAsync();
            return (app, search);
        }

        [Fact]
        public async Task A_searched_parcel_in_transit_shows_its_events_and_joins_the_recent_searches()
        {
            // The number is given in lower case and the parcel shows it upper-cased, so the search
            // normalises case.
            var (app, search) = await SearchAsync("mpl0000000101");

            var parcel = await app.ScreenAsync<TrackParcelViewModel>();
            Assert.Equal(("MPL0000000101", "Your parcel is on its way to the Lindenford delivery office.", 2),
                (parcel.TrackingNumber, parcel.TrackingSummary, parcel.DeliveryEvents.Count));
            // ViewAppearing reloads the recent searches, where this search is now the single
            // entry.
            search.ViewAppearing();
            var recent = search.Items.Single();
            Assert.Equal("MPL0000000101", recent.Id);
            // Dropping the first parcel screen makes Shown.Last() below the one opened from the
            // recent entry, not the earlier one.
            app.Shown.Remove(parcel);
            await search.NavigateToItemCommand.ExecuteAsync(recent);
            Assert.Equal("MPL0000000101", Assert.IsType<TrackParcelViewModel>(app.Shown.Last()).TrackingNumber);
        }

        [Fact]
        public async Task A_parcel_out_for_delivery_shows_the_driver_and_the_map_points()
        {
            var (app, _) = await SearchAsync("MPL0000000102");

            var live = await app.ScreenAsync<ParcelLiveViewModel>();
            Assert.Equal(("Robin", "10:15 - 11:15", 52.3053), (live.DeliveryDriver, live.ExpectedDeliveryTime, live.CustomerLocation.Latitude));

            // The route data is static, so clearing the driver here is seen by the next
            // ParcelLiveViewModel opened, which then hides the driver.
            TrackingDataBroker.RouteDetails.Routes[0].DriverName = null;
            Assert.False((await app.OpenAsync<ParcelLiveViewModel>()).ShowDeliveryDriver);
        }

        [Fact]
        public async Task A_delivered_parcel_shows_its_history_and_signature()
        {
            var (app, _) = await SearchAsync("MPL0000000103");

            var history = await app.ScreenAsync<ParcelHistoryViewModel>();
            Assert.Equal(("Wednesday 12 March 2025, 11:32", true), (history.DeliveryDate, history.ShowSignature));
        }

        [Fact]
        public async Task One_parcel_of_a_consignment_is_picked_from_its_list()
        {
            // A consignment number opens a list of its parcels rather than one parcel; the second
            // item is MPL0000000202, which has no signature.
            var (app, _) = await SearchAsync("MPL0000000200");
            var consignment = await app.ScreenAsync<ConsignmentListViewModel>();
            Assert.Equal(2, consignment.DeliveryItems.Count);

            await consignment.OpenParcelCommand.ExecuteAsync(consignment.DeliveryItems[1]);

            var history = await app.ScreenAsync<ParcelHistoryViewModel>();
            Assert.Equal(("MPL0000000202", false), (history.TrackingNumber, history.ShowSignature));
        }

        [Fact]
        public async Task An_unknown_tracking_number_shows_the_service_message()
        {
            var (app, search) = await SearchAsync("MPL0000000999");

            // An unknown number leaves the search screen on top and puts the service's message
            // into its error state.
            Assert.Equal((true, "We could not find a parcel with this tracking number."), (search.ShowErrorMessage, search.ErrorMessage));
            Assert.IsType<LastSearchesViewModel>(app.Shown.Last());
        }

        [Fact]
        public async Task A_partner_barcode_leads_to_the_partner_app_its_store_or_its_website()
        {
            // The spaced barcode appears without spaces in the links; with no partner app
            // installed, the download command goes to the store and the web command to the
            // website, recorded in that order.
            var (app, search) = await SearchAsync("AB 123456789 GB");
            var selveTor = await app.ScreenAsync<TrackSelveTorViewModel>();
            selveTor.DownloadRMCommand.Execute();
            selveTor.RedirectToRMWebCommand.Execute();
            Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=com.example.trackerapp.droid",
                "https://www.tracking.example/track-your-item#/tracking-results/AB123456789GB" }, app.Opened);

            // Once the app counts as installed, searching the same barcode again opens the partner
            // app's own link.
            app.InstalledApp = true;
            await search.SearchCommand.ExecuteAsync();

            Assert.Equal("com.example.trackerapp.droid://track-your-item#/tracking-results/AB123456789GB", app.Opened.Last());
        }

        [Fact]
        public async Task A_signed_in_user_sees_the_parcels_matched_to_the_address_and_phone()
        {
            var app = await TestApp.StartAsync();
            // Registers and gives house 7 of ZX1 4AB; the three matched parcels below belong to
            // that address and phone.
            await app.RegisterWithAddressAsync("07700 900123");
            await app.OpenAsync<ProfileViewModel>();
            var home = await app.OpenAsync<TrackHomeViewModel>();

            // MatchedItems loads only when LoadMoreItemsAsync is called, as a scrolling list would
            // ask.
            await ((ICoreSupportIncrementalLoading)home.MatchedItems).LoadMoreItemsAsync();
            Assert.Equal(new[] { "MPL0000000101", "MPL0000000102", "MPL0000000103" }, home.MatchedItems.Select(item => item.Id).OrderBy(id => id));
            Assert.True(home.IsAutomatchListVisible);

            // Refreshing and loading again still gives three items, so a refresh replaces the list
            // instead of appending to it.
            await home.RefreshCommand.ExecuteAsync();
            await ((ICoreSupportIncrementalLoading)home.MatchedItems).LoadMoreItemsAsync();
            Assert.Equal(3, home.MatchedItems.Count);

            await home.NavigateToParcelCommand.ExecuteAsync(home.MatchedItems.First(item => item.Id == "MPL0000000103"));
            Assert.IsType<ParcelHistoryViewModel>(app.Shown.Last());

            // Pointing the API at a closed port makes the next load fail; the app answers with the
            // unexpected-error dialog and stops refreshing.
            AppConfig.ApiBaseUrl = RulesTests.ClosedPortUrl();
            await home.RefreshCommand.ExecuteAsync();
            await ((ICoreSupportIncrementalLoading)home.MatchedItems).LoadMoreItemsAsync();
            Assert.Equal((Strings.UnexpectedErrorTitle + ": " + Strings.UnexpectedErrorMessage, false), (app.Dialogs.Last(), home.IsRefreshing));
        }

        [Fact]
        public async Task The_track_home_opens_the_faq_the_register_prompt_and_the_search()
        {
            var app = await TestApp.StartAsync();
            var main = await app.OpenAsync<MainViewModel>();
            var home = await app.OpenAsync<TrackHomeViewModel>();

            await home.FindTrackingNumberCommand.ExecuteAsync();
            Assert.IsType<FAQ1ViewModel>(app.Shown.Last());
            await home.RegisterCommand.ExecuteAsync();
            // With no user signed in, the register command switches the main screen to the Future
            // tab.
            Assert.Equal((int)QUAMELIN.MyParcelLive.Core.Helpers.Tab.Future, main.NewTabIndex);
            Assert.False(home.CanShowAutomatchingList);

            // A refresh with no signed-in user still ends with IsRefreshing cleared.
            await home.RefreshCommand.ExecuteAsync();
            await ((ICoreSupportIncrementalLoading)home.MatchedItems).LoadMoreItemsAsync();
            Assert.False(home.IsRefreshing);
        }
    }
}
