/*
 * Lists font face names as string constants: Effra in five weights, each with an italic, plus one
 * Arial face and two SF Pro Display faces. Unlike the names in FontDetails, these have no .ttf
 * extension. Being const, the values are compiled into the code that uses them.
 */
namespace QUAMELIN.MyParcelLive.Core.Resources
{
    public class FontWeight
    {
        public const string Light = "Effra-Light";
        public const string LightItalic = "Effra-LightItalic";
        public const string Regular = "Effra-Regular";
        public const string Italic = "Effra-Italic";
        public const string Medium = "Effra-Medium";
        public const string MediumItalic = "Effra-MediumItalic";
        public const string Bold = "Effra-Bold";
        public const string BoldItalic = "Effra-BoldItalic";
        public const string Heavy = "Effra-Heavy";
        public const string HeavyItalic = "Effra-HeavyItalic";
        public const string ArialRegular = "Arial";
        public const string SFProRegular = "SFProDisplay-Regular";
        public const string SFProBold = "SFProDisplay-Bold";
    }
}
