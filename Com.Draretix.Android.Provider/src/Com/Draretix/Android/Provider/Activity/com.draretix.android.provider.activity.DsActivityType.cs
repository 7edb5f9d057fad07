/*
 * Binds a Java enum type as a managed peer. Only the class handle, the threshold properties and a
 * constructor that wraps an existing Java reference are defined here, and no constants or methods
 * appear. Instances are managed wrappers around enum values that already exist in Java.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Versioning;
using Android.Runtime;
using Java.Interop;

namespace Com.Draretix.Android.Provider.Activity
{
	[Register ("com/draretix/android/provider/activity/DsActivityType", DoNotGenerateAcw=true)]
	public sealed partial class DsActivityType : Java.Lang.Enum
	{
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

		/// <summary>
		/// Because this is the only constructor and it is internal, callers outside the assembly
		/// cannot create new values.
		/// </summary>
		internal DsActivityType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The member table is keyed by the enum's JNI class name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/draretix/android/provider/activity/DsActivityType", typeof (DsActivityType));
	}
}
