/*
 * Endpoint paths and three absolute web addresses, written as composite format strings.
 * string.Format fills each {n} in order and inserts the arguments without URL-escaping them.
 */
namespace QUAMELIN.MyParcelLive.Core.Constants
{
    public static class ApiUrlConstants
    {
        public const string UserProfileCreateToken = "v1.8/UserProfiles/createToken";
        public const string UserProfileGetUserData = "v1.8/UserProfiles/GetProfile/{0}";
        public const string UserProfileCreateBasicUser = "v1.8/UserProfiles/CreateProfile";
        /// <summary>
        /// Takes three arguments in order: token, client date-time and PIN. All three go into the
        /// query string unencoded unless the caller encodes them first.
        /// </summary>
        public const string UserProfileCheckPin = "v1.8/UserProfiles/CheckPin?token={0}&clientDateTime={1}&pin={2}";
        public const string DeleteAccount = "v1.8/UserProfiles/Delete";
        /// <summary>
        /// The postcode becomes a path segment, so AB1 2CD gives FullAddressObj/AB1 2CD, with the
        /// space intact unless the caller encodes it.
        /// </summary>
        public const string AddressGetByPostcode = "v1.8/UserProfiles/FullAddressObj/{0}";
        public const string AddressGetLocationByAddress = "v1.8/PostOfficeLocation/AddressGeoCoordinates?address={0}";
        public const string AddressGetPostOffices = "v1.8/PostOfficeLocation/NearbyPostOffices?postcode={0}";
        public const string AddressSave = "v1.8/UserProfiles/SaveAddress";
        public const string SaveSafePlace = "v1.8/UserProfiles/SaveSafePlaceData";
        public const string SavePostOffice = "v1.8/UserProfiles/SavePostOfficeData";
        public const string SaveNeighbour = "v1.8/UserProfiles/SaveNeighbourData";
        /// <summary>
        /// An absolute address that needs nine arguments; {4} to {7} are joined by pipes after the
        /// literal 1~.
        /// </summary>
        public const string QuickQuoteUrl = "https://send.shipping.example/quotes?col={0}&dest={1}&cp={2}&dp={3}&&p=1~{4}|{5}|{6}|{7}&consent={8}";
        public const string Rewards4UUrl = "https://send.shipping.example/rewards4u";
        public const string FlatRatesUrl = "https://www.shipping.example/marketplace-shipping";
        public const string GeTrackingDataFor = "v1.8/ParcelTracking/GetTrackingData/{0}";
        public const string IsMapAvailableFor = "v1.8/IsMapAvailable/DisplayMap/{0}";
        public const string GetRouteDetailsFor = "v1.8/GetTrackData/DisplayTracks/{0}";
        public const string GetAutoMatchingItems = "v1.8/ParcelTracking/Automatching?postcode={0}&phone={1}";
        /// <summary>
        /// The same endpoint as the line above, with a third argument for email.
        /// </summary>
        public const string GetAutoMatchingItemsWithEmail = "v1.8/ParcelTracking/Automatching?postcode={0}&phone={1}&email={2}";
        public const string LegalPoliciesUrl = "v1.8/LegalPolicies/GetLegalPolicies";
    }
}
