using Android.Content;
using Android.Webkit;
using Java.Interop;
using QUAMELIN.MyParcelLive.Android.Interfaces;

namespace QUAMELIN.MyParcelLive.Android.CustomControls
{
    /// <summary>
    /// The bridge a page calls as captchahandler.postMessage(data): the captcha token, or an error
    /// marker such as "Error27FailedSetup", goes to the callback.
    /// </summary>
    public class CustomJavaScriptInterface : Java.Lang.Object
    {
        private readonly Context _context;
        private readonly InterceptUrlCallback _callback;

        public CustomJavaScriptInterface(Context context, InterceptUrlCallback callback)
        {
            _context = context;
            _callback = callback;
        }

        [JavascriptInterface]
        [Export("postMessage")]
        public void PostMessage(string data)
        {
            _callback(data);
        }
    }
}
