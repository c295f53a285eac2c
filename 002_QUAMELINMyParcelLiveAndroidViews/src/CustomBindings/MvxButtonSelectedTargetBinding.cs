using System.Reflection;
using Android.Widget;
using MvvmCross.Binding.Bindings.Target;

namespace QUAMELIN.MyParcelLive.Android.CustomBindings
{
    /// <summary>
    /// Binds a Button's Selected state, used by the profile's account and delivery tabs. A null
    /// value leaves the button unselected.
    /// </summary>
    public class MvxButtonSelectedTargetBinding : MvxPropertyInfoTargetBinding<Button>
    {
        public MvxButtonSelectedTargetBinding(object target, PropertyInfo targetPropertyInfo)
            : base(target, targetPropertyInfo)
        {
        }

        protected override void SetValueImpl(object target, object value)
        {
            View.Selected = value is bool selected && selected;
        }
    }
}
