/*
 * Adapts the Java listener interface to a C# event: each Java log call on this object becomes one
 * EventHandler<DsLogEventArgs> call, with the stored sender as the sender argument. The
 * constructor creates the paired Java object first and then records the sender. When Handler is
 * null, log calls do nothing.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Draretix.Android.Log
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.draretix.android.log']/interface[@name='DsLogListener']"
    [Register("mono/com/draretix/android/log/DsLogListenerImplementor")]
    internal sealed class IDsLogListenerImplementor : Java.Lang.Object, IDsLogListener
    {
        private object sender;

        public EventHandler<DsLogEventArgs> Handler;

        /// <summary>
        /// Creates the paired Java object with its no-argument constructor and takes over the local
        /// reference before construction is finished.
        /// </summary>
        public IDsLogListenerImplementor(object sender)
            : base(JNIEnv.StartCreateInstance("mono/com/draretix/android/log/DsLogListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
        {
            JNIEnv.FinishCreateInstance(Handle, "()V");
            this.sender = sender;
        }

        public void Log(DsLogLevel level, string source, string message)
        {
            // Copying the delegate first means a handler removed on another thread after the check
            // cannot become a call through null.
            EventHandler<DsLogEventArgs> handler = Handler;
            if (handler != null)
                handler(sender, new DsLogEventArgs(level, source, message));
        }

        /// <summary>
        /// True when no handler is attached.
        /// </summary>
        internal static bool __IsEmpty(IDsLogListenerImplementor value)
        {
            return value.Handler == null;
        }
    }
}
