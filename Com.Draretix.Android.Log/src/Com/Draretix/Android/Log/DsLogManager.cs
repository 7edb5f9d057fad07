/*
 * Wraps a Java log manager that takes listeners and log calls. AddListener is a static Java call
 * that registers any IDsLogListener by passing its Java handle, while Log invokes the Java log
 * method on a manager instance. Instances cannot be built from C#: the only constructor is
 * internal and wraps an existing Java reference. Each call turns managed arguments into JNI values
 * and keeps them alive or frees them around the call.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Draretix.Android.Log
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.draretix.android.log']/class[@name='DsLogManager']"
    [Register("com/draretix/android/log/DsLogManager", DoNotGenerateAcw = true)]
    public sealed class DsLogManager : Java.Lang.Object, IDsLogListener
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/draretix/android/log/DsLogManager", typeof(DsLogManager));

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
        /// Wraps an existing Java manager reference; this is the only way a DsLogManager is
        /// obtained.
        /// </summary>
        internal DsLogManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Registers a listener on the Java side; any IDsLogListener can be passed because the
        /// interface requires a Java handle, managed implementations such as DsLogFileListener
        /// included.
        /// </summary>
        [Register("addListener", "(Lcom/draretix/android/log/DsLogListener;)V", "")]
        public static unsafe void AddListener(IDsLogListener logListener)
        {
            const string id = "addListener.(Lcom/draretix/android/log/DsLogListener;)V";
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null listener is sent as a null Java reference.
                args[0] = new JniArgumentValue(logListener == null ? IntPtr.Zero : logListener.Handle);
                _members.StaticMethods.InvokeVoidMethod(id, args);
            }
            finally
            {
                // Keeps the listener's wrapper reachable until the static call has used its
                // handle.
                GC.KeepAlive(logListener);
            }
        }

        /// <summary>
        /// The class is sealed, so no managed override exists to bypass, and the call is a plain
        /// virtual JNI call on this instance.
        /// </summary>
        [Register("log", "(Lcom/draretix/android/log/DsLogLevel;Ljava/lang/String;Ljava/lang/String;)V", "")]
        public unsafe void Log(DsLogLevel level, string source, string message)
        {
            const string id = "log.(Lcom/draretix/android/log/DsLogLevel;Ljava/lang/String;Ljava/lang/String;)V";
            // Local string references owned here and freed in finally, even if the call throws.
            IntPtr nativeSource = JNIEnv.NewString(source);
            IntPtr nativeMessage = JNIEnv.NewString(message);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(level == null ? IntPtr.Zero : level.Handle);
                args[1] = new JniArgumentValue(nativeSource);
                args[2] = new JniArgumentValue(nativeMessage);
                _members.InstanceMethods.InvokeAbstractVoidMethod(id, this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeSource);
                JNIEnv.DeleteLocalRef(nativeMessage);
                GC.KeepAlive(level);
            }
        }

        /// <summary>
        /// Builds an event-based listener whose events report this manager as the sender.
        /// </summary>
        private IDsLogListenerImplementor __CreateIDsLogListenerImplementor()
        {
            return new IDsLogListenerImplementor(this);
        }
    }
}
