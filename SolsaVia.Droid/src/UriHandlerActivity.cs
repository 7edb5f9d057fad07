/*
 * Activity registered for https deep links to one verified host under the preactivation path
 * prefix. It starts the app engine and, when configured, the feedback analytics. It then publishes
 * the link as a WebUrlInvokedEvent on the event bus. NoHistory and ExcludeFromRecents keep it out
 * of the back stack and out of the recents list.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Bellalin.Mobile.Application.Support.Configuration.Secure.Models;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Mvx.Droid;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Application.Support.Mvx.Droid.Setup;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Com.Qualtrics.Digital;

namespace SolsaVia.Droid.Views
{
    [Activity(
        Label = "UriHandlerActivity",
        NoHistory = true,
        ExcludeFromRecents = true,
        Theme = "@style/Theme.Primary.Splash",
        Exported = true
    )]
    [IntentFilter(new string[] { Intent.ActionView },
    Categories = new string[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
        DataScheme = "https",
        DataHosts = new string[] { "www.insurer.example" },
        DataPathPrefix = PreactivationPath,
        AutoVerify = true
    )]
    public class UriHandlerActivity : Activity
    {
        // Used by the intent filter attribute and by the runtime path check alike, so changing it
        // changes both.
        private const string PreactivationPath = "/access/preactivation.do";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var uri = Intent.Data;
            // A launch with no data URI skips all processing, including the engine start.
            if (uri != null)
            {
                ProcessUriEvent(uri);
            }
        }

        private void ProcessUriEvent(Android.Net.Uri uri)
        {
            // The engine must be available before the AppContainerProxy lookups below.
            AppEngineLoader.EnsureAppEngineIsAvailable();

            if (AppContainerProxy.Instance.TryGetInstance<QualtricsConfiguration>
                    (out var qualtricsConfiguration))
            {
                Qualtrics.Instance().Initialize(
                    brandID: qualtricsConfiguration.BrandId,
                    zoneID: qualtricsConfiguration.ZoneId,
                    interceptId: qualtricsConfiguration.InterceptId,
                    context: this);
            }

            // Publishes only when an event bus is registered and the path contains the
            // preactivation path; the whole URI, query included, goes in the event.
            if (AppContainerProxy.Instance.TryGetInstance<IEventBusPublisher>(out var eventBus)
                && uri.Path.Contains(PreactivationPath))
            {
                eventBus.PublishEvent(new WebUrlInvokedEvent(uri.ToString()));
            }
        }
    }
}
