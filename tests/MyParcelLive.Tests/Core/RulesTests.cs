/*
 * Most tests start the app with a guest token, drive one view model or service, and then check the
 * view model's Errors dictionary, the single dialog raised, or what was stored. Service failures
 * are produced by pointing AppConfig URLs at a loopback port with no listener, or at a second API
 * server started on an empty data directory. Date rules are tested by writing back-dated values
 * straight into settings or the parcel cache and reading the decision again.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Plugin.Settings;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Configuration;
using QUAMELIN.MyParcelLive.Core.Enum;
using QUAMELIN.MyParcelLive.Core.Persistence.Interfaces;
using QUAMELIN.MyParcelLive.Core.Persistence.Models;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.ViewModels;
using QUAMELIN.MyParcelLive.Core.ViewModels.Legal;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.DeliveryAddress;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.PinVerification;
using QUAMELIN.MyParcelLive.Core.ViewModels.SendTab;
using QUAMELIN.MyParcelLive.Core.ViewModels.TrackTab;
using Xunit;

namespace MyParcelLive.Tests.Core
{
    /// <summary>
    /// The rules and error paths the jobs rest on: form checks, the service's refusals and
    /// failures, and the dates that decide when to sync or refetch.
    /// </summary>
    public class RulesTests
    {
        /// <summary>
        /// Starts the app and then creates a guest token through the user service. It is used by
        /// tests whose calls reach the service with a token.
        /// </summary>
        private static async Task<TestApp> StartWithTokenAsync()
        {
            var app = await TestApp.StartAsync();
            await TestApp.Get<IUserService>().CreateTokenAsync();
            return app;
        }

        /// <summary>
        /// Opens the last-searches screen, types the tracking number and awaits the search. The
        /// screen is returned for later asserts.
        /// </summary>
        private static async Task<LastSearchesViewModel> SearchAsync(TestApp app, string trackingNumber)
        {
            var search = await app.OpenAsync<LastSearchesViewModel>();
            search.SearchString = trackingNumber;
            await search.SearchCommand.ExecuteAsync();
            return search;
        }

        /// <summary>
        /// Binding to port 0 lets the system choose a free port. Stopping the listener at once
        /// leaves a loopback URL on that port where nothing listens, so requests to it fail to
        /// connect.
        /// </summary>
        internal static string ClosedPortUrl()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return $"http://127.0.0.1:{port}/";
        }

        [Fact]
        public async Task Registration_checks_name_length_email_and_uk_phone_before_it_can_be_sent()
        {
            var app = await TestApp.StartAsync();
            var registration = await app.OpenAsync<RegistrationViewModel>();

            // One character over NameMaxLength triggers the max-length error. The expected message
            // is formatted with 35.
            registration.FirstName = new string('a', RegistrationViewModel.NameMaxLength + 1);
            registration.LastName = "Lee";
            registration.Email = "ann@";
            registration.PhoneNumber = "12345";
            Assert.False(registration.IsFormValid);
            Assert.Equal((string.Format(Strings.MaxLengthError, 35), Strings.InvalidEmailError, Strings.InvalidPhoneNumberError),
                (registration.Errors["FirstName"], registration.Errors["Email"], registration.Errors["PhoneNumber"]));

            registration.FirstName = "Ann";
            registration.Email = "ann@example.com";
            // The international form with a country code and spaces passes the UK phone check. All
            // three error keys are then removed, not just left empty.
            registration.PhoneNumber = "+44 7700 900123";
            Assert.True(registration.IsFormValid);
            Assert.False(registration.Errors.ContainsKey("FirstName") || registration.Errors.ContainsKey("Email") || registration.Errors.ContainsKey("PhoneNumber"));

            // A 33-character invalid email must be rejected within a second. This bounds how long
            // the email check may take on input built to make a pattern retry.
            var watch = System.Diagnostics.Stopwatch.StartNew();
            registration.Email = "ann@" + new string('a', 28) + "!";
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(1));
            Assert.Equal(Strings.InvalidEmailError, registration.Errors["Email"]);
        }

        [Fact]
        public async Task An_unknown_postcode_and_a_wrong_pin_are_shown_on_their_forms()
        {
            var app = await StartWithTokenAsync();
            var search = await app.OpenAsync<SearchPostcodeViewModel>();
            // An unknown postcode puts an error under PostcodeErrorName. Typing a new postcode
            // removes that error without another search.
            search.Postcode = "ZZ1 1ZZ";
            await search.NavigateToPostcodeListCommand.ExecuteAsync();
            Assert.Equal(Strings.PostcodeError, search.Errors[Strings.PostcodeErrorName]);
            search.Postcode = "ZX1 4AB";
            Assert.False(search.Errors.ContainsKey(Strings.PostcodeErrorName));

            await TestApp.Get<IUserService>().CreateBasicUserAsync(new UserDetailsDto("Ann", "Lee", "ann.pin@example.com", "07700 900301"),
                ProfileRequestType.Registration, "solved");
            var pin = await app.OpenAsync<PinVerificationViewModel>();
            // A wrong PIN leaves the user on the PIN screen with the service's message under
            // ServerErrorName.
            pin.PinCode = "wrong";
            await pin.ConfirmPinCommand.ExecuteAsync();
            Assert.Equal("The PIN is not correct. Please check it and try again.", pin.Errors[Strings.ServerErrorName]);
            Assert.IsType<PinVerificationViewModel>(app.Shown.Last());
        }

        [Fact]
        public async Task A_tracking_number_must_have_9_to_21_characters()
        {
            var app = await StartWithTokenAsync();
            var search = await app.OpenAsync<LastSearchesViewModel>();

            // The first value has 9 characters and passes, while the second has 8 and fails. This
            // pins the lower bound of the 9 to 21 range.
            search.SearchString = "MPL000001";
            Assert.True(search.IsTrackNumberValid);
            search.SearchString = "MPL00001";
            Assert.False(search.IsTrackNumberValid);
        }

        [Fact]
        public async Task A_quick_quote_refuses_a_heavy_or_an_oversized_parcel()
        {
            var app = await StartWithTokenAsync();
            var send = await app.OpenAsync<SendViewModel>();
            send.SendingFrom = "ZX1 4AB";
            send.SelectCountryItemCommand.Execute(send.Items.First(country => country.Name == "France"));
            (send.Weight, send.Length, send.Width, send.Height) = ("31", "40", "30", "20");

            // With weight 31 the quote is refused on weight alone, so the error sits under Weight
            // and navigation stays off.
            await send.GetQuickQuoteCommand.ExecuteAsync();
            Assert.Equal((false, Strings.InvalidWeightError), (send.CanNavigate, send.Errors["Weight"]));

            (send.Weight, send.Length) = ("2", "210");
            // With weight 2 and length 210 the weight now passes but the size does not. The
            // max-dimensions message is reported under the Other key.
            await send.GetQuickQuoteCommand.ExecuteAsync();
            Assert.Equal((false, Strings.MaxDimensions), (send.CanNavigate, send.Errors["Other"]));
        }

        [Fact]
        public async Task A_refused_request_400_shows_an_error_and_stays_on_the_form()
        {
            var app = await TestApp.StartAsync();
            await app.RegisterAsync("07700 900302");
            await app.ScreenAsync<SearchPostcodeViewModel>();
            var address = await app.OpenAsync<DeliveryAddressViewModel>();
            (address.Street, address.City, address.Postcode) = ("7, Larkspur Lane", "Lindenford", "NOT A POSTCODE");

            // The service refuses the malformed postcode with 400. The app shows the generic
            // unexpected error once, stays on the address form and stores no address.
            await address.NavigateNextCommand.ExecuteAsync();

            Assert.Equal(Strings.UnexpectedErrorTitle + ": " + Strings.UnexpectedErrorMessage, Assert.Single(app.Dialogs));
            Assert.IsType<DeliveryAddressViewModel>(app.Shown.Last());
            Assert.Null(await TestApp.Get<IAddressService>().GetAddressDetailsAsync());
        }

        [Fact]
        public async Task A_token_the_service_does_not_know_401_shows_the_unauthorised_error()
        {
            var app = await TestApp.StartAsync();
            // A random token the service never issued is stored in place of a real one. The search
            // then gets 401, and the dialog carries the Unauthorized reason phrase after the
            // title.
            await TestApp.Get<IApplicationSettingsRepository>().UpsertAsync(ApplicationSettingsKey.Token, Guid.NewGuid().ToString());

            await SearchAsync(app, "MPL0000000101");

            Assert.Equal(Strings.UnauthorisedErrorTitle + ": Unauthorized", Assert.Single(app.Dialogs));
        }

        [Fact]
        public async Task A_failing_service_500_shows_the_unexpected_error()
        {
            var app = await TestApp.StartAsync();
            // A second API server is started on an empty temporary directory with port 0, so it
            // picks a free port. Without data, its requests fail with 500.
            var emptyData = Directory.CreateTempSubdirectory().FullName;
            var failing = global::MyParcelLive.ApiServer.ApiServer.Create(new[] { "--urls", "http://127.0.0.1:0", "--DataDir", emptyData });
            await failing.StartAsync();
            try
            {
                // The app is pointed at the failing server for both the token and the search. The
                // server is stopped in finally, even if an assert throws.
                AppConfig.ApiBaseUrl = failing.Urls.First() + "/api/";
                await TestApp.Get<IUserService>().CreateTokenAsync();

                await SearchAsync(app, "MPL0000000101");

                Assert.Equal(Strings.UnexpectedErrorTitle + ": " + Strings.UnexpectedErrorMessage, Assert.Single(app.Dialogs));
            }
            finally
            {
                await failing.StopAsync();
            }
        }

        [Fact]
        public async Task Policies_sync_once_a_day_once_the_site_key_is_in()
        {
            await StartWithTokenAsync();
            var settings = TestApp.Get<IApplicationService>();
            // A sync is due before any sync date is stored. Setting today's date alone does not
            // stop it, and only with SiteKeyDownloaded also true does it stop being due.
            Assert.True(settings.ShouldSyncPolicyAPI());

            settings.SetPolicyAPISyncDate();
            Assert.True(settings.ShouldSyncPolicyAPI());
            settings.SiteKeyDownloaded = true;
            Assert.False(settings.ShouldSyncPolicyAPI());

            // Moving the stored sync date back one day makes the once-a-day rule due again.
            CrossSettings.Current.AddOrUpdateValue("LastPolicyAPISyncDate", DateTime.UtcNow.AddDays(-1));
            Assert.True(settings.ShouldSyncPolicyAPI());
        }

        [Fact]
        public async Task A_newer_policy_replaces_the_stored_one_and_a_reply_without_policies_keeps_it()
        {
            await StartWithTokenAsync();
            var policies = TestApp.Get<ILegalPolicyService>();
            // The downloaded policies are stored first and give the baseline privacy policy.
            await policies.SavePoliciesAsync(await policies.DownloadPoliciesAsync());

            var newer = new LegalPolicies { TermsAndConditions = new LegalPolicy("<h1>New terms</h1>", "TermsAndConditions", "2026-01-01T00:00:00Z") };
            // A reply keyed LegalPolicies with newer terms replaces the stored terms. A null reply
            // changes nothing, while a reply without that key throws KeyNotFoundException.
            await policies.SavePoliciesAsync(new System.Collections.Generic.Dictionary<string, LegalPolicies> { ["LegalPolicies"] = newer });
            await policies.SavePoliciesAsync(null);
            await Assert.ThrowsAsync<System.Collections.Generic.KeyNotFoundException>(() => policies.SavePoliciesAsync(new System.Collections.Generic.Dictionary<string, LegalPolicies>()));

            // The terms are the newer ones, and the privacy policy from the first download
            // survived the later saves.
            Assert.Equal("<h1>New terms</h1>", (await policies.GetPolicyAsync("TermsAndConditions")).Html);
            Assert.Contains("<h1>Privacy policy</h1>", (await policies.GetPolicyAsync("PrivacyPolicy")).Html);
        }

        [Fact]
        public async Task A_policy_download_that_fails_blocks_the_tabs_offers_a_retry_and_stays_due()
        {
            var app = await StartWithTokenAsync();
            var tabs = await app.OpenAsync<MainViewModel>();
            tabs.IsUserLoggedIn();
            // The API points at a closed port, and Answer false declines the retry. The consent
            // flow then shows the terms server error once and leaves the tabs unselected. The sync
            // also stays due and the download flag is cleared.
            AppConfig.ApiBaseUrl = ClosedPortUrl();
            app.Answer = false;

            await tabs.ShowCookiesConsentAsync();

            Assert.Equal(Strings.ServerErrorName + ": " + Strings.TermsAndConditionsServerError, Assert.Single(app.Dialogs));
            Assert.False(MainViewModel.ShouldSelectTabs);
            Assert.True(TestApp.Get<IApplicationService>().ShouldSyncPolicyAPI());
            Assert.False(TestApp.Get<ILegalPolicyService>().DownloadInProgress);
        }

        [Fact]
        public async Task An_unreachable_probe_keeps_the_offline_banner_up()
        {
            var app = await StartWithTokenAsync();
            var main = await app.OpenAsync<MainViewModel>();
            // The reachability probe points at a closed port, so the connectivity check treats the
            // phone as offline and shows the internet connection modal.
            AppConfig.ReachabilityProbeUrl = ClosedPortUrl();

            await main.CheckForConnectivityAsync();

            Assert.Equal(Strings.InternetConnectionModalTitle + ": " + Strings.InternetConnectionModalMessage, Assert.Single(app.Dialogs));
        }

        [Fact]
        public async Task Matched_parcels_come_from_the_cache_and_from_the_service_once_it_is_24_hours_old()
        {
            await StartWithTokenAsync();
            // A user and an address are stored before the parcel cache is filled.
            await TestApp.Get<IUserRepository>().UpsertAsync(new UserDetailsTable("Ann", "Lee", "ann@example.com", "07700 900123", true, false));
            await TestApp.Get<IAddressRepository>().UpsertAsync(new AddressTable("7, Larkspur Lane", "Lindenford", "ZX1 4AB", ""));
            var cache = TestApp.Get<IAutoMatchRepository>();
            var tracking = TestApp.Get<ITrackingService>();
            // An entry cached an hour ago is under 24 hours old. It is returned from the cache,
            // and its CachedOn is left unchanged, showing the service was not asked.
            var hourOld = DateTime.UtcNow.AddHours(-1).ToString("u");
            await cache.ReplaceAllAsync(new[] { new AutoMatchTable("MPL0000000101", "In transit", "2025-03-14T06:40:00") { CachedOn = hourOld } });

            Assert.Equal("MPL0000000101", Assert.Single(await tracking.GetAutoMatchItemsAsync()).Id);
            Assert.Equal(hourOld, (await cache.GetAllAsync()).Single().CachedOn);

            // At 25 hours old the cache is stale. The service is asked, and its three parcels are
            // both returned and written back as the new cache.
            await cache.ReplaceAllAsync(new[] { new AutoMatchTable("MPL0000000101", "In transit", "2025-03-14T06:40:00") { CachedOn = DateTime.UtcNow.AddHours(-25).ToString("u") } });
            Assert.Equal(3, (await tracking.GetAutoMatchItemsAsync()).Count);
            Assert.Equal(3, (await cache.GetAllAsync()).Count);
        }

        [Fact]
        public async Task Without_a_stored_address_the_map_has_no_address_point()
        {
            await StartWithTokenAsync();

            // With no address row stored, the location lookup gives null instead of a map point.
            Assert.Null(await TestApp.Get<IAddressService>().GetSelectedAddressLocationAsync());
        }

        [Fact]
        public async Task An_expired_cookie_consent_is_dropped_and_asked_for_again()
        {
            var app = await StartWithTokenAsync();
            await app.OpenAsync<MainViewModel>();
            var tealium = TestApp.Get<ITealiumManager>();
            // Full consent is granted and its date then set 400 days back. Reading consent reports
            // Unattend, and the app shows the cookie consent screen again.
            tealium.GrantFullConsent();

            CrossSettings.Current.AddOrUpdateValue("TealiumConsentDate", DateTime.UtcNow.AddDays(-400));

            Assert.Equal(CookieStatus.Unattend, tealium.GetUserConsent());
            await app.ScreenAsync<CookieConsentViewModel>();
        }
    }
}
