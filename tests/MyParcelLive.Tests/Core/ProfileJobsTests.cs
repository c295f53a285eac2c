/*
 * Drives the profile tab through TestApp the way a user would. Each test starts a fresh app, opens
 * a view model or waits for the one the app navigates to, and runs its commands. It then checks
 * three places: the stack of shown screens, the dialogs raised, and the profile as stored on the
 * phone and on the server. RegisterWithAddressAsync is the shared path that leaves a registered
 * user with a delivery address before the edits begin. Each test uses its own phone number,
 * because the recovery test shows that registering with a known number brings back that account's
 * data.
 */
using System.Linq;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.ViewModels;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.DeliveryAddress;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.NeighbourViewModels;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.PinVerification;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.PreferredPostOfficeViewModels;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.SafePlaceViewModels;
using Xunit;

namespace MyParcelLive.Tests.Core
{
    /// <summary>
    /// The profile tab's jobs, screen by screen, against the API stand-in.
    /// </summary>
    public class ProfileJobsTests
    {
        [Fact]
        public async Task A_guest_registers_confirms_the_pin_and_gives_an_address()
        {
            // A guest starts on the create-account screen. Its register command must push the
            // registration screen onto the stack.
            var app = await TestApp.StartAsync();
            var createAccount = await app.OpenAsync<CreateAccountViewModel>();
            await createAccount.NavigateToRegisterCommand.ExecuteAsync();
            Assert.IsType<RegistrationViewModel>(app.Shown.Last());

            // After registration with an address, the app waits on the additional-address screen.
            // Saving there with no extra place chosen finishes registration.
            await app.RegisterWithAddressAsync("07700 900200");
            var additional = await app.ScreenAsync<AdditionalAddressViewModel>();
            await additional.SaveAdditionalAddressCommand.ExecuteAsync();

            // Finishing logs the user in, shows the tabs, and sets the static flag that tells the
            // main screen to show the account confirmation popup.
            Assert.True(TestApp.Get<IApplicationService>().IsUserLoggedIn());
            Assert.IsType<MainViewModel>(app.Shown.Last());
            Assert.True(MainViewModel.ShouldDisplayAccountConfirmationPopup);
            // The name, full address and driver notes are the values RegisterWithAddressAsync
            // fills in by default. They are read back from the phone here and from the server on
            // the next check, so both sides are shown to hold the same address.
            var stored = await TestApp.Get<IProfileService>().GetUserInfoAsync();
            Assert.Equal(("Ann", "7, Larkspur Lane, Lindenford, ZX1 4AB", "Ring twice"),
                (stored.UserDetails.FirstName, stored.DeliveryInformation.Address.FullAddress, stored.DeliveryInformation.Address.DriverNotes));
            Assert.Equal("7, Larkspur Lane, Lindenford, ZX1 4AB", (await TestApp.ServerProfileAsync()).AddressData.FullAddress);
            // An empty dialog list shows no error or confirmation path was taken anywhere along
            // the way.
            Assert.Empty(app.Dialogs);
        }

        [Fact]
        public async Task The_other_places_are_picked_kept_on_the_phone_then_sent_together()
        {
            var app = await TestApp.StartAsync();
            await app.RegisterWithAddressAsync("07700 900201");
            var additional = await app.ScreenAsync<AdditionalAddressViewModel>();

            await additional.NavigateToSafePlaceCommand.ExecuteAsync();
            var safePlace = await app.ScreenAsync<SafePlaceViewModel>();
            // Notes alone leave saving disabled. Only choosing an option through the selection
            // command enables it.
            safePlace.Notes = "Behind the pot";
            Assert.False(safePlace.IsSaveEnabled);
            safePlace.SelectionChangedCommand.Execute(safePlace.Items.First(item => item.ItemName == SafePlaceOption.Porch));
            await safePlace.SaveCommand.ExecuteAsync();

            await additional.NavigateToNeighbourCommand.ExecuteAsync();
            var neighbour = await app.ScreenAsync<NeighbourViewModel>();
            // The neighbour list leaves out the user's own house, which is the one whose entry
            // starts with the delivery address's house number.
            Assert.DoesNotContain(neighbour.Items, item => item.ItemName.StartsWith("7,"));
            neighbour.SelectionChangedCommand.Execute(neighbour.Items.First(item => item.ItemName.StartsWith("5,")));
            await neighbour.SaveCommand.ExecuteAsync();

            await additional.NavigateToPreferredPostOfficeCommand.ExecuteAsync();
            var postOffice = await app.ScreenAsync<PreferredPostOfficeViewModel>();
            // The screen already holds the post office for the delivery address before the user
            // picks one.
            Assert.NotNull(postOffice.DeliveryAddressPostOffice);
            postOffice.SelectionChangedCommand.Execute(postOffice.Items[0]);
            await postOffice.SaveCommand.ExecuteAsync();
            // After all three saves the server still has no safe place. During registration these
            // screens only keep the choices on the phone.
            Assert.Null((await TestApp.ServerProfileAsync()).SafePlaceData);

            // Making the additional-address screen appear again reloads the kept choices into its
            // properties. The neighbour is compared by the house number before the first comma.
            await TestApp.AppearAsync(additional);
            Assert.Equal((SafePlaceOption.Porch, "5", "Lindenford Post Office"),
                (additional.SafePlace, additional.Neighbour.Split(',')[0], additional.PreferredPostOffice));
            // Saving the additional-address screen is what sends all three places to the server
            // together. The checks confirm the safe-place notes, neighbour house number and
            // post-office postcode arrived there.
            await additional.SaveAdditionalAddressCommand.ExecuteAsync();
            var server = await TestApp.ServerProfileAsync();
            Assert.Equal(("Behind the pot", "5", "ZX1 2AA"),
                (server.SafePlaceData.DriverNotes, server.NeighbourData.HouseNumber, server.PostOfficeData.Postcode));
            Assert.Empty(app.Dialogs);
        }

