using System.Resources;

namespace QUAMELIN.MyParcelLive.Core.Resources
{
    /// <summary>
    /// Typed access to the texts in Strings.resx, read for the current UI culture.
    /// </summary>
    public static class Strings
    {
        private static readonly ResourceManager ResourceManager = new ResourceManager("QUAMELIN.MyParcelLive.Core.Resources.Strings", typeof(Strings).Assembly);

        public static string AccountRecovery_Content => ResourceManager.GetString(nameof(AccountRecovery_Content));
        public static string AccountRecovery_Title => ResourceManager.GetString(nameof(AccountRecovery_Title));
        public static string APIKeyHeader => ResourceManager.GetString(nameof(APIKeyHeader));
        public static string AutoMatchLastUpdateTitle => ResourceManager.GetString(nameof(AutoMatchLastUpdateTitle));
        public static string Cancel => ResourceManager.GetString(nameof(Cancel));
        public static string CookieTitle => ResourceManager.GetString(nameof(CookieTitle));
        public static string Default_Sender_Country => ResourceManager.GetString(nameof(Default_Sender_Country));
        public static string DeleteAccountMessage => ResourceManager.GetString(nameof(DeleteAccountMessage));
        public static string DeleteAccountTitle => ResourceManager.GetString(nameof(DeleteAccountTitle));
        public static string DeliveryAddressHeader => ResourceManager.GetString(nameof(DeliveryAddressHeader));
        public static string DeliveryAddressNotesPlaceholder => ResourceManager.GetString(nameof(DeliveryAddressNotesPlaceholder));
        public static string DiscardChangesMessage => ResourceManager.GetString(nameof(DiscardChangesMessage));
        public static string DiscardChangesTitle => ResourceManager.GetString(nameof(DiscardChangesTitle));
        public static string EditAddressModalMessage => ResourceManager.GetString(nameof(EditAddressModalMessage));
        public static string EditAddressModalTitle => ResourceManager.GetString(nameof(EditAddressModalTitle));
        public static string EditDeliveryAddress => ResourceManager.GetString(nameof(EditDeliveryAddress));
        public static string EditDeliveryAddressHeader => ResourceManager.GetString(nameof(EditDeliveryAddressHeader));
        public static string EditPhoneNumber => ResourceManager.GetString(nameof(EditPhoneNumber));
        public static string ErrorView => ResourceManager.GetString(nameof(ErrorView));
        public static string FAQSubHeader1 => ResourceManager.GetString(nameof(FAQSubHeader1));
        public static string FAQSubHeader2 => ResourceManager.GetString(nameof(FAQSubHeader2));
        public static string FAQSubHeader3 => ResourceManager.GetString(nameof(FAQSubHeader3));
        public static string FAQSubHeader4 => ResourceManager.GetString(nameof(FAQSubHeader4));
        public static string FAQSubHeader5 => ResourceManager.GetString(nameof(FAQSubHeader5));
        public static string FAQSubHeader6 => ResourceManager.GetString(nameof(FAQSubHeader6));
        public static string FAQSubHeader7 => ResourceManager.GetString(nameof(FAQSubHeader7));
        public static string HeightLbl => ResourceManager.GetString(nameof(HeightLbl));
        public static string HttpContentType => ResourceManager.GetString(nameof(HttpContentType));
        public static string InternetConnectionModalMessage => ResourceManager.GetString(nameof(InternetConnectionModalMessage));
        public static string InternetConnectionModalTitle => ResourceManager.GetString(nameof(InternetConnectionModalTitle));
        public static string InvalidEmailError => ResourceManager.GetString(nameof(InvalidEmailError));
        public static string InvalidHeightError => ResourceManager.GetString(nameof(InvalidHeightError));
        public static string InvalidLengthError => ResourceManager.GetString(nameof(InvalidLengthError));
        public static string InvalidPhoneNumberError => ResourceManager.GetString(nameof(InvalidPhoneNumberError));
        public static string InvalidWeightError => ResourceManager.GetString(nameof(InvalidWeightError));
        public static string InvalidWidthError => ResourceManager.GetString(nameof(InvalidWidthError));
        public static string LengthLbl => ResourceManager.GetString(nameof(LengthLbl));
        public static string MaxDimensions => ResourceManager.GetString(nameof(MaxDimensions));
        public static string MaxLengthError => ResourceManager.GetString(nameof(MaxLengthError));
        public static string More => ResourceManager.GetString(nameof(More));
        public static string Next => ResourceManager.GetString(nameof(Next));
        public static string NotSet => ResourceManager.GetString(nameof(NotSet));
        public static string Ok => ResourceManager.GetString(nameof(Ok));
        public static string PostcodeError => ResourceManager.GetString(nameof(PostcodeError));
        public static string PostcodeErrorName => ResourceManager.GetString(nameof(PostcodeErrorName));
        public static string PrivacyTitle => ResourceManager.GetString(nameof(PrivacyTitle));
        public static string Profile => ResourceManager.GetString(nameof(Profile));
        public static string Register => ResourceManager.GetString(nameof(Register));
        public static string Registration => ResourceManager.GetString(nameof(Registration));
        public static string Registration_modal_content => ResourceManager.GetString(nameof(Registration_modal_content));
        public static string Registration_modal_ok => ResourceManager.GetString(nameof(Registration_modal_ok));
        public static string Registration_modal_title => ResourceManager.GetString(nameof(Registration_modal_title));
        public static string ReleasePart1 => ResourceManager.GetString(nameof(ReleasePart1));
        public static string ResendPinErrorName => ResourceManager.GetString(nameof(ResendPinErrorName));
        public static string ResendPinServerError => ResourceManager.GetString(nameof(ResendPinServerError));
        public static string Retry => ResourceManager.GetString(nameof(Retry));
        public static string RMLaunchButtonTitle => ResourceManager.GetString(nameof(RMLaunchButtonTitle));
        public static string RMPopupMessage => ResourceManager.GetString(nameof(RMPopupMessage));
        public static string RMPopupTitle => ResourceManager.GetString(nameof(RMPopupTitle));
        public static string SafePlaceNotesPlaceholder => ResourceManager.GetString(nameof(SafePlaceNotesPlaceholder));
        public static string Save => ResourceManager.GetString(nameof(Save));
        public static string Send => ResourceManager.GetString(nameof(Send));
        public static string Send_UK_Postcode => ResourceManager.GetString(nameof(Send_UK_Postcode));
        public static string ServerErrorName => ResourceManager.GetString(nameof(ServerErrorName));
        public static string TcTitle => ResourceManager.GetString(nameof(TcTitle));
        public static string TermsAndConditionsServerError => ResourceManager.GetString(nameof(TermsAndConditionsServerError));
        public static string Track => ResourceManager.GetString(nameof(Track));
        public static string UnauthorisedErrorTitle => ResourceManager.GetString(nameof(UnauthorisedErrorTitle));
        public static string UnexpectedErrorMessage => ResourceManager.GetString(nameof(UnexpectedErrorMessage));
        public static string UnexpectedErrorTitle => ResourceManager.GetString(nameof(UnexpectedErrorTitle));
        public static string UpdateAddressError => ResourceManager.GetString(nameof(UpdateAddressError));
        public static string UserTokenHeader => ResourceManager.GetString(nameof(UserTokenHeader));
        public static string WeightLbl => ResourceManager.GetString(nameof(WeightLbl));
        public static string WidthLbl => ResourceManager.GetString(nameof(WidthLbl));
    }
}
