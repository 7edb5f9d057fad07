/*
 * Lets managed code call a Java object that implements the geofence request interface through JNI,
 * and lets Java call into a managed implementation of the same interface. The constructor first
 * checks that the handle is an instance of that Java interface. It then keeps a global reference
 * to the object's runtime class, and every outbound method uses that class to look up its method
 * ID on the first call. Outbound methods turn strings into local references and pack their
 * arguments into a stack array in signature order. They call the Java method, wrap the returned
 * object and then delete the string references. The static n_ methods go the other way: they wrap
 * incoming handles without taking ownership, call the managed interface, and hand back a fresh
 * local reference to the result.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Draretix.Android.Location
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.draretix.android.location']/interface[@name='DsGeofenceRequest']"
	[global::Android.Runtime.Register ("com/draretix/android/location/DsGeofenceRequest", DoNotGenerateAcw=true)]
	internal class IDsGeofenceRequestInvoker : global::Java.Lang.Object, global::Com.Draretix.Android.Location.IDsGeofenceRequest {
		/// <summary>
		/// Global reference to the concrete Java class of the wrapped instance, not to the
		/// interface. It is set in the constructor, used for every GetMethodID lookup and as
		/// ThresholdClass, and released in Dispose; while it is IntPtr.Zero no method ID can be
		/// resolved.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// JNI class handle for the interface type itself, taken from _members. Only Validate uses
		/// it, to test whether an incoming handle implements the interface before a peer is built
		/// around it.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns the managed peer for a JNI handle, either one already registered or a new
		/// wrapper. transfer states whether the caller's reference is handed over to the wrapper or
		/// left with the caller.
		/// </summary>
		public static global::Com.Draretix.Android.Location.IDsGeofenceRequest? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Draretix.Android.Location.IDsGeofenceRequest> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor argument list, so a handle of the wrong type throws
		/// before the base object takes the handle. The message names both types, the Java class of
		/// the instance and the interface name, so a caller can see which object was passed in by
		/// mistake.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.draretix.android.location.DsGeofenceRequest"));
			return handle;
		}

		/// <summary>
		/// Releases class_ref before the base class releases the instance handle. Zeroing the field
		/// means a second call skips the delete instead of freeing the same global reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The handle passes through Validate first, so the body below only runs for instances of
		/// the interface; Handle is already set by the base constructor when the body starts.
		/// </summary>
		public IDsGeofenceRequestInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is only valid in the current JNI
			// frame, so it is promoted to a global reference for use in later calls, and the local
			// one is deleted at once so it does not pile up in the frame.
			IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached marshalling delegate for the Location overload of addGeofence. It stays null
		/// until the handler getter below first runs, and that one instance is reused afterwards.
		/// </summary>
		static Delegate? cb_addGeofence_Ljava_lang_String_Landroid_location_Location_FZZ;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate around n_AddGeofence_... with a signature of env pointer, this
		/// pointer, two object references, a float and two booleans, returning an object reference.
		/// The delegate is created only when the cache is empty. Nothing in this class calls the
		/// getter, which is why warning 0169 is turned off around it.
		/// </summary>
		static Delegate GetAddGeofence_Ljava_lang_String_Landroid_location_Location_FZZHandler ()
		{
			if (cb_addGeofence_Ljava_lang_String_Landroid_location_Location_FZZ == null)
				cb_addGeofence_Ljava_lang_String_Landroid_location_Location_FZZ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLFZZ_L) n_AddGeofence_Ljava_lang_String_Landroid_location_Location_FZZ);
			return cb_addGeofence_Ljava_lang_String_Landroid_location_Location_FZZ;
		}

		/// <summary>
		/// Entry point for calls from Java. Every incoming reference is wrapped with DoNotTransfer
		/// because JNI still owns those references for the length of the call. A null id or
		/// location arrives as null; the ! only silences the nullable warning. The result is
		/// returned as a new local reference for the Java caller to own.
		/// </summary>
		static IntPtr n_AddGeofence_Ljava_lang_String_Landroid_location_Location_FZZ (IntPtr jnienv, IntPtr native__this, IntPtr native_id, IntPtr native_location, float radius, bool isEnter, bool triggerImmediately)
		{
			global::Com.Draretix.Android.Location.IDsGeofenceRequest __this = global::Java.Lang.Object.GetObject<global::Com.Draretix.Android.Location.IDsGeofenceRequest> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? id = global::Android.Runtime.JNIEnv.GetString (native_id, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Android.Locations.Location? location = global::Java.Lang.Object.GetObject<global::Android.Locations.Location> (native_location, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Draretix.Android.Location.IDsGeofenceRequest __ret = __this.AddGeofence (id!, location!, radius, isEnter, triggerImmediately);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache of the JNI method ID. It is IntPtr.Zero until the first call, and it
		/// is resolved against class_ref, the concrete class of this object.
		/// </summary>
		IntPtr id_addGeofence_Ljava_lang_String_Landroid_location_Location_FZZ;
		public unsafe global::Com.Draretix.Android.Location.IDsGeofenceRequest AddGeofence (string id, global::Android.Locations.Location location, float radius, bool isEnter, bool triggerImmediately)
		{
			// Resolves the method ID the first time the method is called, by name and full JNI
			// signature, so that the Location overload is kept apart from the latitude/longitude
			// one.
			if (id_addGeofence_Ljava_lang_String_Landroid_location_Location_FZZ == IntPtr.Zero)
				id_addGeofence_Ljava_lang_String_Landroid_location_Location_FZZ = JNIEnv.GetMethodID (class_ref, "addGeofence", "(Ljava/lang/String;Landroid/location/Location;FZZ)Lcom/draretix/android/location/DsGeofenceRequest;");
			// The managed string has to become a Java string before it can be passed. This creates
			// a local reference, which is deleted after the call.
			IntPtr native_id = global::Android.Runtime.JNIEnv.NewString (id);
			// Five slots, one for each parameter in the JNI signature (String, Location, float,
			// boolean, boolean). The order of the slots must match that signature exactly, because
			// JNI reads them by position.
			JValue* __args = stackalloc JValue [5];
			__args [0] = new JValue (native_id);
			// A null location is passed as a null Java reference. Any other value goes through its
			// existing peer handle, which its peer still owns, so nothing needs to be deleted for
			// it.
			__args [1] = new JValue (location == null ? IntPtr.Zero : ((global::Java.Lang.Object) location).Handle);
			__args [2] = new JValue (radius);
			__args [3] = new JValue (isEnter);
			__args [4] = new JValue (triggerImmediately);
			// TransferLocalRef lets the returned wrapper take over the local reference that
			// CallObjectMethod returns, so this method must not delete it. If Java returns null,
			// __rm is null despite the ! annotation.
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Draretix.Android.Location.IDsGeofenceRequest> (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_addGeofence_Ljava_lang_String_Landroid_location_Location_FZZ, __args), JniHandleOwnership.TransferLocalRef)!;
			// Deleted only after the call returns, because the Java method may still be reading
			// the string during the call.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_id);
			return __rm;
		}

		/// <summary>
		/// Cached marshalling delegate for the coordinate overload of addGeofence. It is created
		/// once on first request, like the other cb_ fields.
		/// </summary>
		static Delegate? cb_addGeofence_Ljava_lang_String_DDFZZ;
#pragma warning disable 0169
		/// <summary>
		/// Same pattern as the Location overload, but the delegate's signature carries two doubles
		/// in place of the Location reference.
		/// </summary>
		static Delegate GetAddGeofence_Ljava_lang_String_DDFZZHandler ()
		{
			if (cb_addGeofence_Ljava_lang_String_DDFZZ == null)
				cb_addGeofence_Ljava_lang_String_DDFZZ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLDDFZZ_L) n_AddGeofence_Ljava_lang_String_DDFZZ);
			return cb_addGeofence_Ljava_lang_String_DDFZZ;
		}

		/// <summary>
		/// Latitude, longitude, radius and the two flags are primitives that JNI passes by value,
		/// so only the id reference needs wrapping before the managed AddGeofence is called.
		/// </summary>
		static IntPtr n_AddGeofence_Ljava_lang_String_DDFZZ (IntPtr jnienv, IntPtr native__this, IntPtr native_id, double latitude, double longitude, float radius, bool isEnter, bool triggerImmediately)
		{
			global::Com.Draretix.Android.Location.IDsGeofenceRequest __this = global::Java.Lang.Object.GetObject<global::Com.Draretix.Android.Location.IDsGeofenceRequest> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? id = global::Android.Runtime.JNIEnv.GetString (native_id, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Draretix.Android.Location.IDsGeofenceRequest __ret = __this.AddGeofence (id!, latitude, longitude, radius, isEnter, triggerImmediately);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Kept separate from the Location overload's ID field because both Java methods are named
		/// addGeofence and differ only in their signature.
		/// </summary>
		IntPtr id_addGeofence_Ljava_lang_String_DDFZZ;
		/// <summary>
		/// For example, AddGeofence("a", 51.5, -0.12, 100f, true, false) fills slots 0 to 5 with
		/// the id string reference, 51.5, -0.12, 100f, true and false, in that order.
		/// </summary>
		public unsafe global::Com.Draretix.Android.Location.IDsGeofenceRequest AddGeofence (string id, double latitude, double longitude, float radius, bool isEnter, bool triggerImmediately)
		{
			if (id_addGeofence_Ljava_lang_String_DDFZZ == IntPtr.Zero)
				id_addGeofence_Ljava_lang_String_DDFZZ = JNIEnv.GetMethodID (class_ref, "addGeofence", "(Ljava/lang/String;DDFZZ)Lcom/draretix/android/location/DsGeofenceRequest;");
			// The only argument that needs a new Java object. It is freed once the call has
			// returned.
			IntPtr native_id = global::Android.Runtime.JNIEnv.NewString (id);
			// Six slots to match the signature (String, double, double, float, boolean, boolean).
			// Doubles go into JValue directly with no conversion.
			JValue* __args = stackalloc JValue [6];
			__args [0] = new JValue (native_id);
			__args [1] = new JValue (latitude);
			__args [2] = new JValue (longitude);
			__args [3] = new JValue (radius);
			__args [4] = new JValue (isEnter);
			__args [5] = new JValue (triggerImmediately);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Draretix.Android.Location.IDsGeofenceRequest> (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_addGeofence_Ljava_lang_String_DDFZZ, __args), JniHandleOwnership.TransferLocalRef)!;
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_id);
			return __rm;
		}

		/// <summary>
		/// Cached marshalling delegate for cancelUpdates. It is built on first request and reused
		/// after that.
		/// </summary>
		static Delegate? cb_cancelUpdates_Landroid_content_Context_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCancelUpdates_Landroid_content_Context_Ljava_lang_String_Handler ()
		{
			if (cb_cancelUpdates_Landroid_content_Context_Ljava_lang_String_ == null)
				cb_cancelUpdates_Landroid_content_Context_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_CancelUpdates_Landroid_content_Context_Ljava_lang_String_);
			return cb_cancelUpdates_Landroid_content_Context_Ljava_lang_String_;
		}

		/// <summary>
		/// Wraps the incoming context and string without taking ownership, passes them to the
		/// managed CancelUpdates, and returns the result as a new local reference for Java.
		/// </summary>
		static IntPtr n_CancelUpdates_Landroid_content_Context_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_logMessage)
		{
			global::Com.Draretix.Android.Location.IDsGeofenceRequest __this = global::Java.Lang.Object.GetObject<global::Com.Draretix.Android.Location.IDsGeofenceRequest> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string? logMessage = global::Android.Runtime.JNIEnv.GetString (native_logMessage, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Draretix.Android.Location.IDsGeofenceRequest __ret = __this.CancelUpdates (context!, logMessage!);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for cancelUpdates. It is resolved once per instance on the first call.
		/// </summary>
		IntPtr id_cancelUpdates_Landroid_content_Context_Ljava_lang_String_;
		/// <summary>
		/// Only logMessage needs a reference created and freed here. The context is passed through
		/// its existing peer handle, or as a null reference if context is null.
		/// </summary>
		public unsafe global::Com.Draretix.Android.Location.IDsGeofenceRequest CancelUpdates (global::Android.Content.Context context, string logMessage)
		{
			if (id_cancelUpdates_Landroid_content_Context_Ljava_lang_String_ == IntPtr.Zero)
				id_cancelUpdates_Landroid_content_Context_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "cancelUpdates", "(Landroid/content/Context;Ljava/lang/String;)Lcom/draretix/android/location/DsGeofenceRequest;");
			IntPtr native_logMessage = global::Android.Runtime.JNIEnv.NewString (logMessage);
			JValue* __args = stackalloc JValue [2];
			// The cast to Java.Lang.Object needs the context to be a peer type; the handle itself
			// stays owned by the context's wrapper.
			__args [0] = new JValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JValue (native_logMessage);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Draretix.Android.Location.IDsGeofenceRequest> (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_cancelUpdates_Landroid_content_Context_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef)!;
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_logMessage);
			return __rm;
		}

		/// <summary>
		/// Cached marshalling delegate for requestUpdates. It has the same shape as the
		/// cancelUpdates delegate and uses the same two-reference marshal type.
		/// </summary>
		static Delegate? cb_requestUpdates_Landroid_content_Context_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetRequestUpdates_Landroid_content_Context_Ljava_lang_String_Handler ()
		{
			if (cb_requestUpdates_Landroid_content_Context_Ljava_lang_String_ == null)
				cb_requestUpdates_Landroid_content_Context_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_RequestUpdates_Landroid_content_Context_Ljava_lang_String_);
			return cb_requestUpdates_Landroid_content_Context_Ljava_lang_String_;
		}

		/// <summary>
		/// Mirrors the cancelUpdates entry point: the context and string are wrapped with
		/// DoNotTransfer and handed to the managed RequestUpdates.
		/// </summary>
		static IntPtr n_RequestUpdates_Landroid_content_Context_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_logMessage)
		{
			global::Com.Draretix.Android.Location.IDsGeofenceRequest __this = global::Java.Lang.Object.GetObject<global::Com.Draretix.Android.Location.IDsGeofenceRequest> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string? logMessage = global::Android.Runtime.JNIEnv.GetString (native_logMessage, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Draretix.Android.Location.IDsGeofenceRequest __ret = __this.RequestUpdates (context!, logMessage!);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_requestUpdates_Landroid_content_Context_Ljava_lang_String_;
		/// <summary>
		/// Marshals its arguments exactly as CancelUpdates does; only the cached method ID and the
		/// Java method name differ.
		/// </summary>
		public unsafe global::Com.Draretix.Android.Location.IDsGeofenceRequest RequestUpdates (global::Android.Content.Context context, string logMessage)
		{
			if (id_requestUpdates_Landroid_content_Context_Ljava_lang_String_ == IntPtr.Zero)
				id_requestUpdates_Landroid_content_Context_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "requestUpdates", "(Landroid/content/Context;Ljava/lang/String;)Lcom/draretix/android/location/DsGeofenceRequest;");
			// A local reference for the string argument, deleted after CallObjectMethod returns.
			IntPtr native_logMessage = global::Android.Runtime.JNIEnv.NewString (logMessage);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JValue (native_logMessage);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Draretix.Android.Location.IDsGeofenceRequest> (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_requestUpdates_Landroid_content_Context_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef)!;
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_logMessage);
			return __rm;
		}

		/// <summary>
		/// Cached marshalling delegate for setOnFailureListener, which takes one object reference.
		/// </summary>
		static Delegate? cb_setOnFailureListener_Lcom_draretix_android_provider_GenericProviderRequest_OnFailureListener_;
#pragma warning disable 0169
		static Delegate GetSetOnFailureListener_Lcom_draretix_android_provider_GenericProviderRequest_OnFailureListener_Handler ()
		{
			if (cb_setOnFailureListener_Lcom_draretix_android_provider_GenericProviderRequest_OnFailureListener_ == null)
				cb_setOnFailureListener_Lcom_draretix_android_provider_GenericProviderRequest_OnFailureListener_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetOnFailureListener_Lcom_draretix_android_provider_GenericProviderRequest_OnFailureListener_);
			return cb_setOnFailureListener_Lcom_draretix_android_provider_GenericProviderRequest_OnFailureListener_;
		}

		/// <summary>
		/// Wraps the listener handle as the managed failure-listener interface, reusing an existing
		/// peer if there is one, and passes it on to the managed SetOnFailureListener.
		/// </summary>
		static IntPtr n_SetOnFailureListener_Lcom_draretix_android_provider_GenericProviderRequest_OnFailureListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_onFailureListener)
		{
			global::Com.Draretix.Android.Location.IDsGeofenceRequest __this = global::Java.Lang.Object.GetObject<global::Com.Draretix.Android.Location.IDsGeofenceRequest> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Draretix.Android.Provider.IGenericProviderRequestOnFailureListener? onFailureListener = global::Java.Lang.Object.GetObject<global::Com.Draretix.Android.Provider.IGenericProviderRequestOnFailureListener> (native_onFailureListener, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Draretix.Android.Location.IDsGeofenceRequest __ret = __this.SetOnFailureListener (onFailureListener!);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_setOnFailureListener_Lcom_draretix_android_provider_GenericProviderRequest_OnFailureListener_;
		/// <summary>
		/// No string arguments here, so no local references are created and there is nothing to
		/// delete after the call.
		/// </summary>
		public unsafe global::Com.Draretix.Android.Location.IDsGeofenceRequest SetOnFailureListener (global::Com.Draretix.Android.Provider.IGenericProviderRequestOnFailureListener onFailureListener)
		{
			if (id_setOnFailureListener_Lcom_draretix_android_provider_GenericProviderRequest_OnFailureListener_ == IntPtr.Zero)
				id_setOnFailureListener_Lcom_draretix_android_provider_GenericProviderRequest_OnFailureListener_ = JNIEnv.GetMethodID (class_ref, "setOnFailureListener", "(Lcom/draretix/android/provider/GenericProviderRequest$OnFailureListener;)Lcom/draretix/android/location/DsGeofenceRequest;");
			JValue* __args = stackalloc JValue [1];
			// The listener must be a Java.Lang.Object subclass to have a handle. A managed object
			// that only implements the interface fails this cast with InvalidCastException, while
			// null is passed as a null reference.
			__args [0] = new JValue (onFailureListener == null ? IntPtr.Zero : ((global::Java.Lang.Object) onFailureListener).Handle);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Draretix.Android.Location.IDsGeofenceRequest> (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_setOnFailureListener_Lcom_draretix_android_provider_GenericProviderRequest_OnFailureListener_, __args), JniHandleOwnership.TransferLocalRef)!;
			return __rm;
		}

		/// <summary>
		/// Cached marshalling delegate for setOnSuccessListener, built and reused the same way as
		/// the failure-listener delegate.
		/// </summary>
		static Delegate? cb_setOnSuccessListener_Lcom_draretix_android_provider_GenericProviderRequest_OnSuccessListener_;
#pragma warning disable 0169
		static Delegate GetSetOnSuccessListener_Lcom_draretix_android_provider_GenericProviderRequest_OnSuccessListener_Handler ()
		{
			if (cb_setOnSuccessListener_Lcom_draretix_android_provider_GenericProviderRequest_OnSuccessListener_ == null)
				cb_setOnSuccessListener_Lcom_draretix_android_provider_GenericProviderRequest_OnSuccessListener_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetOnSuccessListener_Lcom_draretix_android_provider_GenericProviderRequest_OnSuccessListener_);
			return cb_setOnSuccessListener_Lcom_draretix_android_provider_GenericProviderRequest_OnSuccessListener_;
		}

		/// <summary>
		/// Wraps the incoming success-listener handle without taking ownership and calls the
		/// managed SetOnSuccessListener.
		/// </summary>
		static IntPtr n_SetOnSuccessListener_Lcom_draretix_android_provider_GenericProviderRequest_OnSuccessListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_onSuccessListener)
		{
			global::Com.Draretix.Android.Location.IDsGeofenceRequest __this = global::Java.Lang.Object.GetObject<global::Com.Draretix.Android.Location.IDsGeofenceRequest> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Draretix.Android.Provider.IGenericProviderRequestOnSuccessListener? onSuccessListener = global::Java.Lang.Object.GetObject<global::Com.Draretix.Android.Provider.IGenericProviderRequestOnSuccessListener> (native_onSuccessListener, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Draretix.Android.Location.IDsGeofenceRequest __ret = __this.SetOnSuccessListener (onSuccessListener!);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_setOnSuccessListener_Lcom_draretix_android_provider_GenericProviderRequest_OnSuccessListener_;
		/// <summary>
		/// Matches SetOnFailureListener apart from the listener type and the Java method resolved,
		/// so the same cast rule applies to the listener argument.
		/// </summary>
		public unsafe global::Com.Draretix.Android.Location.IDsGeofenceRequest SetOnSuccessListener (global::Com.Draretix.Android.Provider.IGenericProviderRequestOnSuccessListener onSuccessListener)
		{
			if (id_setOnSuccessListener_Lcom_draretix_android_provider_GenericProviderRequest_OnSuccessListener_ == IntPtr.Zero)
				id_setOnSuccessListener_Lcom_draretix_android_provider_GenericProviderRequest_OnSuccessListener_ = JNIEnv.GetMethodID (class_ref, "setOnSuccessListener", "(Lcom/draretix/android/provider/GenericProviderRequest$OnSuccessListener;)Lcom/draretix/android/location/DsGeofenceRequest;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (onSuccessListener == null ? IntPtr.Zero : ((global::Java.Lang.Object) onSuccessListener).Handle);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Draretix.Android.Location.IDsGeofenceRequest> (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_setOnSuccessListener_Lcom_draretix_android_provider_GenericProviderRequest_OnSuccessListener_, __args), JniHandleOwnership.TransferLocalRef)!;
			return __rm;
		}

		/// <summary>
		/// Cached marshalling delegate for the setUpdateListener overload that takes an action
		/// string and a listener object.
		/// </summary>
		static Delegate? cb_setUpdateListener_Ljava_lang_String_Lcom_draretix_android_provider_GenericProviderRequest_OnUpdateListener_;
#pragma warning disable 0169
		static Delegate GetSetUpdateListener_Ljava_lang_String_Lcom_draretix_android_provider_GenericProviderRequest_OnUpdateListener_Handler ()
		{
			if (cb_setUpdateListener_Ljava_lang_String_Lcom_draretix_android_provider_GenericProviderRequest_OnUpdateListener_ == null)
				cb_setUpdateListener_Ljava_lang_String_Lcom_draretix_android_provider_GenericProviderRequest_OnUpdateListener_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_SetUpdateListener_Ljava_lang_String_Lcom_draretix_android_provider_GenericProviderRequest_OnUpdateListener_);
			return cb_setUpdateListener_Ljava_lang_String_Lcom_draretix_android_provider_GenericProviderRequest_OnUpdateListener_;
		}

		/// <summary>
		/// Turns the action reference into a managed string and the listener reference into its
		/// managed interface peer, then calls the matching SetUpdateListener overload.
		/// </summary>
		static IntPtr n_SetUpdateListener_Ljava_lang_String_Lcom_draretix_android_provider_GenericProviderRequest_OnUpdateListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_action, IntPtr native_updateListener)
		{
			global::Com.Draretix.Android.Location.IDsGeofenceRequest __this = global::Java.Lang.Object.GetObject<global::Com.Draretix.Android.Location.IDsGeofenceRequest> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? action = global::Android.Runtime.JNIEnv.GetString (native_action, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Draretix.Android.Provider.IGenericProviderRequestOnUpdateListener? updateListener = global::Java.Lang.Object.GetObject<global::Com.Draretix.Android.Provider.IGenericProviderRequestOnUpdateListener> (native_updateListener, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Draretix.Android.Location.IDsGeofenceRequest __ret = __this.SetUpdateListener (action!, updateListener!);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Has its own ID field because a second setUpdateListener overload takes a Class and must
		/// resolve to a different Java method.
		/// </summary>
		IntPtr id_setUpdateListener_Ljava_lang_String_Lcom_draretix_android_provider_GenericProviderRequest_OnUpdateListener_;
		/// <summary>
		/// The action string gets a temporary local reference. The listener is passed through its
		/// own handle, or as null, under the same Java.Lang.Object cast rule as the other listener
		/// setters.
		/// </summary>
		public unsafe global::Com.Draretix.Android.Location.IDsGeofenceRequest SetUpdateListener (string action, global::Com.Draretix.Android.Provider.IGenericProviderRequestOnUpdateListener updateListener)
		{
			if (id_setUpdateListener_Ljava_lang_String_Lcom_draretix_android_provider_GenericProviderRequest_OnUpdateListener_ == IntPtr.Zero)
				id_setUpdateListener_Ljava_lang_String_Lcom_draretix_android_provider_GenericProviderRequest_OnUpdateListener_ = JNIEnv.GetMethodID (class_ref, "setUpdateListener", "(Ljava/lang/String;Lcom/draretix/android/provider/GenericProviderRequest$OnUpdateListener;)Lcom/draretix/android/location/DsGeofenceRequest;");
			// Freed once the Java call returns.
			IntPtr native_action = global::Android.Runtime.JNIEnv.NewString (action);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_action);
			__args [1] = new JValue (updateListener == null ? IntPtr.Zero : ((global::Java.Lang.Object) updateListener).Handle);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Draretix.Android.Location.IDsGeofenceRequest> (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_setUpdateListener_Ljava_lang_String_Lcom_draretix_android_provider_GenericProviderRequest_OnUpdateListener_, __args), JniHandleOwnership.TransferLocalRef)!;
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_action);
			return __rm;
		}

		/// <summary>
		/// Cached marshalling delegate for the setUpdateListener overload that takes a Java Class
		/// instead of a listener object.
		/// </summary>
		static Delegate? cb_setUpdateListener_Ljava_lang_String_Ljava_lang_Class_;
#pragma warning disable 0169
		static Delegate GetSetUpdateListener_Ljava_lang_String_Ljava_lang_Class_Handler ()
		{
			if (cb_setUpdateListener_Ljava_lang_String_Ljava_lang_Class_ == null)
				cb_setUpdateListener_Ljava_lang_String_Ljava_lang_Class_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_SetUpdateListener_Ljava_lang_String_Ljava_lang_Class_);
			return cb_setUpdateListener_Ljava_lang_String_Ljava_lang_Class_;
		}

		/// <summary>
		/// The second argument is wrapped as Java.Lang.Class rather than as a listener, which is
		/// what routes the call to the Class overload of the managed SetUpdateListener.
		/// </summary>
		static IntPtr n_SetUpdateListener_Ljava_lang_String_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_action, IntPtr native_manifestReceiverClass)
		{
			global::Com.Draretix.Android.Location.IDsGeofenceRequest __this = global::Java.Lang.Object.GetObject<global::Com.Draretix.Android.Location.IDsGeofenceRequest> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? action = global::Android.Runtime.JNIEnv.GetString (native_action, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Class? manifestReceiverClass = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_manifestReceiverClass, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Draretix.Android.Location.IDsGeofenceRequest __ret = __this.SetUpdateListener (action!, manifestReceiverClass!);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the Class overload, resolved with the signature that ends in
		/// java/lang/Class.
		/// </summary>
		IntPtr id_setUpdateListener_Ljava_lang_String_Ljava_lang_Class_;
		/// <summary>
		/// Passes the action string and a reference to a Java class. Only the string's local
		/// reference is created here and then deleted.
		/// </summary>
		public unsafe global::Com.Draretix.Android.Location.IDsGeofenceRequest SetUpdateListener (string action, global::Java.Lang.Class manifestReceiverClass)
		{
			if (id_setUpdateListener_Ljava_lang_String_Ljava_lang_Class_ == IntPtr.Zero)
				id_setUpdateListener_Ljava_lang_String_Ljava_lang_Class_ = JNIEnv.GetMethodID (class_ref, "setUpdateListener", "(Ljava/lang/String;Ljava/lang/Class;)Lcom/draretix/android/location/DsGeofenceRequest;");
			IntPtr native_action = global::Android.Runtime.JNIEnv.NewString (action);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_action);
			__args [1] = new JValue (manifestReceiverClass == null ? IntPtr.Zero : ((global::Java.Lang.Object) manifestReceiverClass).Handle);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Draretix.Android.Location.IDsGeofenceRequest> (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_setUpdateListener_Ljava_lang_String_Ljava_lang_Class_, __args), JniHandleOwnership.TransferLocalRef)!;
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_action);
			return __rm;
		}

		/// <summary>
		/// Peer member table for the interface's JNI name. java_class_ref reads its class handle,
		/// and JniPeerMembers returns it. Because it is a static initializer, it is set up before
		/// any static member such as Validate can run.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/draretix/android/location/DsGeofenceRequest", typeof (IDsGeofenceRequestInvoker));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	}
}