        [Fact]
        public async Task The_profile_screens_edit_each_place_on_the_service_at_once()
        {
            var app = await TestApp.StartAsync();
            // Registers at a different postcode and house number, so the neighbour and post-office
            // lists here differ from those in the other tests.
            await app.RegisterWithAddressAsync("07700 900202", "ZX9 7CD", "12");
            var profile = await app.OpenAsync<ProfileViewModel>();

            // Unlike the registration screens, each profile edit screen sends its choice to the
            // server as soon as it is saved.
            await profile.GoToEditSafePlaceCommand.ExecuteAsync();
            var safePlace = await app.ScreenAsync<EditSafePlaceViewModel>();
            safePlace.SelectionChangedCommand.Execute(safePlace.Items.First(item => item.ItemName == SafePlaceOption.Shed));
            await safePlace.SaveCommand.ExecuteAsync();

            await profile.GoToEditNeighbourCommand.ExecuteAsync();
            var neighbour = await app.ScreenAsync<EditNeighbourViewModel>();
            neighbour.SelectionChangedCommand.Execute(neighbour.Items.First(item => item.ItemName.StartsWith("1,")));
            await neighbour.SaveCommand.ExecuteAsync();
            // Reopening the neighbour editor shows the saved neighbour preselected. Going back
            // from it closes the screen without another save.
            await profile.GoToEditNeighbourCommand.ExecuteAsync();
            var reopened = await app.ScreenAsync<EditNeighbourViewModel>();
            Assert.Equal("1, Fenwick Row", reopened.SelectedItem.ItemName);
            await reopened.NavigateBackCommand.ExecuteAsync();

            await profile.GoToEditPreferredPostOfficeCommand.ExecuteAsync();
            var postOffice = await app.ScreenAsync<EditPreferredPostOfficeViewModel>();
            postOffice.SelectionChangedCommand.Execute(postOffice.Items[1]);
            await postOffice.SaveCommand.ExecuteAsync();

            var server = await TestApp.ServerProfileAsync();
            // The post office is the second list item. The server keeps it by postcode, while the
            // profile screen shows its location name.
            Assert.Equal((SafePlaceOption.Shed, "1", postOffice.Items[1].Postcode),
                (server.SafePlaceData.SafePlaceLocation, server.NeighbourData.HouseNumber, server.PostOfficeData.Postcode));
            // The profile screen only picks up the edits once it appears again.
            await TestApp.AppearAsync(profile);
            Assert.Equal((SafePlaceOption.Shed, "1", postOffice.Items[1].LocationName),
                (profile.DeliveryInformation.SafePlace.SafePlaceLocation, profile.DeliveryInformation.Neighbour.HouseNumber, profile.DeliveryInformation.PostOffice.LocationName));
            // Every edit screen, including the reopened neighbour one, has closed itself, so none
            // is left on the stack.
            Assert.DoesNotContain(app.Shown, screen => screen is EditSafePlaceViewModel || screen is EditNeighbourViewModel || screen is EditPreferredPostOfficeViewModel);
            Assert.Empty(app.Dialogs);
        }

