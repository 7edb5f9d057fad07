// Stand-in of the Java side of an Android process (host stand-in, plain): Java classes, objects,
// strings and the JNI reference table. Handles are numbers in a table that stand for Java objects;
// a Java object made from managed code keeps its managed peer, so a call that the Java side makes
// on it (a callback such as a listener's log) reaches the managed code through the method's
// registered connector, as Android's runtime does for Android callable wrappers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Java.Interop
{
    /// <summary>Body of a Java-side method: the receiver (null when static) and the arguments
    /// (a <see cref="JavaObject"/> or null for a reference, a boxed value for a primitive).</summary>
    public delegate object JavaMethodBody(JavaObject self, object[] args);

    public sealed class JavaMethod
    {
        internal JavaMethod(JavaClass owner, string name, string signature, bool isStatic)
        {
            Owner = owner;
            Name = name;
            Signature = signature;
            IsStatic = isStatic;
        }

        public JavaClass Owner { get; }
        public string Name { get; }
        public string Signature { get; }
        public bool IsStatic { get; }
        public JavaMethodBody Body { get; internal set; }
        internal IntPtr Id;
    }

    public sealed class JavaClass
    {
        internal readonly Dictionary<string, JavaMethod> Methods = new Dictionary<string, JavaMethod>();
        internal readonly Dictionary<string, object> StaticFields = new Dictionary<string, object>();

        internal JavaClass(string name, JavaClass super, IEnumerable<JavaClass> interfaces, bool isInterface)
        {
            Name = name;
            Super = super;
            Interfaces = interfaces.ToList();
            IsInterface = isInterface;
        }

        public string Name { get; }
        public JavaClass Super { get; }
        public IReadOnlyList<JavaClass> Interfaces { get; }
        public bool IsInterface { get; }
        public Type ManagedType { get; internal set; }
        internal JavaObject ClassObject;

        public JavaClass Method(string name, string signature, JavaMethodBody body) => Add(name, signature, false, body);

        public JavaClass StaticMethod(string name, string signature, JavaMethodBody body) => Add(name, signature, true, body);

        public JavaClass Constructor(string signature, Action<JavaObject, object[]> body) =>
            Add("<init>", signature, false, (self, args) => { body(self, args); return null; });

        public JavaClass StaticField(string name, object value)
        {
            lock (JavaSide.Sync)
                StaticFields[name] = value;
            return this;
        }

        JavaClass Add(string name, string signature, bool isStatic, JavaMethodBody body)
        {
            lock (JavaSide.Sync)
            {
                var method = new JavaMethod(this, name, signature, isStatic) { Body = body };
                method.Id = JavaSide.NewMethodId(method);
                Methods[name + signature] = method;
            }
            return this;
        }

        public bool IsAssignableTo(JavaClass other)
        {
            if (other == null)
                return false;
            if (this == other)
                return true;
            // An interface has no super class here, so it is not assignable to java/lang/Object,
            // unlike Java, where every interface type is.
            if (Super != null && Super.IsAssignableTo(other))
                return true;
            return Interfaces.Any(i => i.IsAssignableTo(other));
        }

        internal JavaMethod Find(string name, string signature)
        {
            if (Methods.TryGetValue(name + signature, out var method))
                return method;
            return Super?.Find(name, signature) ?? Interfaces.Select(i => i.Find(name, signature)).FirstOrDefault(m => m != null);
        }

        /// <summary>The method that a virtual call dispatches to: a body in this class or a super
        /// class wins over an interface's abstract declaration.</summary>
        internal JavaMethod FindImplementation(string name, string signature)
        {
            // Only classes and their super classes are searched, so a body given to an interface's
            // method is never dispatched here, unlike a Java default method, which runs when no
            // class provides one.
            for (var c = this; c != null; c = c.Super)
                if (c.Methods.TryGetValue(name + signature, out var method) && method.Body != null)
                    return method;
            return null;
        }

        public override string ToString() => Name;
    }

    public sealed class JavaObject
    {
        internal JavaObject(JavaClass javaClass, object value)
        {
            Class = javaClass;
            Value = value;
        }

        public JavaClass Class { get; }

        /// <summary>The text of a java.lang.String, the <see cref="JavaClass"/> of a
        /// java.lang.Class, or what a Java-side class keeps.</summary>
        public object Value { get; set; }

        public Dictionary<string, object> Fields { get; } = new Dictionary<string, object>();

        /// <summary>The managed object bound to this Java object, if any.</summary>
        public IJavaPeerable Peer { get; internal set; }

        public override string ToString() => Value as string ?? Class.Name + "@" + GetHashCode().ToString("x");
    }

    public static class JavaSide
    {
        internal static readonly object Sync = new object();
        static readonly Dictionary<string, JavaClass> classes = new Dictionary<string, JavaClass>();
        static readonly Dictionary<long, (JavaObject target, bool global)> references = new Dictionary<long, (JavaObject, bool)>();
        static readonly List<JavaMethod> methodIds = new List<JavaMethod>();
        static long nextReference = 0x1000;

        /// <summary>The JNIEnv* handed to native callbacks.</summary>
        public static readonly IntPtr Environment = new IntPtr(0x7e57);

        static JavaSide()
        {
            var obj = new JavaClass("java/lang/Object", null, new JavaClass[0], false);
            classes[obj.Name] = obj;
            foreach (var name in new[] { "java/lang/String", "java/lang/Class", "java/lang/Enum", "java/lang/Number", "java/lang/Throwable" })
                classes[name] = new JavaClass(name, obj, new JavaClass[0], false);
            classes["java/lang/Integer"] = new JavaClass("java/lang/Integer", classes["java/lang/Number"], new JavaClass[0], false);
            classes["java/lang/Exception"] = new JavaClass("java/lang/Exception", classes["java/lang/Throwable"], new JavaClass[0], false);
            classes["java/lang/RuntimeException"] = new JavaClass("java/lang/RuntimeException", classes["java/lang/Exception"], new JavaClass[0], false);
        }

        /// <summary>Defines (or replaces) a Java class on the Java side.</summary>
        public static JavaClass DefineClass(string name, string superName = "java/lang/Object", params string[] interfaces)
        {
            lock (Sync)
            {
                var javaClass = new JavaClass(name, superName == null ? null : FindClass(superName), interfaces.Select(FindClass), false);
                classes[name] = javaClass;
                return javaClass;
            }
        }

        /// <summary>Defines (or replaces) a Java interface on the Java side.</summary>
        public static JavaClass DefineInterface(string name, params string[] interfaces)
        {
            lock (Sync)
            {
                var javaClass = new JavaClass(name, null, interfaces.Select(FindClass), true);
                classes[name] = javaClass;
                return javaClass;
            }
        }

        /// <summary>Finds a class as the Java class loader would. A class that the Java side does
        /// not define is made from its managed binding: an Android callable wrapper for managed
        /// code, or the bound class's name, super class and interfaces with no Java body.</summary>
        public static JavaClass FindClass(string name)
        {
            lock (Sync)
            {
                if (classes.TryGetValue(name, out var found))
                    return found;
                var managed = TypeManager.GetManagedTypes(name).FirstOrDefault();
                if (managed == null)
                    throw new TypeLoadException("java.lang.NoClassDefFoundError: " + name.Replace('/', '.'));
                return ClassForManagedType(managed);
            }
        }

        /// <summary>The Java class that stands for a managed type: its registered name or, for
        /// managed code, a generated callable wrapper.</summary>
        public static JavaClass ClassForManagedType(Type type)
        {
            lock (Sync)
            {
                var name = TypeManager.GetJniName(type);
                if (classes.TryGetValue(name, out var found))
                    return found;
                var bindingBase = type.IsInterface ? null : type.BaseType;
                JavaClass super = null;
                if (bindingBase != null && typeof(IJavaPeerable).IsAssignableFrom(bindingBase))
                    super = ClassForManagedType(bindingBase);
                else if (!type.IsInterface && name != "java/lang/Object")
                    super = classes["java/lang/Object"];
                var interfaces = type.GetInterfaces()
                    .Where(i => i.GetCustomAttribute<RegisterAttribute>(false) != null && (type.BaseType == null || !i.IsAssignableFrom(type.BaseType)))
                    .Select(ClassForManagedType)
                    .ToList();
                var javaClass = new JavaClass(name, super, interfaces, type.IsInterface) { ManagedType = type };
                classes[name] = javaClass;
                AddRegisteredMethods(javaClass, type);
                return javaClass;
            }
        }

        /// <summary>The methods that a wrapper registers as natives: each method with a
        /// connector that the managed type declares or implements.</summary>
        static void AddRegisteredMethods(JavaClass javaClass, Type type)
        {
            var isBinding = TypeManager.IsBinding(type);
            var map = type.IsInterface ? null : new HashSet<MethodInfo>();
            foreach (var declaring in Ancestry(type))
            {
                foreach (var method in declaring.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var register = method.GetCustomAttribute<RegisterAttribute>(false);
                    if (register == null || string.IsNullOrEmpty(register.Connector) || register.Name == ".ctor")
                        continue;
                    if (type.IsInterface)
                    {
                        if (declaring == type)
                            Native(javaClass, register, declaring, null);
                        continue;
                    }
                    if (isBinding)
                        continue;
                    MethodInfo implementation;
                    if (declaring.IsInterface)
                    {
                        var interfaceMap = type.GetInterfaceMap(declaring);
                        implementation = interfaceMap.TargetMethods[Array.IndexOf(interfaceMap.InterfaceMethods, method)];
                    }
                    else
                        implementation = type.GetMethod(method.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, method.GetParameters().Select(p => p.ParameterType).ToArray(), null);
                    if (implementation == null || TypeManager.IsBinding(implementation.DeclaringType) || !map.Add(implementation))
                        continue;
                    Native(javaClass, register, declaring, implementation);
                }
            }
        }

        static IEnumerable<Type> Ancestry(Type type)
        {
            if (type.IsInterface)
            {
                yield return type;
                yield break;
            }
            for (var t = type; t != null; t = t.BaseType)
                yield return t;
            foreach (var i in type.GetInterfaces())
                yield return i;
        }

        static void Native(JavaClass javaClass, RegisterAttribute register, Type declaring, MethodInfo implementation)
        {
            Delegate callback = null;
            var method = new JavaMethod(javaClass, register.Name, register.Signature, false);
            if (!declaring.IsInterface || implementation != null)
                method.Body = (self, args) =>
                {
                    callback = callback ?? ResolveConnector(register.Connector, declaring);
                    return CallNative(callback, method.Signature, self, args);
                };
            method.Id = NewMethodId(method);
            javaClass.Methods[register.Name + register.Signature] = method;
        }

        static Delegate ResolveConnector(string connector, Type declaring)
        {
            var parts = connector.Split(new[] { ':' }, 2);
            var owner = parts.Length == 2 ? Type.GetType(parts[1], true) : declaring;
            var handler = owner.GetMethod(parts[0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)
                ?? throw new MissingMethodException(owner.FullName, parts[0]);
            return (Delegate)handler.Invoke(null, null);
        }

        /// <summary>Calls a registered native in a fresh JNI frame: reference arguments go in as
        /// local references that are deleted when the native returns.</summary>
        static object CallNative(Delegate callback, string signature, JavaObject self, object[] args)
        {
            var (parameters, returns) = Signature.Parse(signature);
            var frame = new List<IntPtr>();
            var values = new object[args.Length + 2];
            values[0] = Environment;
            values[1] = Local(self, frame);
            for (var i = 0; i < args.Length; i++)
                values[i + 2] = Signature.IsReference(parameters[i]) ? Local((JavaObject)args[i], frame) : Signature.Box(parameters[i], args[i]);
            try
            {
                var result = callback.DynamicInvoke(values);
                if (!Signature.IsReference(returns))
                    return returns == "V" ? null : Signature.Box(returns, result);
                var handle = (IntPtr)result;
                var target = handle == IntPtr.Zero ? null : Deref(handle);
                if (handle != IntPtr.Zero)
                    DeleteReference(handle);
                return target;
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            finally
            {
                foreach (var handle in frame)
                    DeleteReference(handle);
            }
        }

        static IntPtr Local(JavaObject target, List<IntPtr> frame)
        {
            if (target == null)
                return IntPtr.Zero;
            var handle = NewReference(target, false);
            frame.Add(handle);
            return handle;
        }

        /// <summary>Creates an object of a Java-side class and runs its constructor.</summary>
        public static JavaObject NewObject(string className, string constructorSignature = "()V", params object[] args)
        {
            var target = new JavaObject(FindClass(className), null);
            var constructor = target.Class.Methods.TryGetValue("<init>" + constructorSignature, out var m) ? m : null;
            // When the class defines no ()V constructor, nothing runs, not even a super class's
            // constructor, while Java's implicit default constructor always calls the super
            // class's no-argument constructor.
            if (constructor?.Body != null)
                constructor.Body(target, args);
            else if (constructorSignature != "()V")
                throw new MissingMethodException("java.lang.NoSuchMethodError: " + className + ".<init>" + constructorSignature);
            return target;
        }

        internal static JavaObject Allocate(JavaClass javaClass) => new JavaObject(javaClass, null);

        public static JavaObject NewString(string value) => value == null ? null : new JavaObject(classes["java/lang/String"], value);

        internal static JavaObject ClassObject(JavaClass javaClass)
        {
            lock (Sync)
                return javaClass.ClassObject ?? (javaClass.ClassObject = new JavaObject(classes["java/lang/Class"], javaClass));
        }

        /// <summary>The Java side calls a method on an object, dispatched on the object's class:
        /// a Java body, or the managed code of a managed peer.</summary>
        public static object Call(JavaObject target, string name, string signature, params object[] args)
        {
            if (target == null)
                throw new NullReferenceException($"java.lang.NullPointerException: {name}{signature} on a null reference");
            var method = target.Class.FindImplementation(name, signature)
                ?? throw new EntryPointNotFoundException($"java.lang.AbstractMethodError: {target.Class.Name}.{name}{signature}");
            return method.Body(target, args);
        }

        /// <summary>The Java side calls a static method.</summary>
        public static object CallStatic(string className, string name, string signature, params object[] args)
        {
            var method = FindClass(className).Find(name, signature);
            if (method == null || !method.IsStatic || method.Body == null)
                throw new MissingMethodException($"java.lang.NoSuchMethodError: {className}.{name}{signature}");
            return method.Body(null, args);
        }

        internal static object CallNonvirtual(JavaClass javaClass, JavaObject target, string name, string signature, object[] args)
        {
            var method = javaClass.FindImplementation(name, signature)
                ?? throw new EntryPointNotFoundException($"java.lang.AbstractMethodError: {javaClass.Name}.{name}{signature}");
            return method.Body(target, args);
        }

        internal static object GetStaticField(JavaClass javaClass, string name)
        {
            // Only the class and its super classes are searched; Java's field resolution also
            // looks in superinterfaces, so an interface constant reached through an implementing
            // class throws MissingFieldException here.
            lock (Sync)
                for (var c = javaClass; c != null; c = c.Super)
                    if (c.StaticFields.TryGetValue(name, out var value))
                        return value;
            throw new MissingFieldException("java.lang.NoSuchFieldError: " + javaClass.Name + "." + name);
        }

        internal static IntPtr NewMethodId(JavaMethod method)
        {
            lock (Sync)
            {
                methodIds.Add(method);
                return new IntPtr(methodIds.Count);
            }
        }

        internal static JavaMethod MethodFromId(IntPtr id)
        {
            lock (Sync)
            {
                var index = id.ToInt64() - 1;
                if (index < 0 || index >= methodIds.Count)
                    throw new ArgumentException("Not a method id: " + id, nameof(id));
                return methodIds[(int)index];
            }
        }

        /// <summary>A new local or global reference to a Java object.</summary>
        public static IntPtr NewReference(JavaObject target, bool global)
        {
            if (target == null)
                return IntPtr.Zero;
            lock (Sync)
            {
                var handle = nextReference++;
                references[handle] = (target, global);
                return new IntPtr(handle);
            }
        }

        /// <summary>The Java object that a handle refers to. A handle that was deleted or never
        /// made is a fatal JNI error.</summary>
        public static JavaObject Deref(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return null;
            lock (Sync)
                if (references.TryGetValue(handle.ToInt64(), out var reference))
                    return reference.target;
            throw new InvalidOperationException($"JNI ERROR: use of invalid reference 0x{handle.ToInt64():x}");
        }

        public static void DeleteReference(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return;
            lock (Sync)
                references.Remove(handle.ToInt64());
        }

        /// <summary>How many local references are live: a native that forgets to delete one
        /// leaves this higher.</summary>
        public static int LocalReferenceCount
        {
            get
            {
                lock (Sync)
                    return references.Values.Count(r => !r.global);
            }
        }
    }

    /// <summary>JNI method signatures: parameter and return type descriptors.</summary>
    static class Signature
    {
        public static (string[] parameters, string returns) Parse(string signature)
        {
            var list = new List<string>();
            var i = signature.IndexOf('(') + 1;
            while (signature[i] != ')')
                list.Add(Next(signature, ref i));
            i++;
            return (list.ToArray(), Next(signature, ref i));
        }

        static string Next(string signature, ref int i)
        {
            var start = i;
            while (signature[i] == '[')
                i++;
            if (signature[i] == 'L')
                i = signature.IndexOf(';', i);
            i++;
            return signature.Substring(start, i - start);
        }

        public static bool IsReference(string descriptor) => descriptor[0] == 'L' || descriptor[0] == '[';

        public static object Box(string descriptor, object value)
        {
            switch (descriptor[0])
            {
                case 'Z': return Convert.ToBoolean(value);
                case 'B': return Convert.ToSByte(value);
                case 'C': return Convert.ToChar(value);
                case 'S': return Convert.ToInt16(value);
                case 'I': return Convert.ToInt32(value);
                case 'J': return Convert.ToInt64(value);
                case 'F': return Convert.ToSingle(value);
                case 'D': return Convert.ToDouble(value);
                default: return value;
            }
        }

        /// <summary>Reads a JNI argument array as the signature lays it out.</summary>
        public static unsafe object[] Read(string signature, JValue* args)
        {
            var (parameters, _) = Parse(signature);
            var values = new object[parameters.Length];
            for (var i = 0; i < parameters.Length; i++)
                values[i] = Read(parameters[i], (byte*)(args + i));
            return values;
        }

        public static unsafe object[] Read(string signature, JniArgumentValue* args)
        {
            var (parameters, _) = Parse(signature);
            var values = new object[parameters.Length];
            for (var i = 0; i < parameters.Length; i++)
                values[i] = Read(parameters[i], (byte*)(args + i));
            return values;
        }

        static unsafe object Read(string descriptor, byte* slot)
        {
            switch (descriptor[0])
            {
                case 'Z': return *slot != 0;
                case 'B': return *(sbyte*)slot;
                case 'C': return *(char*)slot;
                case 'S': return *(short*)slot;
                case 'I': return *(int*)slot;
                case 'J': return *(long*)slot;
                case 'F': return *(float*)slot;
                case 'D': return *(double*)slot;
                default: return JavaSide.Deref(*(IntPtr*)slot);
            }
        }

        /// <summary>Turns what a Java-side method returned into what JNI returns: a new local
        /// reference for an object.</summary>
        public static object Return(string signature, object value)
        {
            var (_, returns) = Parse(signature);
            if (returns == "V")
                return null;
            if (IsReference(returns))
                return JavaSide.NewReference((JavaObject)value, false);
            return Box(returns, value);
        }
    }
}
