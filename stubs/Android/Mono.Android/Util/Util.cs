// Stand-in for Mono.Android's Android.Util: display metrics and dimension conversion.
namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Density { get; set; }
    }

    public enum ComplexUnitType
    {
        Dip = 1
    }

    public static class TypedValue
    {
        /// <summary>
        /// Only Dip scales; Android also converts sp, pt, mm.
        /// </summary>
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) =>
            unit == ComplexUnitType.Dip ? value * metrics.Density : value;
    }
}
