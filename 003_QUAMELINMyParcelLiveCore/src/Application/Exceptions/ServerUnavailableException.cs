using System;

namespace QUAMELIN.MyParcelLive.Core.Application.Exceptions
{
    /// <summary>
    /// Thrown for an HTTP 500 or 503 reply.
    /// </summary>
    public class ServerUnavailableException : Exception
    {
    }
}
