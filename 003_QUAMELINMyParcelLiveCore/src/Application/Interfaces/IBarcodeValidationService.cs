/*
 * Checks a barcode string and answers with a single true or false.
 */
namespace QUAMELIN.MyParcelLive.Core.Application.Interfaces
{
    public interface IBarcodeValidationService
    {
        bool Validate(string barcode);
    }
}
