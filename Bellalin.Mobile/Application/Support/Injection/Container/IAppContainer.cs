using System;
using System.Collections.Generic;

namespace Bellalin.Mobile.Application.Support.Injection.Container
{
    /// <summary>
    /// The app's dependency container. A registration maps an interface (optionally with a name,
    /// when several implementations share it) to how an instance is produced:
    /// RegisterType builds a new instance at each resolve, LazyRegisterInstance builds one instance
    /// on first resolve and returns it afterwards, RegisterInstance returns the given instance.
    /// Built objects get their constructor parameters resolved and their [InjectInto] properties set.
    /// </summary>
    public interface IAppContainer
    {
        void RegisterType<TInterface, TImplementation>(string name = null) where TImplementation : TInterface;

        void RegisterType(Type interfaceType, Type implementationType, string name = null);

        void RegisterType<TInterface>(Func<TInterface> factory, string name = null);

        void LazyRegisterInstance<TInterface, TImplementation>(string name = null) where TImplementation : TInterface;

        void LazyRegisterInstance(Type interfaceType, Type implementationType, string name = null);

        void LazyRegisterInstance<TInterface>(Func<TInterface> factory, string name = null);

        void RegisterInstance<TInterface>(TInterface instance, string name = null);

        void RegisterInstance(Type interfaceType, object instance, string name = null);

        /// <summary>
        /// Swaps the implementation of an existing registration, keeping how it is produced (per
        /// resolve or single instance); registers it per resolve when there is none yet.
        /// </summary>
        void ReplaceRegisteredType<TInterface, TImplementation>(string name = null) where TImplementation : TInterface;

        void RemoveRegisteredType<TInterface>(string name = null);

        bool IsRegistered<T>(string name = null);

        bool IsRegistered(Type type, string name = null);

        T GetInstance<T>(string name = null);

        object GetInstance(Type type, string name = null);

        bool TryGetInstance<T>(out T instance, string name = null);

        T Resolve<T>(string name = null);

        /// <summary>
        /// Every registration of T, named or not, in the order they were made.
        /// </summary>
        IEnumerable<T> GetAllInstances<T>();

        /// <summary>
        /// The names of T's registrations in the order they were made (null for the unnamed one),
        /// so that each can be resolved on its own.
        /// </summary>
        IEnumerable<string> GetRegisteredNames<T>();

        /// <summary>
        /// Builds a new object of a concrete type, registered or not.
        /// </summary>
        object Construct(Type type);

        /// <summary>
        /// Sets the [InjectInto] properties of an object built elsewhere.
        /// </summary>
        void InjectProperties(object target);
    }
}
