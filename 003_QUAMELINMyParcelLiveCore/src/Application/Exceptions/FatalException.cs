using System;

namespace QUAMELIN.MyParcelLive.Core.Application.Exceptions
{
    /// <summary>
    /// Thrown when the database stays locked after every retry. Repositories rethrow it instead of
    /// reading it as a missing value.
    /// </summary>
    public class FatalException : Exception
    {
    }
}
