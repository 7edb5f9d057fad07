// Stand-in of MvvmCross (small working replacement): the one Android setup of the process.
using System;
using Android.Content;
using MvvmCross.Exceptions;

namespace MvvmCross.Platforms.Android.Core
{
    /// <summary>
    /// Holds the process's setup. The Application registers the setup type
    /// (RegisterSetupType), EnsureSingletonAvailable creates the setup once and gives it the
    /// application context, and EnsureInitialized runs it once (primary then secondary). A call
    /// made while the setup runs on the same thread returns at once.
    /// </summary>
    public sealed class MvxAndroidSetupSingleton
    {
        static readonly object Gate = new object();
        static Type _setupType;
        static MvxAndroidSetupSingleton _instance;

        readonly object _initLock = new object();
        bool _initialized;
        bool _initializing;

        MvxAndroidSetupSingleton(MvxAndroidSetup setup)
        {
            Setup = setup;
        }

        public MvxAndroidSetup Setup { get; }

        public bool IsInitialized
        {
            get { lock (Gate) return _initialized; }
        }

        public static MvxAndroidSetupSingleton Instance
        {
            get { lock (Gate) return _instance; }
        }

        /// <summary>Whether a setup type has been registered.</summary>
        public static bool HasSetupType
        {
            get { lock (Gate) return _setupType != null; }
        }

        public static void RegisterSetupType<TMvxAndroidSetup>() where TMvxAndroidSetup : MvxAndroidSetup, new()
            => RegisterSetupType(typeof(TMvxAndroidSetup));

        public static void RegisterSetupType(Type setupType)
        {
            if (setupType == null) throw new ArgumentNullException(nameof(setupType));
            if (!typeof(MvxAndroidSetup).IsAssignableFrom(setupType) || setupType.IsAbstract)
                throw new MvxException(setupType.FullName + " is not a concrete MvxAndroidSetup");
            lock (Gate)
                _setupType = setupType;
        }

        /// <summary>Creates the setup (of the registered type) the first time, with this application context.</summary>
        public static MvxAndroidSetupSingleton EnsureSingletonAvailable(Context applicationContext)
        {
            lock (Gate)
            {
                if (_instance != null)
                    return _instance;
                if (_setupType == null)
                    throw new MvxException("No setup type is registered: the MvxAndroidApplication registers it in OnCreate (RegisterSetupType<TSetup>())");
                if (applicationContext == null)
                    throw new ArgumentNullException(nameof(applicationContext));
                var setup = (MvxAndroidSetup)Activator.CreateInstance(_setupType);
                setup.PlatformInitialize(applicationContext);
                _instance = new MvxAndroidSetupSingleton(setup);
                return _instance;
            }
        }

        /// <summary>
        /// Runs the setup once. Another thread waits until it has run; the thread running it
        /// returns at once if it asks again. A failure is thrown to the caller (the setup's parts
        /// that ran are not run again).
        /// </summary>
        public void EnsureInitialized()
        {
            lock (_initLock)
            {
                if (_initialized || _initializing)
                    return;
                _initializing = true;
                try
                {
                    Setup.InitializePrimary();
                    Setup.InitializeSecondary();
                    lock (Gate)
                        _initialized = true;
                }
                finally
                {
                    _initializing = false;
                }
            }
        }

        /// <summary>Forgets the setup and its type (tests that start the app afresh in one process).</summary>
        public static void ClearSingleton()
        {
            lock (Gate)
            {
                _instance = null;
                _setupType = null;
            }
        }
    }
}
