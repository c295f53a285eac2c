/*
 * Names the profile request kinds, from registration through updates to PIN resend.
 */
namespace QUAMELIN.MyParcelLive.Core.Enum
{
    public enum ProfileRequestType
    {
        Registration,
        EmailUpdate,
        PhoneNumberUpdate,
        ResendPin,
        Default
    }
}
