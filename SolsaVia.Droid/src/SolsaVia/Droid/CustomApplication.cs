/*
 * Android application class that starts MvvmCross with Setup<App>. It keeps itself in a static
 * field from its constructor so Setup can read it, and initializes Xamarin.Essentials after the
 * base OnCreate.
 */
using System;
using Android.App;
using Android.Runtime;
using MvvmCross.Platforms.Android.Views;
using SolsaVia.Core;
using Xamarin.Essentials;

namespace SolsaVia.Droid
{
	[Application]
	public class CustomApplication : MvxAndroidApplication<Setup<App>, App>
	{
		static Application _application;

		public CustomApplication(IntPtr handle, JniHandleOwnership ownerShip) : base(handle, ownerShip)
		{
			_application = this;
		}

		public static Application Application => _application;

		public override void OnCreate()
		{
			base.OnCreate();

			Xamarin.Essentials.Platform.Init(_application);
		}
	}
}
