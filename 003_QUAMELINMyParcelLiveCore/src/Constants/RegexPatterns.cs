namespace QUAMELIN.MyParcelLive.Core.Constants
{
    public static class RegexPatterns
    {
        /// <summary>
        /// Accepts +44 or a leading 0, area codes of 2, 3 or 4 digits, optional spaces, and an
        /// optional # extension of 3 or 4 digits.
        /// </summary>
        public const string UkPhonePattern =
            @"^(((\+44\s?\d{4}|\(?0\d{4}\)?)\s?\d{3}\s?\d{3})|((\+44\s?\d{3}|\(?0\d{3}\)?)\s?\d{3}\s?\d{4})|((\+44\s?\d{2}|\(?0\d{2}\)?)\s?\d{4}\s?\d{4}))(\s?\#(\d{4}|\d{3}))?$";

        /// <summary>
        /// The local part is either unquoted or double-quoted. The domain needs at least one dot.
        /// Each dot starts a new part, so the parts cannot overlap and a long rejected address is
        /// still checked quickly.
        /// </summary>
        public const string EmailPattern = "^([a-zA-Z0-9`'+.\\-_]+|\\\"[a-zA-Z0-9`+.\\-_\\s]+\\\")@" +
                                           "[a-zA-Z0-9-]*(\\.[a-zA-Z0-9-]*)+$";
    }
}
