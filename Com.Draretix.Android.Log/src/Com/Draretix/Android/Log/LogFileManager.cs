/*
 * Wraps an abstract Java class set up with a log directory, a retention period in days and a
 * maximum size. Since the class is abstract, C# subclasses call the public constructor, which
 * creates a Java instance matching the subclass's type and binds it. LogFileManagerInvoker gives
 * the runtime a concrete type for wrapping Java objects that have no managed subclass. Each of the
 * two types keeps its own members table under the same Java class name.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Draretix.Android.Log
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.draretix.android.log']/class[@name='LogFileManager']"
    [Register("com/draretix/android/log/LogFileManager", DoNotGenerateAcw = true)]
    public abstract class LogFileManager : Java.Lang.Object
    {
        /// <summary>
        /// Shared JNI table through which the constructor and the class handle are resolved.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/draretix/android/log/LogFileManager", typeof(LogFileManager));

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java reference without creating a new object; transfer says who
        /// releases it.
        /// </summary>
        protected LogFileManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Passing GetType() makes the Java object match the managed subclass actually being built;
        /// a null directory is sent as a null Java reference.
        /// </summary>
        [Register(".ctor", "(Ljava/io/File;IJ)V", "")]
        public unsafe LogFileManager(Java.IO.File directory, int daysToKeep, long maxSize)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "(Ljava/io/File;IJ)V";

            // Already bound to an existing Java object, so no second instance is created.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(directory == null ? IntPtr.Zero : directory.Handle);
                args[1] = new JniArgumentValue(daysToKeep);
                // maxSize passes as a Java long, matching J in the signature.
                args[2] = new JniArgumentValue(maxSize);
                JniObjectReference instance = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            }
            finally
            {
                // Keeps the directory wrapper reachable until construction has used its handle.
                GC.KeepAlive(directory);
            }
        }
    }

    /// <summary>
    /// Concrete wrapper the runtime can instantiate for a Java LogFileManager object, since the
    /// abstract class itself cannot be instantiated; it adds no members of its own.
    /// </summary>
    [Register("com/draretix/android/log/LogFileManager", DoNotGenerateAcw = true)]
    internal class LogFileManagerInvoker : LogFileManager
    {
        /// <summary>
        /// Keyed to the invoker type, so ManagedPeerType reports LogFileManagerInvoker rather than
        /// the abstract class.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/draretix/android/log/LogFileManager", typeof(LogFileManagerInvoker));

        public LogFileManagerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }
    }
}
