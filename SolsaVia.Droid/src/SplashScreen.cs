/*
 * Launcher activity that starts the app engine, starts user-feedback analytics when configured,
 * and turns push-notification data in its intents into bus events. The first intent is read in
 * OnCreate. With SingleTop launch mode, later intents to an instance already on top arrive in
 * OnNewIntent, and both paths publish through the same method. If the splash is not the root of
 * its task it finishes at once, so a notification tap on a running app does not put a second
 * splash on the stack.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Bellalin.Mobile.Application.Support.Configuration.Secure.Models;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Mvx.Droid.Setup;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Models.Events.Notifications;
using Com.Qualtrics.Digital;
using MvvmCross.Platforms.Android.Views;

namespace SolsaVia.Droid.Views
{
    [Activity(
        NoHistory = true,
        MainLauncher = true,
        Theme = "@style/Theme.Primary.Splash",
        Label = "SolsaVia",
        LaunchMode = LaunchMode.SingleTop,
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
        Name = "co.uk.solsavia.splashscreen")]
    [IntentFilter(
        new string[] { Intent.ActionView },
        Categories = new string[] { Intent.CategoryLauncher, Intent.CategoryBrowsable })]
    public class SplashScreen : MvxSplashScreenActivity
    {
        // Passes 0 as the base constructor's only argument.
        public SplashScreen() : base(0)
        {
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Must run before the container lookups in the two calls below, because both resolve
            // services from AppContainerProxy.
            AppEngineLoader.EnsureAppEngineIsAvailable();

            InitializeUserFeedbackAnalytics();

            SendNotificationEvent();

            // IsTaskRoot is false when other activities of the task are beneath this one. The
            // notification event is still published before the finish.
            if (!IsTaskRoot)
            {
                Finish();
            }
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);

            SendNotificationEvent(intent);
        }

        // When the intent has no notification bundle, nothing is published. A payload without a
        // "type" key still publishes, using the single-argument event constructor.
        private void SendNotificationEvent(Intent intent = null)
        {
            var payload = GetPayload(intent);
            if (payload != null)
            {
                if (payload.TryGetValue("type", out var type))
                {
                    AppContainerProxy.Instance.GetInstance<IEventBusPublisher>()
                        .PublishEvent(new PushNotificationClickedEvent(payload, type));
                }
                else
                {
                    AppContainerProxy.Instance.GetInstance<IEventBusPublisher>()
                        .PublishEvent(new PushNotificationClickedEvent(payload));
                }
            }
        }

        // A null intent falls back to the activity's own Intent. Each bundle value is turned into
        // a string with ToString, and a null value stays null; for example, a bundle with type
        // "offer" and id 5 gives {"type":"offer","id":"5"}.
        private IDictionary<string, string> GetPayload(Intent intent = null)
        {
            Dictionary<string, string> payload = null;
            if (intent == null)
            {
                intent = Intent;
            }

            if (intent.Extras?.Get("NotificationData") is Bundle payloadBundle)
            {
                payload = payloadBundle
                .KeySet()
                .ToDictionary(key => key, key => payloadBundle.Get(key)?.ToString());
            }

            return payload;
        }

        // Analytics start only when a QualtricsConfiguration is registered; otherwise this is a
        // no-op.
        private void InitializeUserFeedbackAnalytics()
        {
            if (AppContainerProxy.Instance.TryGetInstance<QualtricsConfiguration>
                (out var qualtricsConfiguration))
            {
                Qualtrics.Instance().Initialize(
                    brandID: qualtricsConfiguration.BrandId,
                    zoneID: qualtricsConfiguration.ZoneId,
                    interceptId: qualtricsConfiguration.InterceptId,
                    context: this);
            }
        }
    }
}
