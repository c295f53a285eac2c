// Stand-in for Mono.Android's Android.Animation.LayoutTransition: which layout changes animate.
using System.Collections.Generic;

namespace Android.Animation
{
    public enum LayoutTransitionType
    {
        Changing = 4
    }

    public class LayoutTransition : Java.Lang.Object
    {
        /// <summary>
        /// Starts empty; Android enables all but Changing by default.
        /// </summary>
        public HashSet<LayoutTransitionType> Enabled { get; } = new HashSet<LayoutTransitionType>();

        public void EnableTransitionType(LayoutTransitionType transitionType) => Enabled.Add(transitionType);
    }
}
