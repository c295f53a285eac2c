/*
 * Holds a settable tracking number. Its redirects take no URL, so each target comes from state
 * inside the implementation.
 */
using System.Threading.Tasks;

namespace QUAMELIN.MyParcelLive.Core.Application.Interfaces
{
    public interface IRMTrackingService
    {
        string TrackingNumber { get; set; }
        bool Validate(string barcode);
        void RedirectToWeb();
        void RedirectToStore();
        bool IsRMAppInstalled();
        Task ShowPopup();
        void RedirectToRmApp();
    }
}
