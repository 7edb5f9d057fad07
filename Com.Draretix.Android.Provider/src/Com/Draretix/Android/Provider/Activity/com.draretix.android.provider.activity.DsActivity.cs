/*
 * Binds a Java class and its nested event class as managed peers. Each type holds one static
 * member table keyed by its JNI class name. That table supplies the class handle, the threshold
 * properties and the constructor calls. The public constructors create a new Java instance through
 * a JNI signature, while the IntPtr constructors only wrap a Java reference that already exists.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Versioning;
using Android.Runtime;
using Java.Interop;

namespace Com.Draretix.Android.Provider.Activity
{
	[Register ("com/draretix/android/provider/activity/DsActivity", DoNotGenerateAcw=true)]
	public partial class DsActivity : Java.Lang.Object
	{
		/// <summary>
		/// Returns the JNI handle of the Java class, taken from the shared member table.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// This and the two threshold properties below report this binding level's member table,
		/// Java class and managed type to the base class.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference without creating a new object, and transfer says
		/// whether the peer takes ownership of that reference.
		/// </summary>
		protected DsActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// There is one table per type, shared by all instances, and every member lookup in this
		/// class goes through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/draretix/android/provider/activity/DsActivity", typeof (DsActivity));
		public sealed partial class ActivityEvent : Java.Lang.Object
		{
			/// <summary>
			/// The nested class declares its own _members, so this resolves to the nested Java
			/// class and not the outer one.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			public override JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal ActivityEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The '$' in the JNI name marks a nested class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/draretix/android/provider/activity/DsActivity$ActivityEvent", typeof (ActivityEvent));
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.draretix.android.provider.activity']/class[@name='DsActivity']/constructor[@name='DsActivity' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DsActivity () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle already exists, the Java object is already in place and no new one is
			// made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The "()V" signature takes no arguments, so no argument array is passed.
				JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.draretix.android.provider.activity']/class[@name='DsActivity']/constructor[@name='DsActivity' and count(parameter)=2 and parameter[1][@type='android.content.Intent'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Landroid/content/Intent;Ljava/lang/String;)V", "")]
		public unsafe DsActivity (global::Android.Content.Intent intent, string errorMessage) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The managed string is converted to a Java string local reference before the call,
			// because JNI arguments must be handles.
			IntPtr native_errorMessage = JNIEnv.NewString (errorMessage);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((intent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
				__args [1] = new JniArgumentValue (native_errorMessage);
				JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Intent;Ljava/lang/String;)V", GetType (), __args);
				SetHandle (peerReference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Intent;Ljava/lang/String;)V", this, __args);
			} finally {
				// The string's local reference is released here so it is freed even if creation
				// throws, and the intent is kept alive until its handle is no longer in use.
				JNIEnv.DeleteLocalRef (native_errorMessage);
				GC.KeepAlive (intent);
			}
		}

	}
}
