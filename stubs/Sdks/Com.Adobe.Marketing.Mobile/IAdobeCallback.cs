// Plain stand-in of the Adobe Experience Platform SDK (IAdobeCallback, Com.Adobe.Marketing.Mobile):
// the callback the SDK answers through.
using Android.Runtime;

namespace Com.Adobe.Marketing.Mobile
{
    /// <summary>Implemented by a Java.Lang.Object subclass; Call gets the answer (a Java string, or null).</summary>
    [Register("com/adobe/marketing/mobile/AdobeCallback", "", "Com.Adobe.Marketing.Mobile.IAdobeCallbackInvoker")]
    public interface IAdobeCallback : IJavaObject
    {
        void Call(Java.Lang.Object stringContent);
    }
}
