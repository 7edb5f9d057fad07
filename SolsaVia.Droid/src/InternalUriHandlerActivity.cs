/*
 * Receives links with the solsavia scheme or on the verified https app-login path, routes them and
 * closes at once. A launch link, or any URI whose path is /app-login, brings the splash screen
 * forward. Every other URI starts the app engine and is published on the event bus. The activity
 * keeps no history and stays out of recents.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Application.Support.Configuration.Secure.Models;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Mvx.Droid.Setup;
using Bellalin.Mobile.Models.Events;
using Com.Qualtrics.Digital;

namespace SolsaVia.Droid.Views
{

    [Activity(Label = "InternalUriHandlerActivity", NoHistory = true, ExcludeFromRecents = true, Theme = "@style/Theme.Primary.Splash", Exported = true)]     
	[IntentFilter(new[] { Android.Content.Intent.ActionView }, 
		Categories = new[] { Android.Content.Intent.CategoryDefault, Android.Content.Intent.CategoryBrowsable }, 
		DataScheme = "solsavia")]
	[IntentFilter(new[] { Android.Content.Intent.ActionView }, 
		Categories = new[] { Android.Content.Intent.CategoryDefault, Android.Content.Intent.CategoryBrowsable }, 
		DataScheme = "https", DataHosts = new[] { "www.app-host.example" }, DataPath = "/app-login",
		AutoVerify = true)]
	public class InternalUriHandlerActivity : Android.App.Activity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			var uri = this.Intent.Data;

			if (uri is not null)
			{
				if (uri.ToString() == "solsavia://launchapp" || uri.Path == "/app-login")
				{
					var intent = new Android.Content.Intent(this, typeof(Views.SplashScreen));
					// If a splash screen is already in the task, activities above it are closed
					// and it is reused rather than recreated.
					intent.AddFlags(ActivityFlags.ClearTop);
					intent.AddFlags(ActivityFlags.SingleTop);
					StartActivity(intent);
				}
				else {
				ProcessUriEvent(uri);
				}
			}

			// Finish runs on every path, including a null URI.
			Finish();
		}

		private void ProcessUriEvent(Android.Net.Uri uri)
		{
			AppEngineLoader.EnsureAppEngineIsAvailable();

			// Each service is used only if the container resolves it; otherwise that step is
			// skipped.
			if (AppContainerProxy.Instance.TryGetInstance(out QualtricsConfiguration qualtricsConfiguration))
			{
				Qualtrics.Instance().Initialize(qualtricsConfiguration.BrandId, qualtricsConfiguration.ZoneId, qualtricsConfiguration.InterceptId, this);
			}

			if (AppContainerProxy.Instance.TryGetInstance(out IEventBusPublisher eventBusPublisher))
			{
				// The Android URI is reparsed as a System.Uri, which throws UriFormatException on
				// a string it cannot parse.
				eventBusPublisher.PublishEvent(new AppUriInvokedEvent(new System.Uri(uri.ToString())));
			}
		}
	}
}
