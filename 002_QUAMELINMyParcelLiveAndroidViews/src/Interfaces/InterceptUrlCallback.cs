namespace QUAMELIN.MyParcelLive.Android.Interfaces
{
    /// <summary>
    /// Receives a link a web view did not open itself, or a message its page sent to the app.
    /// </summary>
    public delegate void InterceptUrlCallback(string url);
}
