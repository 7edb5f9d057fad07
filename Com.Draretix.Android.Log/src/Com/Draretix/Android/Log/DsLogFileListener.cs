/*
 * Managed wrapper for a Java log listener class. Each public constructor creates the Java object
 * through JNI and binds this instance to it, and Log forwards calls to the Java log method. Calls
 * can also flow the other way: the Register attribute on Log names a handler getter whose delegate
 * lets Java reach a managed override of Log through n_Log. All class and method lookups go through
 * the shared static _members table. Managed arguments become JNI references for each call and are
 * kept alive or released once the call returns.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Draretix.Android.Log
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.draretix.android.log']/class[@name='DsLogFileListener']"
    [Register("com/draretix/android/log/DsLogFileListener", DoNotGenerateAcw = true)]
    public class DsLogFileListener : Java.Lang.Object, IDsLogListener
    {
        /// <summary>
        /// Shared per-type JNI table keyed by the Java class name; every constructor, property and
        /// method below resolves class and method IDs through it, so the name must match the Java
        /// class exactly.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/draretix/android/log/DsLogFileListener", typeof(DsLogFileListener));

        /// <summary>
        /// Delegate for Java-to-managed log calls, built on the first request by the handler getter
        /// below and reused afterwards.
        /// </summary>
        private static Delegate cb_log_Lcom_draretix_android_log_DsLogLevel_Ljava_lang_String_Ljava_lang_String_;

        /// <summary>
        /// Raw handle of the Java class, read from the shared members table on each access.
        /// </summary>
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
        /// Wraps an existing Java reference instead of creating a new object; transfer says whether
        /// this wrapper takes ownership of that reference.
        /// </summary>
        protected DsLogFileListener(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(Lcom/draretix/android/log/DsLogLevel;Ljava/io/File;I)V", "")]
        public unsafe DsLogFileListener(DsLogLevel minLevel, Java.IO.File directory, int daysToKeep)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "(Lcom/draretix/android/log/DsLogLevel;Ljava/io/File;I)V";

            // Handle is already set when the runtime attaches this peer to a Java object that
            // already exists; returning here keeps a second Java instance from being created.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                // Arguments sit in a stack buffer in the same order as the JNI signature; a null
                // level or directory is sent as a null Java reference.
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(minLevel == null ? IntPtr.Zero : minLevel.Handle);
                args[1] = new JniArgumentValue(directory == null ? IntPtr.Zero : directory.Handle);
                args[2] = new JniArgumentValue(daysToKeep);
                // Construction is split so that SetHandle binds this instance and takes over the
                // local reference before FinishCreateInstance completes it; passing GetType() lets
                // a managed subclass be created as its own Java type.
                JniObjectReference instance = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            }
            finally
            {
                // Keeps the wrappers reachable until JNI has used their handles, so finalizing
                // them cannot free the Java references in the middle of the call.
                GC.KeepAlive(minLevel);
                GC.KeepAlive(directory);
            }
        }

        /// <summary>
        /// Same steps as the three-argument constructor, with maxSize added as a Java long (J in
        /// the signature) in the fourth slot.
        /// </summary>
        [Register(".ctor", "(Lcom/draretix/android/log/DsLogLevel;Ljava/io/File;IJ)V", "")]
        public unsafe DsLogFileListener(DsLogLevel minLevel, Java.IO.File directory, int daysToKeep, long maxSize)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "(Lcom/draretix/android/log/DsLogLevel;Ljava/io/File;IJ)V";

            if (Handle != IntPtr.Zero)
                return;

            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[4];
                args[0] = new JniArgumentValue(minLevel == null ? IntPtr.Zero : minLevel.Handle);
                args[1] = new JniArgumentValue(directory == null ? IntPtr.Zero : directory.Handle);
                args[2] = new JniArgumentValue(daysToKeep);
                args[3] = new JniArgumentValue(maxSize);
                JniObjectReference instance = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            }
            finally
            {
                GC.KeepAlive(minLevel);
                GC.KeepAlive(directory);
            }
        }

        /// <summary>
        /// Called by the runtime when a managed subclass overrides Log, to obtain the native
        /// callback it registers for the Java log method.
        /// </summary>
        private static Delegate GetLog_Lcom_draretix_android_log_DsLogLevel_Ljava_lang_String_Ljava_lang_String_Handler()
        {
            if (cb_log_Lcom_draretix_android_log_DsLogLevel_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_log_Lcom_draretix_android_log_DsLogLevel_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLLL_V(n_Log_Lcom_draretix_android_log_DsLogLevel_Ljava_lang_String_Ljava_lang_String_));
            return cb_log_Lcom_draretix_android_log_DsLogLevel_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Entry point when Java calls log on an object with a managed peer: resolves the peer and
        /// the level wrapper without taking ownership of the JNI references, converts both strings,
        /// then calls Log virtually so a managed override runs.
        /// </summary>
        private static void n_Log_Lcom_draretix_android_log_DsLogLevel_Ljava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_level, IntPtr native_source, IntPtr native_message)
        {
            DsLogFileListener listener = Java.Lang.Object.GetObject<DsLogFileListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            DsLogLevel level = Java.Lang.Object.GetObject<DsLogLevel>(native_level, JniHandleOwnership.DoNotTransfer);
            string source = JNIEnv.GetString(native_source, JniHandleOwnership.DoNotTransfer);
            string message = JNIEnv.GetString(native_message, JniHandleOwnership.DoNotTransfer);
            listener.Log(level, source, message);
        }

        /// <summary>
        /// InvokeVirtualVoidMethod dispatches virtually when this is exactly DsLogFileListener and
        /// non-virtually for a managed subclass, so an override that calls base.Log reaches the
        /// Java implementation instead of looping back into itself.
        /// </summary>
        [Register("log", "(Lcom/draretix/android/log/DsLogLevel;Ljava/lang/String;Ljava/lang/String;)V", "GetLog_Lcom_draretix_android_log_DsLogLevel_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe void Log(DsLogLevel level, string source, string message)
        {
            const string id = "log.(Lcom/draretix/android/log/DsLogLevel;Ljava/lang/String;Ljava/lang/String;)V";
            // Both strings become JNI local references that this method owns and must release.
            IntPtr nativeSource = JNIEnv.NewString(source);
            IntPtr nativeMessage = JNIEnv.NewString(message);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(level == null ? IntPtr.Zero : level.Handle);
                args[1] = new JniArgumentValue(nativeSource);
                args[2] = new JniArgumentValue(nativeMessage);
                _members.InstanceMethods.InvokeVirtualVoidMethod(id, this, args);
            }
            finally
            {
                // Done in finally so the local references are freed even when the Java call
                // throws.
                JNIEnv.DeleteLocalRef(nativeSource);
                JNIEnv.DeleteLocalRef(nativeMessage);
                GC.KeepAlive(level);
            }
        }
    }
}
