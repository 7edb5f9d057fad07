// Stand-in of MvvmCross (small working replacement): only the members the app and the framework call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Exceptions;

namespace MvvmCross.IoC
{
    public class MvxIoCProvider : IMvxIoCProvider
    {
        static readonly object InstanceLock = new object();
        static MvxIoCProvider _instance;

        /// <summary>Types being constructed on this thread, to report a dependency cycle instead of overflowing the stack.</summary>
        [ThreadStatic] static List<Type> _constructing;

        readonly object _lock = new object();
        readonly Dictionary<Type, Func<object>> _registrations = new Dictionary<Type, Func<object>>();

        public static MvxIoCProvider Instance => _instance;

        /// <summary>Makes a fresh, empty provider the current one (Mvx.IoCProvider) and returns it.</summary>
        public static MvxIoCProvider Initialize()
        {
            lock (InstanceLock)
            {
                // Replaces any current provider with an empty one; MvvmCross instead returns the
                // provider it already has.
                _instance = new MvxIoCProvider();
                return _instance;
            }
        }

        public MvxIoCProvider()
        {
            RegisterSingleton<IMvxIoCProvider>(this);
        }

        public bool CanResolve<T>() => CanResolve(typeof(T));

        public bool CanResolve(Type type)
        {
            lock (_lock)
                return _registrations.ContainsKey(type);
        }

        public T Resolve<T>() => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            if (!TryGetFactory(type, out var factory))
                throw new MvxIoCResolveException("Nothing is registered for " + type.FullName);
            return factory();
        }

        public bool TryResolve<T>(out T resolved)
        {
            var found = TryResolve(typeof(T), out var value);
            resolved = found ? (T)value : default;
            return found;
        }

        public bool TryResolve(Type type, out object resolved)
        {
            resolved = null;
            if (!TryGetFactory(type, out var factory))
                return false;
            resolved = factory();
            return true;
        }

        public void RegisterType<TFrom, TTo>() where TTo : TFrom => RegisterType(typeof(TFrom), typeof(TTo));
        public void RegisterType<TInterface>(Func<TInterface> constructor) => RegisterType(typeof(TInterface), () => constructor());
        public void RegisterType(Type fromType, Type toType) => RegisterType(fromType, () => IoCConstruct(toType));
        public void RegisterType(Type interfaceType, Func<object> constructor) => Register(interfaceType, constructor);

        public void RegisterSingleton<TInterface>(TInterface instance) => RegisterSingleton(typeof(TInterface), instance);
        public void RegisterSingleton<TInterface>(Func<TInterface> constructor) => RegisterSingleton(typeof(TInterface), () => constructor());
        public void RegisterSingleton(Type interfaceType, object instance) => Register(interfaceType, () => instance);
        public void RegisterSingleton(Type interfaceType, Func<object> constructor) => Register(interfaceType, Once(constructor));

        public void LazyConstructAndRegisterSingleton<TInterface, TType>() where TType : TInterface
            => LazyConstructAndRegisterSingleton(typeof(TInterface), typeof(TType));
        public void LazyConstructAndRegisterSingleton<TInterface>(Func<TInterface> constructor) => RegisterSingleton(constructor);
        public void LazyConstructAndRegisterSingleton(Type interfaceType, Type type)
            => RegisterSingleton(interfaceType, () => IoCConstruct(type));

        public void ConstructAndRegisterSingleton<TInterface, TType>() where TType : TInterface
            => RegisterSingleton<TInterface>(IoCConstruct<TType>());

        public T IoCConstruct<T>(params object[] arguments) => (T)IoCConstruct(typeof(T), arguments);

        public object IoCConstruct(Type type, params object[] arguments)
        {
            if (type.IsAbstract || type.IsInterface)
                throw new MvxIoCResolveException("Cannot construct " + type.FullName + ": it is abstract or an interface and nothing is registered for it");

            _constructing ??= new List<Type>();
            if (_constructing.Contains(type))
                throw new MvxIoCResolveException("Circular dependency: " + string.Join(" -> ", _constructing.Append(type).Select(t => t.Name)));

