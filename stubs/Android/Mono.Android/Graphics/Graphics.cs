// Stand-in for Mono.Android's Android.Graphics: rectangles, colours, typefaces, bitmaps and drawables, as values.
using System;
using System.IO;
using Android.Content.Res;

namespace Android.Graphics
{
    public class Rect : Java.Lang.Object
    {
        public int Left, Top, Right, Bottom;

        public void Set(int left, int top, int right, int bottom)
        {
            (Left, Top, Right, Bottom) = (left, top, right, bottom);
        }

        public bool Contains(int x, int y) => Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;
    }

    public struct Color
    {
        public Color(int argb)
        {
            ToArgb = argb;
        }

        public int ToArgb { get; }

        public static Color Transparent => new Color(0);
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1
    }

    public class Typeface : Java.Lang.Object
    {
        private Typeface(string family, TypefaceStyle style)
        {
            Family = family;
            Style = style;
        }

        public string Family { get; }
        public TypefaceStyle Style { get; }

        public static Typeface Default { get; } = new Typeface("sans-serif", TypefaceStyle.Normal);
        public static Typeface DefaultBold { get; } = new Typeface("sans-serif", TypefaceStyle.Bold);

        public static Typeface Create(Typeface family, TypefaceStyle style) => new Typeface(family?.Family ?? Default.Family, style);

        /// <summary>
        /// Reads the font from the app's assets; a missing file throws, as on the device.
        /// </summary>
        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            using (mgr.Open(path))
                return new Typeface(Path.GetFileNameWithoutExtension(path), TypefaceStyle.Normal);
        }
    }
}

namespace Android.Graphics
{
    /// <summary>
    /// An image as the bytes it was decoded from; pixels are not rebuilt.
    /// </summary>
    public class Bitmap : Java.Lang.Object
    {
        internal Bitmap(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; }
    }

    public static class BitmapFactory
    {
        /// <summary>
        /// No data decodes to no bitmap (null), as on the device.
        /// </summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) =>
            data == null || length <= 0 ? null : new Bitmap(data.AsSpan(offset, length).ToArray());
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }
}
