// Stand-in for Mono.Android's Android.OS.Bundle: saved state handed to lifecycle methods.
using System.Collections.Generic;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();
    }
}
