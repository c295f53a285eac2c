/*
 * Lists the screens tracked as page views. Each member matches a payload property name in
 * TeliumTrackViewDictionary, leaving out the LoggedInUser or Guest suffix where both variants
 * exist.
 */
namespace QUAMELIN.MyParcelLive.Core.Analytics
{
    public enum TealiumViewName
    {
        Track,
        SendAParcel,
        SelectParcelToTrack,
        ParcelHistory,
        LeavingTheApp,
        Profile,
        EditAddress,
        EditNeighbour,
        EditSafePlace,
        EditPostOffice,
        RegisterProfile,
        EditFirstName,
        EditLastName,
        EditPhoneNumber,
        EditEmailAddress,
        DeleteAccount,
        More,
        FAQs,
        OffersAndDiscounts,
        TermsAndConditions,
        SwitchToSelveTor,
        Register,
        VerfiyYourPin
    }
}
