using System;
using System.Net.Http;

namespace QUAMELIN.MyParcelLive.Core.Application.Exceptions
{
    /// <summary>
    /// Thrown for an HTTP 400 reply; the message is the reply's reason phrase.
    /// </summary>
    public class ServerValidationException : Exception
    {
        public ServerValidationException(HttpResponseMessage response) : base(response.ReasonPhrase)
        {
        }
    }
}
