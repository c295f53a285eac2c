// Stand-in for MvvmCross's IoC container (Mvx.IoCProvider): registers singletons and lazy singletons,
// resolves them, and constructs classes with their constructor arguments resolved.
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.IoC;

namespace MvvmCross
{
    /// <summary>
    /// Each registration maps one exact type to a resolver, either a fixed object or a Lazy built
    /// on the first Resolve. IoCConstruct fills the public constructor with the most parameters
    /// from these registrations. MvvmCross's container also offers type registration and property
    /// injection, which this stub lacks.
    /// </summary>
    public static class Mvx
    {
        public static IMvxIoCProvider IoCProvider { get; set; }
    }
}

namespace MvvmCross.IoC
{
    public interface IMvxIoCProvider
    {
        void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class;
        void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class;
        void RegisterSingleton(Type type, object theObject);
        bool CanResolve<T>() where T : class;
        bool CanResolve(Type type);
        bool TryResolve<T>(out T resolved) where T : class;
        T Resolve<T>() where T : class;
        object Resolve(Type type);
        T IoCConstruct<T>() where T : class;
        object IoCConstruct(Type type);
    }

    public class MvxIoCProvider : IMvxIoCProvider
    {
        private readonly Dictionary<Type, Func<object>> _resolvers = new Dictionary<Type, Func<object>>();
        private readonly object _lock = new object();

        /// <summary>
        /// Makes a new container the one that Mvx.IoCProvider hands out.
        /// </summary>
        public static IMvxIoCProvider Initialize()
        {
            var provider = new MvxIoCProvider();
            Mvx.IoCProvider = provider;
            provider.RegisterSingleton<IMvxIoCProvider>(provider);
            return provider;
        }

        public void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class =>
            RegisterSingleton(typeof(TInterface), theObject);

        public void RegisterSingleton(Type type, object theObject) => Set(type, () => theObject);

        public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class
        {
            var lazy = new Lazy<TInterface>(theConstructor);
            Set(typeof(TInterface), () => lazy.Value);
        }

        public bool CanResolve<T>() where T : class => CanResolve(typeof(T));

        public bool CanResolve(Type type)
        {
            lock (_lock)
                return _resolvers.ContainsKey(type);
        }

        public bool TryResolve<T>(out T resolved) where T : class
        {
            resolved = CanResolve<T>() ? Resolve<T>() : null;
            return resolved != null;
        }

        public T Resolve<T>() where T : class => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            Func<object> resolver;
            lock (_lock)
            {
                if (!_resolvers.TryGetValue(type, out resolver))
                    throw new InvalidOperationException($"Failed to resolve type {type.FullName}");
            }
            return resolver();
        }

        public T IoCConstruct<T>() where T : class => (T)IoCConstruct(typeof(T));

        /// <summary>
        /// Uses the public constructor with the most parameters; each parameter is resolved from
        /// the container, or takes its default value when it has one and cannot be resolved.
        /// </summary>
        public object IoCConstruct(Type type)
        {
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault()
                ?? throw new InvalidOperationException($"No public constructor on {type.FullName}");
            var arguments = constructor.GetParameters()
                .Select(p => !CanResolve(p.ParameterType) && p.HasDefaultValue ? p.DefaultValue : Resolve(p.ParameterType))
                .ToArray();
            return constructor.Invoke(arguments);
        }

        private void Set(Type type, Func<object> resolver)
        {
            lock (_lock)
                _resolvers[type] = resolver;
        }
    }

    public static class MvxIoCContainerExtensions
    {
        public static TInterface ConstructAndRegisterSingleton<TInterface, TType>(this IMvxIoCProvider ioc)
            where TInterface : class where TType : class, TInterface
        {
            var instance = (TInterface)ioc.IoCConstruct<TType>();
            ioc.RegisterSingleton(instance);
            return instance;
        }

        public static void LazyConstructAndRegisterSingleton<TInterface, TType>(this IMvxIoCProvider ioc)
            where TInterface : class where TType : class, TInterface =>
            ioc.RegisterSingleton<TInterface>(() => ioc.IoCConstruct<TType>());
    }
}
