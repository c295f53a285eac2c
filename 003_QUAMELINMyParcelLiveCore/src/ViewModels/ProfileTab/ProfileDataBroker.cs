/*
 * Static properties, shared across the process, let profile and registration screens pass a
 * postcode, a chosen address, flow view models and user details; values persist until overwritten.
 */
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Application.Models;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab
{
    public static class ProfileDataBroker
    {
        public static string Postcode { get; set; }
        public static DeliveryAddressItem DeliveryAddressItem { get; set; }
        public static IMvxViewModel RegistrationFlow { get; set; }
        public static IMvxViewModel EditPhoneNumberFlow { get; set; }
        public static string UserId { get; set; }
        public static string UserEmail { get; set; }
        public static bool ISUserLoggedIn { get; set; }
    }
}
