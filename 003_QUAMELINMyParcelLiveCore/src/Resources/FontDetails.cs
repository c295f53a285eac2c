/*
 * Holds the .ttf file names of four Effra weights and one Arial font as compile-time string
 * constants.
 */
namespace QUAMELIN.MyParcelLive.Core.Resources
{
    // Font Name
    public class FontDetails
    {
        public const string BoldFontName = "Effra_Bd.ttf";
        public const string MediumFontName = "Effra_Md.ttf";
        public const string RegularFontName = "Effra_Rg.ttf";
        public const string LightFontName = "Effra_Lt.ttf";
        public const string ArialRegularFontName = "ArialMTProCyr-Regular.ttf";
    }
}
