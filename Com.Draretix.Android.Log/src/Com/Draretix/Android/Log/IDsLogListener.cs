/*
 * Exposes the Java log listener interface to C# with one method, Log(level, source, message).
 * IDsLogListenerInvoker is the wrapper the runtime uses when Java hands over a listener object
 * with no managed peer: it checks that the object implements the interface, keeps a global
 * reference to its concrete class and calls log through a method ID looked up on that class. The
 * reverse path, n_Log, lets Java call log on a managed implementation. The Register attribute on
 * Log links the two by naming the invoker's handler getter.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Draretix.Android.Log
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.draretix.android.log']/interface[@name='DsLogListener']"
    [Register("com/draretix/android/log/DsLogListener", "", "Com.Draretix.Android.Log.IDsLogListenerInvoker")]
    public interface IDsLogListener : global::Android.Runtime.IJavaObject, IDisposable, global::Java.Interop.IJavaPeerable
    {
        /// <summary>
        /// Managed implementers of Log get their Java-callable entry point from the handler getter
        /// that this attribute names on the invoker type.
        /// </summary>
        [Register("log", "(Lcom/draretix/android/log/DsLogLevel;Ljava/lang/String;Ljava/lang/String;)V", "GetLog_Lcom_draretix_android_log_DsLogLevel_Ljava_lang_String_Ljava_lang_String_Handler:Com.Draretix.Android.Log.IDsLogListenerInvoker, Bellalin.Mobile.Components.Bindings.DrareTix.CoreLog.Droid")]
        void Log(DsLogLevel level, string source, string message);
    }

    /// <summary>
    /// Internal concrete wrapper for Java listener objects, registered under the interface's Java
    /// name so the runtime chooses it when only the interface type is known.
    /// </summary>
    [Register("com/draretix/android/log/DsLogListener", DoNotGenerateAcw = true)]
    internal class IDsLogListenerInvoker : Java.Lang.Object, IDsLogListener
    {
        /// <summary>
        /// JNI table for the interface class, used for the interface handle and the managed peer
        /// type.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/draretix/android/log/DsLogListener", typeof(IDsLogListenerInvoker));

        private static Delegate cb_log_Lcom_draretix_android_log_DsLogLevel_Ljava_lang_String_Ljava_lang_String_;

        /// <summary>
        /// Global reference to the wrapped object's runtime class, owned by this instance and
        /// released in Dispose.
        /// </summary>
        private IntPtr class_ref;
        /// <summary>
        /// Method ID of log on that class, looked up on the first Log call and then reused; it is
        /// held per instance because wrapped objects can have different classes.
        /// </summary>
        private IntPtr id_log_Lcom_draretix_android_log_DsLogLevel_Ljava_lang_String_Ljava_lang_String_;

        /// <summary>
        /// Handle of the Java interface itself, used only to validate incoming objects.
        /// </summary>
        private static IntPtr java_class_ref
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
            // Reports the concrete class of the wrapped object rather than the interface class.
            get { return class_ref; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        public static IDsLogListener GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return Java.Lang.Object.GetObject<IDsLogListener>(handle, transfer);
        }

        /// <summary>
        /// Runs before the base constructor binds the handle, so an object that does not implement
        /// the interface is rejected with an InvalidCastException naming its actual class.
        /// </summary>
        private static IntPtr Validate(IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new InvalidCastException("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance(handle) + "' to type 'com.draretix.android.log.DsLogListener'.");
            return handle;
        }

        /// <summary>
        /// Deletes the class global reference once and zeroes it, so a second Dispose does not
        /// delete it again, then lets the base release the object reference.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef(class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose(disposing);
        }

        public IDsLogListenerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
        {
            // GetObjectClass returns a local reference valid only in the current native frame;
            // promoting it to a global one keeps it valid for this object's lifetime, after which
            // the local copy is deleted.
            IntPtr localClass = JNIEnv.GetObjectClass(Handle);
            class_ref = JNIEnv.NewGlobalRef(localClass);
            JNIEnv.DeleteLocalRef(localClass);
        }

        /// <summary>
        /// Hands the runtime the native callback for managed implementations of log, creating the
        /// delegate once and reusing it.
        /// </summary>
        private static Delegate GetLog_Lcom_draretix_android_log_DsLogLevel_Ljava_lang_String_Ljava_lang_String_Handler()
        {
            if (cb_log_Lcom_draretix_android_log_DsLogLevel_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_log_Lcom_draretix_android_log_DsLogLevel_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLLL_V(n_Log_Lcom_draretix_android_log_DsLogLevel_Ljava_lang_String_Ljava_lang_String_));
            return cb_log_Lcom_draretix_android_log_DsLogLevel_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed entry: finds the managed implementation behind the receiver and passes
        /// it the converted level and strings, taking ownership of none of the incoming references.
        /// </summary>
        private static void n_Log_Lcom_draretix_android_log_DsLogLevel_Ljava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_level, IntPtr native_source, IntPtr native_message)
        {
            IDsLogListener listener = Java.Lang.Object.GetObject<IDsLogListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            DsLogLevel level = Java.Lang.Object.GetObject<DsLogLevel>(native_level, JniHandleOwnership.DoNotTransfer);
            string source = JNIEnv.GetString(native_source, JniHandleOwnership.DoNotTransfer);
            string message = JNIEnv.GetString(native_message, JniHandleOwnership.DoNotTransfer);
            listener.Log(level, source, message);
        }

        public unsafe void Log(DsLogLevel level, string source, string message)
        {
            // Zero means not looked up yet; the first call resolves the ID by name and JNI
            // signature against the concrete class.
            if (id_log_Lcom_draretix_android_log_DsLogLevel_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
                id_log_Lcom_draretix_android_log_DsLogLevel_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "log", "(Lcom/draretix/android/log/DsLogLevel;Ljava/lang/String;Ljava/lang/String;)V");
            IntPtr nativeSource = JNIEnv.NewString(source);
            IntPtr nativeMessage = JNIEnv.NewString(message);
            // Uses a raw JValue array with JNIEnv.CallVoidMethod, a virtual call, so the Java
            // object's own log implementation runs.
            JValue* args = stackalloc JValue[3];
            args[0] = new JValue(level == null ? IntPtr.Zero : level.Handle);
            args[1] = new JValue(nativeSource);
            args[2] = new JValue(nativeMessage);
            JNIEnv.CallVoidMethod(Handle, id_log_Lcom_draretix_android_log_DsLogLevel_Ljava_lang_String_Ljava_lang_String_, args);
            // Releases the two string local references after the call.
            JNIEnv.DeleteLocalRef(nativeSource);
            JNIEnv.DeleteLocalRef(nativeMessage);
        }
    }
}
