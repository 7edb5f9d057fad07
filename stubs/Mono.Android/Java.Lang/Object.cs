// Stand-in of Java.Lang.Object and the peer rules of Android's runtime (host stand-in, plain):
// a managed object bound to a Java object through a global reference.
using System;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public class Object : IJavaObject, IJavaPeerable, IDisposable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));
        IntPtr handle;

        /// <summary>Managed code's own object: a new Java object of its callable wrapper.</summary>
        public Object()
        {
            SetHandle(Peers.NewWrapperObject(GetType()), JniHandleOwnership.TransferLocalRef);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        public IntPtr Handle => handle;

        public JniObjectReference PeerReference => new JniObjectReference(handle);

        public virtual JniPeerMembers JniPeerMembers => _members;

        protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected virtual Type ThresholdType => _members.ManagedPeerType;

        public Class Class => GetObject<Class>(JNIEnv.GetObjectClass(handle), JniHandleOwnership.TransferLocalRef);

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) => handle = Peers.Bind(this, value, transfer);

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
            (T)Peers.GetObject(handle, transfer, typeof(T));

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
            GetObject<T>(handle, transfer);

        /// <summary>
        /// This stub has no finalizer, so unlike Android's Java.Lang.Object, an object that is
        /// never disposed keeps its global reference and its peer binding; only Dispose releases
        /// them.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            Peers.Unbind(this, handle);
            handle = IntPtr.Zero;
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public override string ToString() => handle == IntPtr.Zero ? base.ToString() : JavaSide.Deref(handle).ToString();

        /// <summary>The value a boxed Java number, boolean or string holds.</summary>
        static T Unbox<T>(Object value) =>
            (T)Convert.ChangeType(JavaSide.Deref(value.Handle).Value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);

        public static explicit operator int(Object value) => Unbox<int>(value);

        public static explicit operator long(Object value) => Unbox<long>(value);

        public static explicit operator float(Object value) => Unbox<float>(value);

        public static explicit operator double(Object value) => Unbox<double>(value);

        public static explicit operator bool(Object value) => Unbox<bool>(value);

        public static explicit operator string(Object value) => value == null ? null : Unbox<string>(value);
    }

    [Register("java/lang/Throwable", DoNotGenerateAcw = true)]
    public class Throwable : System.Exception, IJavaObject, IJavaPeerable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Throwable", typeof(Throwable));
        IntPtr handle;

        /// <summary>
        /// Unlike the binding, which passes the Java message and cause to System.Exception's
        /// constructor, this stub calls the parameterless base constructor, so Message is the
        /// default .NET text and InnerException is null.
        /// </summary>
        public Throwable(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        public IntPtr Handle => handle;

        public JniObjectReference PeerReference => new JniObjectReference(handle);

        public virtual JniPeerMembers JniPeerMembers => _members;

        protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected virtual Type ThresholdType => _members.ManagedPeerType;

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) => handle = Peers.Bind(this, value, transfer);

        public void Dispose()
        {
            Peers.Unbind(this, handle);
            handle = IntPtr.Zero;
        }
    }

    [Register("java/lang/Exception", DoNotGenerateAcw = true)]
    public class Exception : Throwable
    {
        public Exception(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    [Register("java/lang/RuntimeException", DoNotGenerateAcw = true)]
    public class RuntimeException : Exception
    {
        public RuntimeException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    [Register("java/lang/Enum", DoNotGenerateAcw = true)]
    public abstract class Enum : Object
    {
        protected Enum(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    [Register("java/lang/Class", DoNotGenerateAcw = true)]
    public sealed class Class : Object
    {
        internal Class(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public string Name => ((JavaClass)JavaSide.Deref(Handle).Value).Name.Replace('/', '.');
    }

    [Register("java/lang/Integer", DoNotGenerateAcw = true)]
    public sealed class Integer : Object
    {
        internal Integer(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    /// <summary>The runtime's peer table: which managed object stands for which Java object.</summary>
    static class Peers
    {
        internal static IntPtr NewWrapperObject(Type type) =>
            JavaSide.NewReference(JavaSide.Allocate(JavaSide.ClassForManagedType(type)), false);

        /// <summary>Takes a global reference of its own and binds the peer; the reference it was
        /// given is released as the ownership says.</summary>
        internal static IntPtr Bind(IJavaPeerable peer, IntPtr value, JniHandleOwnership transfer)
        {
            if (value == IntPtr.Zero)
                return IntPtr.Zero;
            var target = JavaSide.Deref(value);
            var global = JavaSide.NewReference(target, true);
            lock (target)
                if (target.Peer == null)
                    target.Peer = peer;
            JNIEnv.Release(value, transfer);
            return global;
        }

        internal static void Unbind(IJavaPeerable peer, IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return;
            var target = JavaSide.Deref(handle);
            lock (target)
                if (target.Peer == peer)
                    target.Peer = null;
            JavaSide.DeleteReference(handle);
        }

        /// <summary>The managed object for a Java object: its bound peer when that fits, else a
        /// new wrapper of the most derived bound type (an interface's Invoker for an object that
        /// only implements the interface).</summary>
        internal static object GetObject(IntPtr handle, JniHandleOwnership transfer, Type wanted)
        {
            if (handle == IntPtr.Zero)
                return null;
            var target = JavaSide.Deref(handle);
            var peer = target.Peer;
            if (peer != null && wanted.IsInstanceOfType(peer))
            {
                JNIEnv.Release(handle, transfer);
                return peer;
            }
            var type = WrapperType(target.Class, wanted)
                ?? throw new InvalidCastException($"Unable to convert instance of type '{target.Class.Name.Replace('/', '.')}' to type '{wanted.FullName}'.");
            var constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null)
                ?? throw new MissingMethodException(type.FullName, "(IntPtr, JniHandleOwnership)");
            try
            {
                return constructor.Invoke(new object[] { handle, transfer });
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        static Type WrapperType(JavaClass javaClass, Type wanted)
        {
            for (var c = javaClass; c != null; c = c.Super)
            {
                var types = c.ManagedType != null && TypeManager.IsBinding(c.ManagedType) ? new[] { c.ManagedType } : TypeManager.GetManagedTypes(c.Name).ToArray();
                var found = types.Where(t => !t.IsInterface && wanted.IsAssignableFrom(t)).Select(Concrete).FirstOrDefault(t => t != null);
                if (found != null)
                    return found;
            }
            return Concrete(wanted);
        }

        static Type Concrete(Type type) =>
            type.IsInterface || type.IsAbstract ? type.Assembly.GetType(type.FullName + "Invoker", false) : type;
    }
}
