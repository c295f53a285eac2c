// Stand-in for MvvmCross's Android binding (MvvmCross.Platforms.Android.Binding[.BindingContext]):
// BindingInflate inflates a layout and binds each view's MvxBind attribute against the owner's data
// context.
using Android.Content;
using Android.Host;
using Android.Views;
using AndroidX.Fragment.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings;

namespace MvvmCross.Platforms.Android.Binding.BindingContext
{
    public static class MvxBindingContextOwnerExtensions
    {
        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup) =>
            BindingInflate(owner.BindingContext, ContextOf(owner), resourceId, viewGroup);

        /// <summary>
        /// Inflates with the bindings going to the given context; an item template gets a context
        /// of its own, whose data context is the item.
        /// </summary>
        public static View BindingInflate(IMvxBindingContext bindingContext, Context context, int resourceId, ViewGroup viewGroup)
        {
            var inflater = new LayoutInflater(context)
            {
                ViewCreated = (view, attrs) =>
                {
                    var bind = (attrs as XmlAttributeSet)?.Get("MvxBind");
                    if (string.IsNullOrWhiteSpace(bind))
                        return;
                    foreach (var description in MvxBindingDescription.Parse(bind))
                        bindingContext.RegisterBinding(view, new MvxFullBinding(view, description));
                }
            };
            return inflater.Inflate(resourceId, viewGroup);
        }

        private static Context ContextOf(IMvxBindingContextOwner owner) =>
            owner as Context ?? (Context)(owner as Fragment)?.Activity ?? Device.TopActivity;
    }
}

namespace MvvmCross.Platforms.Android.Binding
{
    internal static class NamespaceMarker
    {
    }
}
