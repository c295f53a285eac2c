// Stand-in for Mono.Android's Android.Views.InputMethods.InputMethodManager and the system service
// lookup: the soft keyboard is a state the host keeps (shown or hidden).
using Android.Host;
using Android.Views;

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0
    }

    public enum ShowFlags
    {
        Implicit = 1
    }

    public class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(global::Android.OS.IBinder windowToken, HideSoftInputFlags flags)
        {
            var shown = Device.KeyboardShown;
            Device.KeyboardShown = false;
            return shown;
        }

        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            Device.KeyboardShown = true;
            return true;
        }
    }
}

namespace Android.OS
{
    public interface IBinder
    {
    }
}
