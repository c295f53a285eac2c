// Stand-in for the Tealium Xamarin SDK: the types the core names. Analytics are not rebuilt.
namespace Tealium
{
    public interface ITealiumInstanceFactory
    {
    }
}
