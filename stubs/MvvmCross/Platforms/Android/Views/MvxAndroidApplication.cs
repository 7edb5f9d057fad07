// Stand-in of MvvmCross (small working replacement): the Application base that registers and runs the setup.
using System;
using Android.App;
using Android.Runtime;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views
{
    /// <summary>
    /// The app's Application. OnCreate registers the setup type (RegisterSetup), creates the setup
    /// singleton with this Application and runs the setup; the splash screen then starts the app.
    /// </summary>
    public abstract class MvxAndroidApplication : Application
    {
        protected MvxAndroidApplication()
        {
            Instance = this;
        }

        protected MvxAndroidApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Instance = this;
        }

        /// <summary>The last MvxAndroidApplication created.</summary>
        public static MvxAndroidApplication Instance { get; private set; }

        public override void OnCreate()
        {
            base.OnCreate();
            RegisterSetup();
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(this).EnsureInitialized();
        }

        protected abstract void RegisterSetup();
    }

    public abstract class MvxAndroidApplication<TMvxAndroidSetup, TApplication> : MvxAndroidApplication
        where TMvxAndroidSetup : MvxAndroidSetup, new()
        where TApplication : class, IMvxApplication, new()
    {
        protected MvxAndroidApplication()
        {
        }

        protected MvxAndroidApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected override void RegisterSetup() => MvxAndroidSetupSingleton.RegisterSetupType<TMvxAndroidSetup>();
    }
}
