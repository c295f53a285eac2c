// Stand-in for Mono.Android's Android.Webkit: the web view, its settings and client, and the JavaScript
// interface attribute. Pages are not rendered: the view records what it loads and the scripts it is
// asked to run, lists the page's links, and lets a link be followed or the page's script call an
// interface the app added.
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Host;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public bool DomStorageEnabled { get; set; }
        public bool DisplayZoomControls { get; set; }
    }

    public interface IWebResourceRequest
    {
        global::Android.Net.Uri Url { get; }
    }

    public interface IValueCallback
    {
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => false;

        public virtual void OnPageFinished(WebView view, string url)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute
    {
    }

    public class WebView : ViewGroup
    {
        private sealed class Request : IWebResourceRequest
        {
            public global::Android.Net.Uri Url { get; set; }
        }

        private readonly Dictionary<string, Java.Lang.Object> _interfaces = new Dictionary<string, Java.Lang.Object>();
        private WebViewClient _client = new WebViewClient();

        public WebView(Context context) : base(context)
        {
        }

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();
        public string Url { get; private set; }
        public string Data { get; private set; }
        public List<string> EvaluatedScripts { get; } = new List<string>();

        /// <summary>
        /// The page's links: their text and target.
        /// </summary>
        public IReadOnlyList<(string Text, string Href)> Links =>
            Regex.Matches(Data ?? string.Empty, @"<a\s[^>]*href\s*=\s*[""']?([^""'\s>]+)[^>]*>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline)
                .Select(m => (WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "<[^>]*>", string.Empty)).Trim(), m.Groups[1].Value))
                .ToList();

        /// <summary>
        /// The page's text without its markup and scripts.
        /// </summary>
        public string Title
        {
            get
            {
                var text = Regex.Replace(Data ?? string.Empty, @"<(script|style|head)[^>]*>.*?</\1>", " ", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", " "));
                return Regex.Replace(text, @"\s+", " ").Trim();
            }
        }

        public void SetWebViewClient(WebViewClient client) => _client = client ?? new WebViewClient();

        public void AddJavascriptInterface(Java.Lang.Object obj, string interfaceName) => _interfaces[interfaceName] = obj;

        public bool HasJavascriptInterface(string interfaceName) => _interfaces.ContainsKey(interfaceName);

        public void EvaluateJavascript(string script, IValueCallback resultCallback) => EvaluatedScripts.Add(script);

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            Url = baseUrl ?? "about:blank";
            Data = data;
            var url = Url;
            UiThread.Current?.Post(_ => { if (Data == data) _client.OnPageFinished(this, url); }, null);
        }

        public void LoadUrl(string url)
        {
            Url = url;
            Data = null;
            UiThread.Current?.Post(_ => _client.OnPageFinished(this, url), null);
        }

        /// <summary>
        /// A tap on a link: the client may take it over, otherwise the view goes there.
        /// </summary>
        public void FollowLink(string href)
        {
            var absolute = Uri.TryCreate(new Uri(Url != null && Url.Contains(":") ? Url : "about:blank"), href, out var resolved) ? resolved.ToString() : href;
            if (!_client.ShouldOverrideUrlLoading(this, new Request { Url = global::Android.Net.Uri.Parse(absolute) }))
                LoadUrl(absolute);
        }

        /// <summary>
        /// The page's script calling interfaceName.method(argument) on an interface the app added.
        /// </summary>
        public void CallJavascriptInterface(string interfaceName, string method, string argument)
        {
            var target = _interfaces[interfaceName];
            var info = target.GetType().GetMethods()
                .First(m => m.GetCustomAttribute<Java.Interop.ExportAttribute>()?.Name == method && m.IsDefined(typeof(JavascriptInterfaceAttribute), true));
            info.Invoke(target, info.GetParameters().Length == 0 ? null : new object[] { argument });
        }
    }
}
