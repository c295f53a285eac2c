// Stand-in for Mono.Android's Android.Text: Html.FromHtml, spanned and spannable text, spans, and the
// link movement method. HTML becomes its plain text; the links it holds are kept.
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;

namespace Android.Text
{
    public interface ISpanned
    {
        int Length();
    }

    public enum FromHtmlOptions
    {
        ModeLegacy = 0
    }

    public enum SpanTypes
    {
        ExclusiveExclusive = 33
    }

    public class SpannableString : Java.Lang.Object, ISpanned
    {
        private readonly string _text;

        public SpannableString(string text)
        {
            _text = text ?? string.Empty;
        }

        public List<Java.Lang.Object> Spans { get; } = new List<Java.Lang.Object>();

        /// <summary>
        /// The link targets, in order.
        /// </summary>
        public List<string> Urls { get; } = new List<string>();

        public int Length() => _text.Length;

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) => Spans.Add(what);

        public override string ToString() => _text;
    }

    public static class Html
    {
        public static ISpanned FromHtml(string source) => FromHtml(source, FromHtmlOptions.ModeLegacy);

        public static ISpanned FromHtml(string source, FromHtmlOptions flags)
        {
            source ??= string.Empty;
            var text = Regex.Replace(source, @"<br\s*/?>|</p>", "\n", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", string.Empty)).Trim();
            var spanned = new SpannableString(text);
            foreach (Match link in Regex.Matches(source, @"<a\s[^>]*href\s*=\s*[""']?([^""'\s>]+)", RegexOptions.IgnoreCase))
                spanned.Urls.Add(link.Groups[1].Value);
            return spanned;
        }
    }
}

namespace Android.Text.Style
{
    public class UnderlineSpan : Java.Lang.Object
    {
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod
    {
    }

    /// <summary>
    /// Makes the links of a text view open on a tap.
    /// </summary>
    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public static IMovementMethod Instance { get; } = new LinkMovementMethod();
    }
}