        [Fact]
        public async Task A_new_address_clears_the_other_places_once_confirmed()
        {
            var app = await TestApp.StartAsync();
            await app.RegisterWithAddressAsync("07700 900203");
            // A safe place is kept and then saved to the server, so the address change has
            // something to clear.
            await TestApp.Get<IAddressService>().CacheSafePlaceAsync(new SafePlace(SafePlaceOption.Porch, "", true));
            await TestApp.Get<IAddressService>().SaveSafePlaceFromCacheAsync();
            var profile = await app.OpenAsync<ProfileViewModel>();

            await profile.GoToEditAddressCommand.ExecuteAsync();
            var edit = await app.ScreenAsync<EditDeliveryAddressViewModel>();
            Assert.Equal("7, Larkspur Lane", edit.Street);
            // Changing the street raises the edit-address modal when moving on. With it confirmed,
            // the server gets the new full address, and the safe place is removed both there and
            // on the phone.
            edit.Street = "3, Larkspur Lane";
            await edit.NavigateNextCommand.ExecuteAsync();

            Assert.Contains(app.Dialogs, dialog => dialog.Contains(QUAMELIN.MyParcelLive.Core.Resources.Strings.EditAddressModalMessage));
            var server = await TestApp.ServerProfileAsync();
            Assert.Equal(("3, Larkspur Lane, Lindenford, ZX1 4AB", null), (server.AddressData.FullAddress, server.SafePlaceData));
            Assert.Null(await TestApp.Get<IAddressService>().GetSafePlaceDetailsAsync());
            // The edit screen closes once the change is applied.
            Assert.DoesNotContain(edit, app.Shown);
        }

        [Fact]
        public async Task Names_email_and_phone_are_changed_on_the_service_and_the_phone()
        {
            var app = await TestApp.StartAsync();
            await app.RegisterWithAddressAsync("07700 900204");
            var profile = await app.OpenAsync<ProfileViewModel>();

            await profile.GoToEditFirstNameCommand.ExecuteAsync();
            var firstName = await app.ScreenAsync<EditFirstNameViewModel>();
            firstName.FirstName = "Anna";
            await firstName.SaveCommand.ExecuteAsync();
            await profile.GoToEditLastNameCommand.ExecuteAsync();
            var lastName = await app.ScreenAsync<EditLastNameViewModel>();
            lastName.LastName = "Leigh";
            await lastName.SaveCommand.ExecuteAsync();

            await profile.GoToEditEmailCommand.ExecuteAsync();
            var email = await app.ScreenAsync<EditEmailViewModel>();
            // An email with nothing after a dot following the domain fails the form check, so the
            // form is not valid.
            email.Email = "anna@example";
            Assert.False(email.IsFormValid);
            email.Email = "anna@example.org";
            await email.SaveCommand.ExecuteAsync();
            // Saving the email passes through the captcha screen, and verifying it completes the
            // change. The edit screen closes asynchronously, hence the wait until it leaves the
            // stack.
            await (await app.ScreenAsync<QUAMELIN.MyParcelLive.Core.ViewModels.Common.CaptchaViewModel>()).VerifyCaptchaCommand.ExecuteAsync("solved");
            await TestApp.WaitAsync(() => !app.Shown.Contains(email));

            await profile.GoToEditPhoneNumberCommand.ExecuteAsync();
            var phone = await app.ScreenAsync<EditPhoneNumberViewModel>();
            // A phone change needs the captcha and then a PIN sent to the new number.
            // PinSentToAsync reads back the last PIN issued for that number.
            phone.PhoneNumber = "07700 900299";
            await phone.SaveCommand.ExecuteAsync();
            await (await app.ScreenAsync<QUAMELIN.MyParcelLive.Core.ViewModels.Common.CaptchaViewModel>()).VerifyCaptchaCommand.ExecuteAsync("solved");
            var pin = await app.ScreenAsync<EditPinVerificationViewModel>();
            pin.PinCode = await TestApp.PinSentToAsync("07700 900299");
            await pin.ConfirmPinCommand.ExecuteAsync();

            Assert.DoesNotContain(phone, app.Shown);
            // The names, email and phone are checked on both the server and the phone. The server
            // still marks the phone validated because the new number was confirmed by PIN.
            var server = (await TestApp.ServerProfileAsync()).ProfileData;
            Assert.Equal(("Anna", "Leigh", "anna@example.org", "07700 900299", true),
                (server.FirstName, server.LastName, server.Email, server.Phone, server.PhoneValidated));
            var stored = await TestApp.Get<IUserService>().GetUserDetailsAsync();
            Assert.Equal(("Anna", "Leigh", "anna@example.org", "07700 900299"), (stored.FirstName, stored.LastName, stored.Email, stored.Phone));
            Assert.Empty(app.Dialogs);
        }

