// Stand-in for Tealium.Droid's TealiumInstanceFactoryDroid: the Android factory of Tealium instances,
// which record what they are sent (see stubs/Core/Tealium).
namespace Tealium.Droid
{
    public class TealiumInstanceFactoryDroid : ITealiumInstanceFactory
    {
        public TealiumInstanceFactoryDroid(global::Android.App.Application application)
        {
            Application = application;
        }

        public global::Android.App.Application Application { get; }
    }
}
