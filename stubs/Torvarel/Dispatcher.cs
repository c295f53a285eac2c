// Stand-in for the Java class com.torvarel.dispatcher.Dispatch$DefaultImpls: the encode helpers of a dispatch.
using System.Collections.Generic;
using Java.Interop;
using org.json;

namespace com.torvarel.dispatcher
{
    public interface Dispatch
    {
        public static class DefaultImpls
        {
            // Writes key and value: a string as a string, a collection as an array, any other value as it is.
            public static void encode(object dispatch, JSONStringer jsonStringer, string key, object value)
            {
                if (value is string)
                    encodeString(dispatch, jsonStringer, key, value);
                else if (value is ICollection<object>)
                    encodeCollection(dispatch, jsonStringer, key, value);
                else
                    jsonStringer.key(key).value(value);
            }

            public static void encodeString(object dispatch, JSONStringer jsonStringer, string key, object value) =>
                jsonStringer.key(key).value(JniVM.JavaToString(value));

            public static void encodeCollection(object dispatch, JSONStringer jsonStringer, string key, object value)
            {
                jsonStringer.key(key).array();
                foreach (var item in (ICollection<object>)value)
                    jsonStringer.value(item);
                jsonStringer.endArray();
            }
        }
    }
}
