// Stand-in of Android.Runtime's JNI surface (host stand-in, plain), over JavaSide.
using System;
using System.Runtime.InteropServices;
using Java.Interop;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public RegisterAttribute(string name, string signature, string connector)
        {
            Name = name;
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
        public int ApiSince { get; set; }
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
    }

    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType)
        {
        }
    }

    /// <summary>
    /// Only the boolean, int, long, float, double and reference slots exist here; Xamarin.Android's
    /// JValue also has byte, char and short ones.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)] bool z;
        [FieldOffset(0)] int i;
        [FieldOffset(0)] long j;
        [FieldOffset(0)] float f;
        [FieldOffset(0)] double d;
        [FieldOffset(0)] IntPtr l;

        public JValue(bool value) : this() { z = value; }
        public JValue(int value) : this() { i = value; }
        public JValue(long value) : this() { j = value; }
        public JValue(float value) : this() { f = value; }
        public JValue(double value) : this() { d = value; }
        public JValue(IntPtr value) : this() { l = value; }
    }

    public static class JNINativeWrapper
    {
        /// <summary>Returns the callback the Java side calls; exceptions reach the Java caller
        /// as they are.</summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg ?? throw new ArgumentNullException(nameof(dlg));
    }

    public static class JNIEnv
    {
        public static IntPtr NewString(string text) => JavaSide.NewReference(JavaSide.NewString(text), false);

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            var text = (string)JavaSide.Deref(value)?.Value;
            Release(value, transfer);
            return text;
        }

        internal static void Release(IntPtr value, JniHandleOwnership transfer)
        {
            if (transfer != JniHandleOwnership.DoNotTransfer)
                JavaSide.DeleteReference(value);
        }

        public static IntPtr NewGlobalRef(IntPtr value) => JavaSide.NewReference(JavaSide.Deref(value), true);

        public static IntPtr NewLocalRef(IntPtr value) => JavaSide.NewReference(JavaSide.Deref(value), false);

        public static void DeleteGlobalRef(IntPtr value) => JavaSide.DeleteReference(value);

        public static void DeleteLocalRef(IntPtr value) => JavaSide.DeleteReference(value);

        public static IntPtr GetObjectClass(IntPtr value) => JavaSide.NewReference(JavaSide.ClassObject(JavaSide.Deref(value).Class), false);

        public static bool IsInstanceOf(IntPtr value, IntPtr javaClass)
        {
            // A reference that dereferences to null gives false here, while JNI's IsInstanceOf
            // answers true for a null object.
            var target = JavaSide.Deref(value);
            return target != null && target.Class.IsAssignableTo((JavaClass)JavaSide.Deref(javaClass).Value);
        }

        public static string GetClassNameFromInstance(IntPtr value) => JavaSide.Deref(value).Class.Name.Replace('/', '.');

        public static IntPtr GetMethodID(IntPtr javaClass, string name, string signature)
        {
            var owner = (JavaClass)JavaSide.Deref(javaClass).Value;
            // A missing method raises a managed MissingMethodException here, with the Java error
            // named only in its message, where Xamarin.Android raises Java.Lang.NoSuchMethodError.
            var method = owner.Find(name, signature) ?? throw new MissingMethodException($"java.lang.NoSuchMethodError: {owner.Name}.{name}{signature}");
            return method.Id;
        }

        public static unsafe IntPtr CallObjectMethod(IntPtr value, IntPtr method, JValue* parameters) => (IntPtr)Call(value, method, parameters);

        public static unsafe void CallVoidMethod(IntPtr value, IntPtr method, JValue* parameters) => Call(value, method, parameters);

        static unsafe object Call(IntPtr value, IntPtr methodId, JValue* parameters)
        {
            var method = JavaSide.MethodFromId(methodId);
            var result = JavaSide.Call(JavaSide.Deref(value), method.Name, method.Signature, Signature.Read(method.Signature, parameters));
            return Signature.Return(method.Signature, result);
        }

        /// <summary>Allocates an object of a Java class (for a callable wrapper, its managed
        /// type's class); its constructor runs in FinishCreateInstance.</summary>
        public static IntPtr StartCreateInstance(string jniClassName, string signature, params JValue[] parameters) =>
            JavaSide.NewReference(JavaSide.Allocate(JavaSide.FindClass(jniClassName)), false);

        public static unsafe void FinishCreateInstance(IntPtr instance, string signature, params JValue[] parameters)
        {
            var target = JavaSide.Deref(instance);
            var constructor = target.Class.FindImplementation("<init>", signature);
            // A class with no matching constructor is left unconstructed without error here;
            // Xamarin.Android looks it up through GetMethodID, which throws.
            if (constructor == null)
                return;
            fixed (JValue* args = parameters)
                constructor.Body(target, Signature.Read(signature, args));
        }

        public static IntPtr ToLocalJniHandle(IJavaObject value) =>
            value == null ? IntPtr.Zero : JavaSide.NewReference(JavaSide.Deref(value.Handle), false);
    }
}
