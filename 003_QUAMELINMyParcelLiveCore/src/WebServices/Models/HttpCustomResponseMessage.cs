/*
 * Error body shape whose Message GetWithCustomErrorAsync puts into the thrown exception.
 */
namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class HttpCustomResponseMessage
    {
        public string Message { get; set; }
    }
}
