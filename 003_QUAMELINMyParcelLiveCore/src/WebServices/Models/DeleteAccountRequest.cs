/*
 * Wraps a token in a nested ProfileData object, so it serialises inside a ProfileData member
 * rather than at top level. The parameterless constructors leave ProfileData null and Token at its
 * default.
 */
using System;

namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class DeleteAccountRequest
    {
        public DeleteAccountRequest()
        {
        }

        public DeleteAccountRequest(Guid token)
        {
            ProfileData = new TokenContainer(token);
        }

        public TokenContainer ProfileData { get; set; }

        public class TokenContainer
        {
            public TokenContainer()
            {
            }
            
            public TokenContainer(Guid token)
            {
                Token = token;
            }

            public Guid Token { get; set; }
        }
    }
}
