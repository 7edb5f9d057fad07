using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Draretix.Android.Provider
{
	// The listener interfaces nested in com.draretix.android.provider.GenericProviderRequest, as
	// the geofence request takes them; no code calls a member of theirs.
	[Register ("com/draretix/android/provider/GenericProviderRequest$OnSuccessListener")]
	public partial interface IGenericProviderRequestOnSuccessListener : IJavaObject, IJavaPeerable {
	}

	[Register ("com/draretix/android/provider/GenericProviderRequest$OnFailureListener")]
	public partial interface IGenericProviderRequestOnFailureListener : IJavaObject, IJavaPeerable {
	}

	[Register ("com/draretix/android/provider/GenericProviderRequest$OnUpdateListener")]
	public partial interface IGenericProviderRequestOnUpdateListener : IJavaObject, IJavaPeerable {
	}
}