            _constructing.Add(type);
            try
            {
                var values = ChooseConstructor(type, arguments ?? Array.Empty<object>(), out var constructor);
                try
                {
                    return constructor.Invoke(values);
                }
                catch (TargetInvocationException e) when (e.InnerException != null)
                {
                    throw new MvxIoCResolveException("The constructor of " + type.FullName + " failed: " + e.InnerException.Message, e.InnerException);
                }
            }
            finally
            {
                _constructing.RemoveAt(_constructing.Count - 1);
            }
        }

        /// <summary>
        /// Among the public constructors whose every parameter can be supplied, takes the one that uses
        /// the most given arguments, then the one with the most parameters; returns the values to pass.
        /// </summary>
        object[] ChooseConstructor(Type type, object[] arguments, out ConstructorInfo chosen)
        {
            chosen = null;
            ParameterInfo[] chosenParameters = null;
            object[] chosenArguments = null;
            int chosenUsed = -1;
            string missing = null;

            foreach (var constructor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var parameters = constructor.GetParameters();
                var assigned = new object[parameters.Length];
                var used = new bool[arguments.Length];
                var usedCount = 0;
                var satisfiable = true;
                for (var i = 0; i < parameters.Length; i++)
                {
                    var index = Array.FindIndex(arguments, a => a != null && parameters[i].ParameterType.IsInstanceOfType(a));
                    while (index >= 0 && used[index])
                        index = Array.FindIndex(arguments, index + 1, a => a != null && parameters[i].ParameterType.IsInstanceOfType(a));
                    if (index >= 0)
                    {
                        used[index] = true;
                        usedCount++;
                        assigned[i] = arguments[index];
                    }
                    else if (!CanResolve(parameters[i].ParameterType) && !parameters[i].IsOptional)
                    {
                        satisfiable = false;
                        missing ??= parameters[i].ParameterType.FullName + " " + parameters[i].Name;
                        break;
                    }
                }
                if (satisfiable && usedCount > chosenUsed)
                {
                    chosen = constructor;
                    chosenParameters = parameters;
                    chosenArguments = assigned;
                    chosenUsed = usedCount;
                }
            }

            if (chosen == null)
                throw new MvxIoCResolveException("Cannot construct " + type.FullName + (missing == null
                    ? ": it has no public constructor"
                    : ": no public constructor can be satisfied; first unresolvable parameter: " + missing));

            // Resolve only now, for the chosen constructor, so no other constructor's dependencies are built.
            for (var i = 0; i < chosenParameters.Length; i++)
            {
                if (chosenArguments[i] != null)
                    continue;
                var parameter = chosenParameters[i];
                if (TryResolve(parameter.ParameterType, out var value))
                    chosenArguments[i] = value;
                else
                    chosenArguments[i] = parameter.HasDefaultValue ? parameter.DefaultValue
                        : parameter.ParameterType.IsValueType ? Activator.CreateInstance(parameter.ParameterType) : null;
            }
            return chosenArguments;
        }

        void Register(Type type, Func<object> factory)
        {
            if (type == null) throw new ArgumentNullException(nameof(type));
            if (factory == null) throw new ArgumentNullException(nameof(factory));
            lock (_lock)
                _registrations[type] = factory;
        }

        bool TryGetFactory(Type type, out Func<object> factory)
        {
            lock (_lock)
                return _registrations.TryGetValue(type, out factory);
        }

        /// <summary>Wraps a factory so that it runs once, on first use; a failed run is retried on the next use.</summary>
        static Func<object> Once(Func<object> constructor)
        {
            if (constructor == null) throw new ArgumentNullException(nameof(constructor));
            var gate = new object();
            var created = false;
            var building = false;
            object value = null;
            return () =>
            {
                lock (gate)
                {
                    if (created)
                        return value;
                    // Only the thread holding the lock can see this: the singleton needs itself.
                    if (building)
                        throw new MvxIoCResolveException("Circular dependency: a singleton's constructor needs the singleton itself");
                    building = true;
                    try
                    {
                        value = constructor();
                        created = true;
                    }
                    finally
                    {
                        building = false;
                    }
                    return value;
                }
            };
        }
    }
}
