// Stand-in for Mono.Android's Android.OS.Bundle: saved state handed to lifecycle methods.
namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }
}
