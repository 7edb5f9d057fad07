// Stand-in of MvvmCross (small working replacement): only the members the app and the framework call.
using System;

namespace MvvmCross.IoC
{
    /// <summary>
    /// Registrations map a type to an instance, a transient factory or a lazily built singleton.
    /// Construction picks the public constructor with the most parameters that can all be supplied
    /// (from the given arguments, by resolving, or by their default value).
    /// </summary>
    public interface IMvxIoCProvider
    {
        bool CanResolve<T>();
        bool CanResolve(Type type);
        T Resolve<T>();
        object Resolve(Type type);
        bool TryResolve<T>(out T resolved);
        bool TryResolve(Type type, out object resolved);

        void RegisterType<TFrom, TTo>() where TTo : TFrom;
        void RegisterType<TInterface>(Func<TInterface> constructor);
        void RegisterType(Type fromType, Type toType);
        void RegisterType(Type interfaceType, Func<object> constructor);

        void RegisterSingleton<TInterface>(TInterface instance);
        void RegisterSingleton<TInterface>(Func<TInterface> constructor);
        void RegisterSingleton(Type interfaceType, object instance);
        void RegisterSingleton(Type interfaceType, Func<object> constructor);

        void LazyConstructAndRegisterSingleton<TInterface, TType>() where TType : TInterface;
        void LazyConstructAndRegisterSingleton<TInterface>(Func<TInterface> constructor);
        void LazyConstructAndRegisterSingleton(Type interfaceType, Type type);
        void ConstructAndRegisterSingleton<TInterface, TType>() where TType : TInterface;

        /// <summary>Builds a new T (registered or not); arguments are matched to constructor parameters by type first.</summary>
        T IoCConstruct<T>(params object[] arguments);
        object IoCConstruct(Type type, params object[] arguments);
    }
}