        [Fact]
        public async Task A_resent_pin_replaces_the_first_one()
        {
            var app = await TestApp.StartAsync();
            var main = await app.OpenAsync<MainViewModel>();
            // Gives the app a guest token before the basic user is created straight through the
            // service, so the registration form is skipped.
            main.IsUserLoggedIn();
            await main.CreateTokenAsync();
            await TestApp.Get<IUserService>().CreateBasicUserAsync(new UserDetailsDto("Ann", "Lee", "ann@example.com", "07700 900205"),
                QUAMELIN.MyParcelLive.Core.Enum.ProfileRequestType.Registration, "solved");
            var first = await TestApp.PinSentToAsync("07700 900205");
            var pin = await app.OpenAsync<PinVerificationViewModel>();

            // Resending issues a new PIN for the same number. The first PIN is then refused and
            // the screen stays, while the second moves on to postcode search.
            await pin.ResendPinCommand.ExecuteAsync();
            var second = await TestApp.PinSentToAsync("07700 900205");
            pin.PinCode = first;
            await pin.ConfirmPinCommand.ExecuteAsync();
            Assert.IsType<PinVerificationViewModel>(app.Shown.Last());
            pin.PinCode = second;
            await pin.ConfirmPinCommand.ExecuteAsync();

            Assert.IsType<SearchPostcodeViewModel>(app.Shown.Last());
        }

        [Fact]
        public async Task Registering_again_with_a_known_phone_recovers_the_account()
        {
            var app = await TestApp.StartAsync();
            await app.RegisterWithAddressAsync("07700 900206");
            // A post office is saved on the account so the recovery check can show more than the
            // address coming back.
            await TestApp.Get<IAddressService>().CachePostOfficeAsync(new PostOfficeUi("21 Market Street", "Lindenford Post Office", "ZX1 2AA", true));
            await TestApp.Get<IAddressService>().SavePostOfficeFromCacheAsync();

            // A fresh app start registers again with the same phone but no address. That recovery
            // lands on the main screen with the recovery popup flag set, and the phone gets the
            // account's address and post office from the server.
            app = await TestApp.StartAsync();
            await app.RegisterAsync("07700 900206");

            Assert.True(MainViewModel.ShouldDisplayAccountRecoveryPopup);
            Assert.IsType<MainViewModel>(app.Shown.Last());
            var stored = await TestApp.Get<IProfileService>().GetUserInfoAsync();
            Assert.Equal(("7, Larkspur Lane, Lindenford, ZX1 4AB", "Lindenford Post Office"),
                (stored.DeliveryInformation.Address.FullAddress, stored.DeliveryInformation.PostOffice.LocationName));
            Assert.True(TestApp.Get<IApplicationService>().IsUserLoggedIn());
        }

        [Fact]
        public async Task Deleting_the_account_clears_it_everywhere_and_starts_a_guest_token()
        {
            var app = await TestApp.StartAsync();
            await app.RegisterWithAddressAsync("07700 900207");
            var oldToken = (await TestApp.ServerProfileAsync()).ProfileData.Token;
            // The navigation service is used here instead of OpenAsync. ViewAppearing starts
            // loading the account details without awaiting them, so they are null at first and the
            // test waits for them.
            await TestApp.Get<MvvmCross.Navigation.IMvxNavigationService>().Navigate<ProfileViewModel>();
            var profile = app.Shown.OfType<ProfileViewModel>().Last();
            profile.ViewAppearing();
            Assert.Null(profile.AccountDetails);
            await TestApp.WaitAsync(() => profile.AccountDetails != null);
            Assert.Equal("Ann", profile.AccountDetails.FirstName);

            // Deleting logs the user out, clears the local address and removes the server profile.
            // It also stores a new guest token that must differ from the old one.
            await profile.DeleteAccountCommand.ExecuteAsync();

            Assert.False(TestApp.Get<IApplicationService>().IsUserLoggedIn());
            Assert.Null((await TestApp.Get<IProfileService>().GetUserInfoAsync()).DeliveryInformation.Address);
            Assert.Null(await TestApp.ServerProfileAsync());
            Assert.NotEqual(oldToken, (await TestApp.Get<QUAMELIN.MyParcelLive.Core.Persistence.Interfaces.IApplicationSettingsRepository>()
                .GetAsync<System.Guid>(ApplicationSettingsKey.Token)).ToString());
        }

        [Fact]
        public async Task The_accessibility_page_opens_the_partner_app_or_its_store()
        {
            var app = await TestApp.StartAsync();
            var accessibility = await app.OpenAsync<AccessibilityViewModel>();

            // The first run, with the partner app not installed, opens its store page. After
            // InstalledApp is set, the second run opens the app by its package id, and both calls
            // are recorded in order.
            accessibility.NavigateToRmAppCommand.Execute();
            app.InstalledApp = true;
            accessibility.NavigateToRmAppCommand.Execute();

            Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=com.example.trackerapp.droid", "com.example.trackerapp.droid" }, app.Opened);
        }
    }
}
