// Stand-in for Xamarin.Kotlin.StdLib's Continuation and DefaultConstructorMarker, with their Java classes.
using System;
using Android.Runtime;

namespace Kotlin.Coroutines
{
    /// <summary>
    /// Declares no members; Kotlin's Continuation has a context and resumeWith.
    /// </summary>
    [Register("kotlin/coroutines/Continuation", "", "Kotlin.Coroutines.IContinuationInvoker")]
    public interface IContinuation : IJavaObject
    {
    }
}

namespace Kotlin.Jvm.Internal
{
    [Register("kotlin/jvm/internal/DefaultConstructorMarker", DoNotGenerateAcw = true)]
    public sealed class DefaultConstructorMarker : Java.Lang.Object
    {
        internal DefaultConstructorMarker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }
}

namespace kotlin.jvm.@internal
{
    public sealed class DefaultConstructorMarker
    {
        DefaultConstructorMarker()
        {
        }
    }
}
