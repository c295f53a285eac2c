// Stand-in for Mono.Android's Android.Content.Res: Resources (strings, colours, display metrics) and the
// AssetManager, read from the app's own resources through the host's resource table.
using System.IO;
using Android.Host;
using Android.Util;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics { WidthPixels = 1080, HeightPixels = 1920, Density = 2.625f };

        public string GetString(int id) => ResourceTable.Current.GetValue("string", id);

        public int GetColor(int id) => ResourceTable.Current.GetColor(id);
    }

    public class AssetManager : Java.Lang.Object
    {
        public Stream Open(string fileName) =>
            ResourceTable.Current.OpenResource("Assets/" + fileName) ?? throw new FileNotFoundException(fileName);
    }
}
