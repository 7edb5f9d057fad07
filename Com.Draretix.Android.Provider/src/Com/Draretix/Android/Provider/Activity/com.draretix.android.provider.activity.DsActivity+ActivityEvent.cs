/*
 * Binds a managed constructor to a Java constructor that takes four arguments, so that creating
 * the managed object also creates its Java counterpart and links the two. The arguments are packed
 * into a JNI argument array. The Java instance is then created and its handle stored, and creation
 * is finished only after that.
 */
using System;
using System.Runtime.Versioning;
using Android.Runtime;
using Java.Interop;

namespace Com.Draretix.Android.Provider.Activity
{
	public partial class DsActivity
	{
		[Register ("com/draretix/android/provider/activity/DsActivity$ActivityEvent", DoNotGenerateAcw=true)]
		public sealed partial class ActivityEvent : Java.Lang.Object
		{
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.draretix.android.provider.activity']/class[@name='DsActivity.ActivityEvent']/constructor[@name='DsActivity.ActivityEvent' and count(parameter)=4 and parameter[1][@type='com.draretix.android.provider.activity.DsActivityType'] and parameter[2][@type='long'] and parameter[3][@type='java.lang.Integer'] and parameter[4][@type='boolean']]"
			[Register (".ctor", "(Lcom/draretix/android/provider/activity/DsActivityType;JLjava/lang/Integer;Z)V", "")]
			public unsafe ActivityEvent (global::Com.Draretix.Android.Provider.Activity.DsActivityType activityType, long timestamp, global::Java.Lang.Integer confidence, bool isStart) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A handle that is already set means a Java object already backs this peer, so
				// creating a second one is skipped.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// There is one slot per Java parameter, in signature order, and a null
					// reference argument is passed as IntPtr.Zero, which is Java null.
					JniArgumentValue* __args = stackalloc JniArgumentValue [4];
					__args [0] = new JniArgumentValue ((activityType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activityType).Handle);
					__args [1] = new JniArgumentValue (timestamp);
					__args [2] = new JniArgumentValue ((confidence == null) ? IntPtr.Zero : ((global::Java.Lang.Object) confidence).Handle);
					__args [3] = new JniArgumentValue (isStart);
					JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("(Lcom/draretix/android/provider/activity/DsActivityType;JLjava/lang/Integer;Z)V", GetType (), __args);
					// The handle is stored before FinishCreateInstance so the peer is linked to
					// its Java object when creation completes, and TransferLocalRef makes the peer
					// take over the local reference.
					SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Lcom/draretix/android/provider/activity/DsActivityType;JLjava/lang/Integer;Z)V", this, __args);
				} finally {
					// These keep the argument objects alive until the JNI call that uses their raw
					// handles has returned, even if it throws.
					GC.KeepAlive (activityType);
					GC.KeepAlive (confidence);
				}
			}

		}
	}
}
