using System.Linq;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.ViewModels;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.DeliveryAddress;
using Xunit;

namespace MyParcelLive.Tests.Core
{
    /// <summary>
    /// The profile tab's jobs, screen by screen, against the API stand-in.
    /// </summary>
    public class ProfileJobsTests
    {
        [Fact]
        public async Task A_user_registers_confirms_the_pin_and_gives_an_address()
        {
            var app = await TestApp.StartAsync();
            var search = await app.RegisterAsync("07700 900123");
            Assert.True(TestApp.Get<IApplicationService>().IsUserLoggedIn());

            search.Postcode = "ZX1 4AB";
            await search.NavigateToPostcodeListCommand.ExecuteAsync();
            var list = await app.ScreenAsync<PostcodeListViewModel>();
            await list.ShowPostcodeDetailsCommand.ExecuteAsync(list.Items.First(item => item.StreetAddress.StartsWith("7,")));
            var address = await app.ScreenAsync<DeliveryAddressViewModel>();
            address.DriverNotes = "Ring twice";
            await address.NavigateNextCommand.ExecuteAsync();
            var additional = await app.ScreenAsync<AdditionalAddressViewModel>();
            await additional.SaveAdditionalAddressCommand.ExecuteAsync();

            Assert.True(MainViewModel.ShouldDisplayAccountConfirmationPopup);
            var profile = await TestApp.Get<IProfileService>().GetUserInfoAsync();
            Assert.Equal(("Ann", "7, Larkspur Lane, Lindenford, ZX1 4AB", "Ring twice"),
                (profile.UserDetails.FirstName, profile.DeliveryInformation.Address.FullAddress, profile.DeliveryInformation.Address.DriverNotes));
            Assert.Empty(app.Dialogs);
        }
    }
}
