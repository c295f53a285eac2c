// Stand-in for MvvmCross's target bindings and their factory registry
// (MvvmCross.Binding.Bindings.Target[.Construction]): a binding class registered for a view type and
// property name sets that property in its own way.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Binding.Bindings.Target;

namespace MvvmCross.Binding.Bindings.Target
{
    /// <summary>
    /// This interface only has DefaultMode and SetValue. MvvmCross's IMvxTargetBinding also carries
    /// TargetType, a ValueChanged event, SubscribeToEvents and Dispose, through which a target's
    /// changes reach the source.
    /// </summary>
    public interface IMvxTargetBinding
    {
        MvxBindingMode DefaultMode { get; }

        void SetValue(object value);
    }

    public class MvxPropertyInfoTargetBinding : IMvxTargetBinding
    {
        public MvxPropertyInfoTargetBinding(object target, PropertyInfo targetPropertyInfo)
        {
            Target = target;
            TargetPropertyInfo = targetPropertyInfo;
        }

        protected object Target { get; }
        protected PropertyInfo TargetPropertyInfo { get; }

        public virtual MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public void SetValue(object value) => SetValueImpl(Target, value);

        protected virtual void SetValueImpl(object target, object value) =>
            TargetPropertyInfo.SetValue(target, MvxFullBinding.ConvertTo(value, TargetPropertyInfo.PropertyType));
    }

    public class MvxPropertyInfoTargetBinding<TView> : MvxPropertyInfoTargetBinding
        where TView : class
    {
        public MvxPropertyInfoTargetBinding(object target, PropertyInfo targetPropertyInfo) : base(target, targetPropertyInfo)
        {
        }

        protected TView View => Target as TView;
    }
}

namespace MvvmCross.Binding.Bindings.Target.Construction
{
    public interface IMvxTargetBindingFactoryRegistry
    {
        void RegisterFactory(Type bindingType, Type targetType, string targetName);

        IMvxTargetBinding Create(object target, string targetName);
    }

    public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        private readonly List<(Type BindingType, Type TargetType, string TargetName)> _factories = new List<(Type, Type, string)>();

        public void RegisterFactory(Type bindingType, Type targetType, string targetName) => _factories.Add((bindingType, targetType, targetName));

        public IMvxTargetBinding Create(object target, string targetName)
        {
            var factory = _factories.LastOrDefault(f => f.TargetName == targetName && f.TargetType.IsInstanceOfType(target));
            if (factory.BindingType == null)
                return null;
            var property = target.GetType().GetProperty(targetName);
            return (IMvxTargetBinding)Activator.CreateInstance(factory.BindingType, target, property);
        }
    }

    public static class MvxTargetBindingFactoryRegistryExtensions
    {
        public static void RegisterPropertyInfoBindingFactory(this IMvxTargetBindingFactoryRegistry registry, Type bindingType, Type targetType, string targetName) =>
            registry.RegisterFactory(bindingType, targetType, targetName);
    }
}
