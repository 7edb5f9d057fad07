/*
 * Wraps a Java runtime exception class so it can be created, thrown and caught from C#. The two
 * public constructors each create the Java exception object, one with no message and one with the
 * given message, through the shared members table and bind this managed object to it. The
 * protected constructor wraps an exception object that already exists in Java. Because it derives
 * from Java.Lang.RuntimeException, it is unchecked on the Java side.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Draretix.Android.Log
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.draretix.android.log']/class[@name='SdkNotInitializedProperlyException']"
    [Register("com/draretix/android/log/SdkNotInitializedProperlyException", DoNotGenerateAcw = true)]
    public class SdkNotInitializedProperlyException : Java.Lang.RuntimeException
    {
        /// <summary>
        /// Per-type JNI table through which both constructors and the class handle are resolved.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/draretix/android/log/SdkNotInitializedProperlyException", typeof(SdkNotInitializedProperlyException));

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
        /// Wraps an existing Java exception reference without creating a new one.
        /// </summary>
        protected SdkNotInitializedProperlyException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Null is passed for the argument buffer because this signature takes no arguments.
        /// </summary>
        [Register(".ctor", "()V", "")]
        public unsafe SdkNotInitializedProperlyException()
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "()V";

            // Already bound to an existing Java object, so no second exception object is created.
            if (Handle != IntPtr.Zero)
                return;

            // SetHandle binds this instance and takes over the local reference before
            // FinishCreateInstance completes construction.
            JniObjectReference instance = _members.InstanceMethods.StartCreateInstance(signature, GetType(), null);
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(signature, this, null);
        }

        [Register(".ctor", "(Ljava/lang/String;)V", "")]
        public unsafe SdkNotInitializedProperlyException(string message)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "(Ljava/lang/String;)V";

            if (Handle != IntPtr.Zero)
                return;

            // The message becomes a local reference that is freed in finally even if construction
            // throws.
            IntPtr nativeMessage = JNIEnv.NewString(message);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeMessage);
                JniObjectReference instance = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeMessage);
            }
        }
    }
}
