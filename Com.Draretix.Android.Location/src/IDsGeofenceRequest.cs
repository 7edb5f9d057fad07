/*
 * Binds the Java interface com.draretix.android.location.DsGeofenceRequest for use from C#. Each
 * Register attribute names the Java method and its JNI signature, plus the handler on
 * IDsGeofenceRequestInvoker that connects Java calls to the C# member. Geofences are added by id
 * with a radius, centred on either a Location or a latitude and longitude pair. Success, failure
 * and update listeners are attached, and updates are then requested or cancelled with an Android
 * Context. Every method returns a DsGeofenceRequest, which lets the calls be chained.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Draretix.Android.Location
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.draretix.android.location']/interface[@name='DsGeofenceRequest']"
	[Register ("com/draretix/android/location/DsGeofenceRequest", "", "Com.Draretix.Android.Location.IDsGeofenceRequestInvoker")]
	public partial interface IDsGeofenceRequest : IJavaObject, IJavaPeerable {
		/// <summary>
		/// JNI signature (String, Location, float, boolean, boolean) returning DsGeofenceRequest,
		/// the same shape as _JniMarshal_PPLLFZZ_L; the runtime marshals by position, so the C#
		/// parameter order must match it.
		/// </summary>
		[Register ("addGeofence", "(Ljava/lang/String;Landroid/location/Location;FZZ)Lcom/draretix/android/location/DsGeofenceRequest;", "GetAddGeofence_Ljava_lang_String_Landroid_location_Location_FZZHandler:Com.Draretix.Android.Location.IDsGeofenceRequestInvoker, Com.Draretix.Android.Location")]
		global::Com.Draretix.Android.Location.IDsGeofenceRequest AddGeofence (string id, global::Android.Locations.Location location, float radius, bool isEnter, bool triggerImmediately);

		/// <summary>
		/// The same geofence given by two doubles (the DD in the signature) instead of a Location
		/// object, matching _JniMarshal_PPLDDFZZ_L.
		/// </summary>
		[Register ("addGeofence", "(Ljava/lang/String;DDFZZ)Lcom/draretix/android/location/DsGeofenceRequest;", "GetAddGeofence_Ljava_lang_String_DDFZZHandler:Com.Draretix.Android.Location.IDsGeofenceRequestInvoker, Com.Draretix.Android.Location")]
		global::Com.Draretix.Android.Location.IDsGeofenceRequest AddGeofence (string id, double latitude, double longitude, float radius, bool isEnter, bool triggerImmediately);

		/// <summary>
		/// Takes a Context and a log message string, two object references, matching the shape of
		/// _JniMarshal_PPLL_L.
		/// </summary>
		[Register ("cancelUpdates", "(Landroid/content/Context;Ljava/lang/String;)Lcom/draretix/android/location/DsGeofenceRequest;", "GetCancelUpdates_Landroid_content_Context_Ljava_lang_String_Handler:Com.Draretix.Android.Location.IDsGeofenceRequestInvoker, Com.Draretix.Android.Location")]
		global::Com.Draretix.Android.Location.IDsGeofenceRequest CancelUpdates (global::Android.Content.Context context, string logMessage);

		/// <summary>
		/// Same (Context, String) signature as cancelUpdates; only the Java method name differs.
		/// </summary>
		[Register ("requestUpdates", "(Landroid/content/Context;Ljava/lang/String;)Lcom/draretix/android/location/DsGeofenceRequest;", "GetRequestUpdates_Landroid_content_Context_Ljava_lang_String_Handler:Com.Draretix.Android.Location.IDsGeofenceRequestInvoker, Com.Draretix.Android.Location")]
		global::Com.Draretix.Android.Location.IDsGeofenceRequest RequestUpdates (global::Android.Content.Context context, string logMessage);

		/// <summary>
		/// One object argument: the listener interface nested in GenericProviderRequest, passed as
		/// a JNI object reference.
		/// </summary>
		[Register ("setOnFailureListener", "(Lcom/draretix/android/provider/GenericProviderRequest$OnFailureListener;)Lcom/draretix/android/location/DsGeofenceRequest;", "GetSetOnFailureListener_Lcom_draretix_android_provider_GenericProviderRequest_OnFailureListener_Handler:Com.Draretix.Android.Location.IDsGeofenceRequestInvoker, Com.Draretix.Android.Location")]
		global::Com.Draretix.Android.Location.IDsGeofenceRequest SetOnFailureListener (global::Com.Draretix.Android.Provider.IGenericProviderRequestOnFailureListener onFailureListener);

		/// <summary>
		/// Mirrors SetOnFailureListener with the success listener type, which has its own JNI type
		/// name.
		/// </summary>
		[Register ("setOnSuccessListener", "(Lcom/draretix/android/provider/GenericProviderRequest$OnSuccessListener;)Lcom/draretix/android/location/DsGeofenceRequest;", "GetSetOnSuccessListener_Lcom_draretix_android_provider_GenericProviderRequest_OnSuccessListener_Handler:Com.Draretix.Android.Location.IDsGeofenceRequestInvoker, Com.Draretix.Android.Location")]
		global::Com.Draretix.Android.Location.IDsGeofenceRequest SetOnSuccessListener (global::Com.Draretix.Android.Provider.IGenericProviderRequestOnSuccessListener onSuccessListener);

		/// <summary>
		/// Both overloads share the Java name setUpdateListener and are told apart only by the
		/// signature string; this one passes a listener object along with the action.
		/// </summary>
		[Register ("setUpdateListener", "(Ljava/lang/String;Lcom/draretix/android/provider/GenericProviderRequest$OnUpdateListener;)Lcom/draretix/android/location/DsGeofenceRequest;", "GetSetUpdateListener_Ljava_lang_String_Lcom_draretix_android_provider_GenericProviderRequest_OnUpdateListener_Handler:Com.Draretix.Android.Location.IDsGeofenceRequestInvoker, Com.Draretix.Android.Location")]
		global::Com.Draretix.Android.Location.IDsGeofenceRequest SetUpdateListener (string action, global::Com.Draretix.Android.Provider.IGenericProviderRequestOnUpdateListener updateListener);

		/// <summary>
		/// Passes a java.lang.Class, given as manifestReceiverClass, in place of a listener object,
		/// again as an object reference after the action string.
		/// </summary>
		[Register ("setUpdateListener", "(Ljava/lang/String;Ljava/lang/Class;)Lcom/draretix/android/location/DsGeofenceRequest;", "GetSetUpdateListener_Ljava_lang_String_Ljava_lang_Class_Handler:Com.Draretix.Android.Location.IDsGeofenceRequestInvoker, Com.Draretix.Android.Location")]
		global::Com.Draretix.Android.Location.IDsGeofenceRequest SetUpdateListener (string action, global::Java.Lang.Class manifestReceiverClass);
	}
}
