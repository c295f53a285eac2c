/*
 * Checks a barcode against one case-insensitive pattern that must match the whole string;
 * Regex.IsMatch throws ArgumentNullException for a null barcode.
 */
using System.Text.RegularExpressions;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;

namespace QUAMELIN.MyParcelLive.Core.Application.Services
{
    public class BarcodeValidationService : IBarcodeValidationService
    {
        private const string _barcodeMask = @"^(?:(?!C[KPU]|E[ACDEHKU])[A-Z]{2}\d{9}GB|((?!C[A-Z]|B[A-Z]|EA|E[CDE]|E[G-Z]|PA|N[D-S])[A-Z]{2}\d{9}(?!GB)[A-Z]{2})|[0-9A-F]{11}|[0-9A-F]{16}|[0-9A-F]{2}\d{10}[0-9A-F]{9})$";

        public bool Validate(string barcode)
        {
            return Regex.IsMatch(barcode, _barcodeMask, RegexOptions.IgnoreCase);
        }
    }
}
