/*
 * Wraps a Java enum of log levels, so each constant is a Java object reached through JNI rather
 * than a C# enum value. Only VERBOSE is exposed; its getter reads the static Java field on every
 * access and returns the managed wrapper for that object.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Draretix.Android.Log
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.draretix.android.log']/class[@name='DsLogLevel']"
    [Register("com/draretix/android/log/DsLogLevel", DoNotGenerateAcw = true)]
    public sealed class DsLogLevel : Java.Lang.Enum
    {
        /// <summary>
        /// Per-type JNI table through which the static field and the class handle are resolved.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/draretix/android/log/DsLogLevel", typeof(DsLogLevel));

        [Register("VERBOSE")]
        public static DsLogLevel Verbose
        {
            get
            {
                const string id = "VERBOSE.Lcom/draretix/android/log/DsLogLevel;";
                // The static field comes back as a new local reference; TransferLocalRef hands it
                // to GetObject, which then takes over releasing it.
                JniObjectReference value = _members.StaticFields.GetObjectValue(id);
                return Java.Lang.Object.GetObject<DsLogLevel>(value.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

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
        /// Internal, so level objects come only from Java and are never constructed from C#.
        /// </summary>
        internal DsLogLevel(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
