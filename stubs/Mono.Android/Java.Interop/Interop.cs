// Stand-in of Java.Interop's peer and argument types (host stand-in, plain), over JavaSide.
using System;
using System.Runtime.InteropServices;

namespace Java.Interop
{
    public interface IJavaPeerable
    {
        JniObjectReference PeerReference { get; }
        JniPeerMembers JniPeerMembers { get; }
    }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }

        public bool IsValid => Handle != IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct JniArgumentValue
    {
        [FieldOffset(0)] bool z;
        [FieldOffset(0)] int i;
        [FieldOffset(0)] long j;
        [FieldOffset(0)] float f;
        [FieldOffset(0)] double d;
        [FieldOffset(0)] IntPtr l;

        public JniArgumentValue(bool value) : this() { z = value; }
        public JniArgumentValue(int value) : this() { i = value; }
        public JniArgumentValue(long value) : this() { j = value; }
        public JniArgumentValue(float value) : this() { f = value; }
        public JniArgumentValue(double value) : this() { d = value; }
        public JniArgumentValue(IntPtr value) : this() { l = value; }
        public JniArgumentValue(JniObjectReference value) : this() { l = value.Handle; }
    }

    public sealed class JniType
    {
        internal JniType(JavaClass javaClass)
        {
            Class = javaClass;
            PeerReference = new JniObjectReference(JavaSide.NewReference(JavaSide.ClassObject(javaClass), true));
        }

        internal JavaClass Class { get; }

        public string Name => Class.Name;

        /// <summary>A global reference to the class.</summary>
        public JniObjectReference PeerReference { get; }
    }

    /// <summary>The Java members of one bound class, looked up by "name.signature" ids.</summary>
    public class JniPeerMembers
    {
        JniType peerType;

        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
            StaticFields = new JniStaticFields(this);
        }

        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public JniType JniPeerType => peerType ?? (peerType = new JniType(JavaSide.FindClass(JniPeerTypeName)));
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticMethods StaticMethods { get; }
        public JniStaticFields StaticFields { get; }

        static (string name, string signature) Split(string id)
        {
            var dot = id.IndexOf('.');
            return (id.Substring(0, dot), id.Substring(dot + 1));
        }

        public sealed class JniInstanceMethods
        {
            readonly JniPeerMembers members;

            internal JniInstanceMethods(JniPeerMembers members)
            {
                this.members = members;
            }

            /// <summary>Allocates the Java object: of the bound class, or of the callable wrapper
            /// of a managed subclass. The constructor runs in FinishCreateInstance.</summary>
            public unsafe JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
            {
                var javaClass = declaringType == members.ManagedPeerType ? members.JniPeerType.Class : JavaSide.ClassForManagedType(declaringType);
                return new JniObjectReference(JavaSide.NewReference(JavaSide.Allocate(javaClass), false));
            }

            public unsafe void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
            {
                var target = JavaSide.Deref(self.PeerReference.Handle);
                var constructor = members.JniPeerType.Class.FindImplementation("<init>", constructorSignature);
                // A constructor that cannot be found is skipped silently here, while JNI's method
                // lookup throws NoSuchMethodError.
                constructor?.Body(target, Signature.Read(constructorSignature, parameters));
            }

            public unsafe void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                var (name, signature) = Split(encodedMember);
                JavaSide.Call(JavaSide.Deref(self.PeerReference.Handle), name, signature, Signature.Read(signature, parameters));
            }

            /// <summary>A virtual call, except from a managed subclass, whose call reaches the
            /// bound class's own Java method (so a managed override can call its base).</summary>
            public unsafe void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                var (name, signature) = Split(encodedMember);
                var target = JavaSide.Deref(self.PeerReference.Handle);
                var args = Signature.Read(signature, parameters);
                if (self.GetType() == members.ManagedPeerType)
                    JavaSide.Call(target, name, signature, args);
                else
                    JavaSide.CallNonvirtual(members.JniPeerType.Class, target, name, signature, args);
            }
        }

        public sealed class JniStaticMethods
        {
            readonly JniPeerMembers members;

            internal JniStaticMethods(JniPeerMembers members)
            {
                this.members = members;
            }

            public unsafe void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters)
            {
                var (name, signature) = Split(encodedMember);
                JavaSide.CallStatic(members.JniPeerTypeName, name, signature, Signature.Read(signature, parameters));
            }
        }

        public sealed class JniStaticFields
        {
            readonly JniPeerMembers members;

            internal JniStaticFields(JniPeerMembers members)
            {
                this.members = members;
            }

            /// <summary>A new local reference to the field's object.</summary>
            public JniObjectReference GetObjectValue(string encodedMember)
            {
                var (name, _) = Split(encodedMember);
                var value = (JavaObject)JavaSide.GetStaticField(members.JniPeerType.Class, name);
                return new JniObjectReference(JavaSide.NewReference(value, false));
            }
        }
    }
}
