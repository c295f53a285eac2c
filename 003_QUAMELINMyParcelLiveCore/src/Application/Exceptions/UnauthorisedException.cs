using System;

namespace QUAMELIN.MyParcelLive.Core.Application.Exceptions
{
    /// <summary>
    /// Thrown for an HTTP 401 reply. The message is the reply's reason phrase, which callers show
    /// in the unauthorised-error dialog.
    /// </summary>
    public class UnauthorisedException : Exception
    {
        public UnauthorisedException(string message) : base(message)
        {
        }
    }
}
